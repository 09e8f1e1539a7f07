/*
 * Bends glyph quads onto a cylinder of a given radius, revolving around either the horizontal or
 * the vertical axis. Prepare copies the radius and axis once from a TextMeshCylinderSettings on
 * the parent, if it has one. Add then writes four UVs, colors and vertices per character.
 */
using UnityEngine;

namespace DrateVik.TextBox
{

	/// <summary>
	/// Text mesh renderer that adjust the vertex positions to form a cylinder shape.
	/// </summary>
	public class TextMeshCylinderRenderer : TextMeshRenderer
	{
		public CylinderRevolveAxis revolveAxis;
		public float radius;

		TextMeshCylinderSettings settings;
		bool fetchedSettings;

		/// <summary>
		/// Prepare the text mesh for rendering.
		/// </summary>
		public override void Prepare()
		{
			base.Prepare();

			// Looked up only once, so a settings component added to the parent later is not found.
			if (!fetchedSettings)
			{
				fetchedSettings = true;
				settings = transform.parent.GetComponent<TextMeshCylinderSettings>();
			}
			if (settings)
			{
				radius = settings.radius;
				revolveAxis = settings.revolveAxis;
			}
		}

		/// <summary>
		/// Add the specified character.
		/// </summary>
		/// <param name="meta">Character meta data.</param>
		/// <param name="offset">Character offset.</param>
		public override void Add(CharMetaData meta, Vector2 offset)
		{
			BitmapFontChar charData = meta.font[meta.id];
			int i = currentVertexIndex;

			Vector2 uvp;
			uvp.x = charData.uMin;
			uvp.y = charData.vMax;
			uv[i] = uvp;
			uvp.x = charData.uMax;
			uv[i + 1] = uvp;
			uvp.y = charData.vMin;
			uv[i + 2] = uvp;
			uvp.x = charData.uMin;
			uv[i + 3] = uvp;

			colors[i] =
				colors[i + 1] = colors[i + 2] = colors[i + 3] = meta.color;

			Vector3 p;
			float a, angle;
			float r = -radius;
			// Turns a distance along the curve into an angle in radians. With radius 5, r is -5,
			// and an edge 2.5 along gets angle -0.5, giving the bent coordinates -5·sin(-0.5) ≈
			// 2.40 and -5·cos(-0.5) ≈ -4.39. A zero radius gives angle 0 and r 0, so both bent
			// coordinates become 0.
			float scaleCircumference = r == 0f ? 0f : 1f / r;
			if (revolveAxis == CylinderRevolveAxis.Horizontal)
			{
				angle = (offset.y + meta.scale * charData.yOffset + meta.positionInBox.y) * scaleCircumference;
				p.x = a = offset.x + meta.scale * charData.xOffset + meta.positionInBox.x;
				p.y = Mathf.Sin(angle) * r;
				p.z = Mathf.Cos(angle) * r;
				vertices[i] = p;

				p.x += meta.scale * charData.width;
				vertices[i + 1] = p;

				angle -= charData.height * meta.scale * scaleCircumference;
				p.y = Mathf.Sin(angle) * r;
				p.z = Mathf.Cos(angle) * r;
				vertices[i + 2] = p;

				p.x = a;
				vertices[i + 3] = p;
			}
			else
			{
				angle = (offset.x + meta.scale * charData.xOffset + meta.positionInBox.x) * scaleCircumference;
				p.x = Mathf.Sin(angle) * r;
				p.y = a = offset.y + meta.scale * charData.yOffset + meta.positionInBox.y;
				p.z = Mathf.Cos(angle) * r;
				vertices[i] = p;

				p.y -= meta.scale * charData.height;
				// Corners are written out of order here, but they land in the same top-left,
				// top-right, bottom-right and bottom-left slots as the UVs.
				vertices[i + 3] = p;

				angle += charData.width * meta.scale * scaleCircumference;
				p.x = Mathf.Sin(angle) * r;
				p.z = Mathf.Cos(angle) * r;
				vertices[i + 2] = p;

				p.y = a;
				vertices[i + 1] = p;
			}

			currentVertexIndex += 4;
		}
	}
}
