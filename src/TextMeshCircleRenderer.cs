using UnityEngine;

namespace DrateVik.TextBox
{

	/// <summary>
	/// Text mesh renderer that adjust the vertex positions to form a circle shape.
	/// </summary>
	public class TextMeshCircleRenderer : TextMeshRenderer
	{
		private TextMeshCircleSettings settings;
		private bool fetchedSettings;
		public float radius = 5f;

		/// <summary>
		/// Apply the vertex changes.
		/// </summary>
		public override void Apply()
		{
			// The parent lookup runs once; a settings component added to the parent later is never
			// picked up, and a missing parent throws here.
			if (!fetchedSettings)
			{
				fetchedSettings = true;
				settings = transform.parent.GetComponent<TextMeshCircleSettings>();
			}
			if (settings)
			{
				radius = settings.radius;
			}

			// A zero radius would divide by zero in the angle below, so it is nudged to a small
			// positive value.
			if (radius == 0f)
			{
				radius = 0.01f;
			}
			for (int i = 0; i < currentVertexIndex; i++)
			{
				Vector3 v = vertices[i];
				// Wraps x into arc length: a glyph at x = 5 on radius 5 sits one radian round;
				// higher y moves toward the centre.
				float r = radius - v.y;
				float angle = v.x / radius;
				v.x = r * Mathf.Sin(angle);
				v.y = r * -Mathf.Cos(angle);
				vertices[i] = v;
			}

			base.Apply();
		}
	}
}
