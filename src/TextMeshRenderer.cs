using System;
using UnityEngine;

namespace DrateVik.TextBox {

	/// <summary>
	/// A text renderer that renders each character as a quad, all as part of a single mesh.
	/// So it renders all characters as part of a single batch. The drawback is that the mesh
	/// will have to be rebuilt on each change, but that is mitigated by the use of chunks.
	/// So when new quads are needed, geometry is added in chunks of multiple quads, and
	/// unused quads are collapsed.
	/// </summary>
	[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer)), ExecuteInEditMode]
	public class TextMeshRenderer : TextRenderer {

		/// <summary>
		/// The configuration for UV2 supplementary data for each character quad.
		/// By default this data is missing, but it can be configured to match the
		/// textbox or to describe the character itself.
		/// </summary>
		public TextMeshRendererUV2Mode uv2Mode;

		/// <summary>
		/// The size of the chunks in which additional geometry is added to the mesh.
		/// A new chunk is added whenever the number of renderable characters requires
		/// additional capacity and the mesh already filled up. This allows bigger changes
		/// to the text at once, without requiring the mesh to be resized continuously
		/// anytime an additional character is rendered.
		/// </summary>
		public int chunkSize = 1;

		/// <summary>
		/// The generated mesh.
		/// </summary>
		protected Mesh mesh;

		/// <summary>
		/// The vertex positions of the mesh.
		/// </summary>
		protected Vector3[] vertices;

		/// <summary>
		/// The vertex colors of the mesh.
		/// </summary>
		protected Color32[] colors;

		/// <summary>
		/// The UV coordinates of the mesh.
		/// </summary>
		protected Vector2[] uv;

		/// <summary>
		/// The UV2 coordinates of the mesh, if any.
		/// </summary>
		protected Vector2[] uv2;

		/// <summary>
		/// The quad triangles of the mesh.
		/// </summary>
		protected int[] triangles;

		/// <summary>
		/// Whether the mesh was resized since the last prepare.
		/// This keeps track of whether the triangles have to be updated.
		/// </summary>
		protected bool meshResized;

		/// <summary>
		/// The number of characters that were rendered in the last prepare-apply cycle.
		/// </summary>
		protected int lastRenderedCharCount;

		/// <summary>
		/// The vertex index currently being filled.
		/// Used to keep track of out of order additions.
		/// </summary>
		protected int currentVertexIndex;

		/// <summary>
		/// Simple hidden position that unused vertices are collapsed to.
		/// </summary>
		protected static Vector3 hidden = Vector3.zero;

		/// <summary>
		/// Destroy the mesh to prevent leaks.
		/// </summary>
		protected void OnDestroy () {
			// Destroy is refused outside play mode, where this also runs.
			if (Application.isPlaying) {
				Destroy(mesh);
			}
			else {
				DestroyImmediate(mesh);
			}
			mesh = null;
		}

		/// <summary>
		/// The bounds of the generated mesh.
		/// </summary>
		public override Bounds Bounds {
			get {
				// Empty bounds at the origin until Prepare has created the mesh.
				return mesh != null ? mesh.bounds : new Bounds();
			}
		}

		private MeshRenderer meshRenderer;

		private MaterialPropertyBlock propertyBlock;

		/// <summary>
		/// The inverse of the text box width and of its maximum height,
		/// set when a UV2 mode is used. Cached for performance.
		/// </summary>
		[NonSerialized]
		private float textBoxWidthFactor, textBoxHeightFactor;

		//If resizing occured, or we need more/less room, construct proper arrays.
		//Otherwise collapse the unused vertices.
		/// <summary>
		/// Prepare the arrays for filling.
		/// </summary>
		public override void Prepare () {
			//If we don't have a mesh, create one.
			if (mesh == null) {
				GetComponent<MeshFilter>().mesh = mesh = new Mesh();
				// A hidden, unsaved mesh is not cleaned up with the scene, hence the explicit
				// Destroy in OnDestroy.
				mesh.hideFlags = HideFlags.HideAndDontSave;
				mesh.name = "Text Box Mesh";

				// SetClipBounds uses this id, so Prepare must run before it.
				clipBoundsShaderId = Shader.PropertyToID("_ClipBounds");
			}

			currentVertexIndex = 0;
			// When the count grows but capacity suffices, existing quads and triangles are reused
			// as they are.
			if (lastRenderedCharCount < renderedCharCount) {
				if (vertices == null || vertices.Length < renderedCharCount * 4) {
					//If there is already a mesh to reuse geometry from, expand,
					//otherwise construct.
					int vertexCount, i, t;
					if (vertices == null) {
						// Quad count rounded up to a whole number of chunks, and chunkSize must be
						// at least 1. For example, 10 characters with chunkSize 4 gives (9 / 4 +
						// 1) * 4 = 12 quads, or 48 vertices.
						vertexCount = ((renderedCharCount - 1) / chunkSize + 1) * chunkSize;
						i = 0;
						t = 0;
					}
					else {
						// Adds enough whole chunks to cover the rise since the last cycle. For
						// example, 12 existing quads, last count 10, now 20 with chunkSize 4 gives
						// 12 + 12 = 24 quads.
						vertexCount = vertices.Length / 4 +
							((renderedCharCount - lastRenderedCharCount - 1) / chunkSize + 1) * chunkSize;
						// Array.Resize keeps existing entries, so triangle indices are only
						// written for the newly added quads.
						i = vertices.Length;
						t = triangles.Length;
					}

					Array.Resize(ref vertices, vertexCount * 4);
					Array.Resize(ref colors, vertices.Length);
					Array.Resize(ref uv, vertices.Length);
					if (uv2Mode != TextMeshRendererUV2Mode.None) {
						Array.Resize(ref uv2, vertices.Length);
					}
					Array.Resize(ref triangles, vertexCount * 6);

					// Each quad is two triangles, (0,1,2) and (0,2,3), over the corner order used
					// by Add: top-left, top-right, bottom-right, bottom-left.
					while (i < vertices.Length) {
						triangles[t] = i;
						triangles[t + 1] = i + 1;
						triangles[t + 2] = i + 2;
						triangles[t + 3] = i;
						triangles[t + 4] = i + 2;
						triangles[t + 5] = i + 3;
						i += 4;
						t += 6;
					}
					
					meshResized = true;
				}
			}
			else if (lastRenderedCharCount > renderedCharCount) {
				// Quads no longer used are collapsed to one point so they draw nothing without
				// shrinking the arrays. Only the range between the new and the previous count
				// needs it.
				for (int i = renderedCharCount * 4, lastIndex = lastRenderedCharCount * 4; i < lastIndex; i += 4) {
					vertices[i] = vertices[i + 1] = vertices[i + 2] = vertices[i + 3] = hidden;
				}
			}

			if (uv2Mode != TextMeshRendererUV2Mode.None) {
				textBoxWidthFactor = 1f / textBox.width;
				textBoxHeightFactor = 1f / textBox.maxHeight;
			}
			
			// Matches the text box layer so camera culling treats the text like its box.
			gameObject.layer = textBox.gameObject.layer;
		}
		
		public override void Add (CharMetaData meta, Vector2 offset) {
			// Each Add fills the next four vertices, so after Prepare it may be called at most
			// renderedCharCount times.
			BitmapFontChar ch = meta.font[meta.id];
			Vector2 position;

			//Construct the UVs for each vertex.
			int i = currentVertexIndex;
			Vector2 uvTemp;
			// UV corners follow the same order as the vertices, with vMax on the top edge.
			uvTemp.x = ch.uMin;
			uvTemp.y = ch.vMax;
			uv[i] = uvTemp;
			uvTemp.x = ch.uMax;
			uv[i + 1] = uvTemp;
			uvTemp.y = ch.vMin;
			uv[i + 2] = uvTemp;
			uvTemp.x = ch.uMin;
			uv[i + 3] = uvTemp;

			//Construct the colors of each vertex.
			colors[i] = colors[i + 1] = colors[i + 2] = colors[i + 3] = meta.color;
			
			//Construct a common starting position.
			position.x = meta.scale * ch.xOffset + meta.positionInBox.x;
			position.y = meta.scale * ch.yOffset + meta.positionInBox.y;

			//Construct the vertex coordinates.
			//Also compute the UV2 coordinates if needed.
			//I'm doing a separate method for each option to only make
			//calculations necessary for the chosen mode.
			if (uv2Mode == TextMeshRendererUV2Mode.None) {
				PositionVertexUV2None(i, position, offset,
					meta.scale * ch.width, meta.scale * ch.height);
			}
			else if (uv2Mode == TextMeshRendererUV2Mode.TextBox) {
				PositionVertexUV2TextBox(i, position, offset,
					meta.scale * ch.width, meta.scale * ch.height);
			}
			else {
				PositionVertexUV2Character(i, position, offset,
					meta.scale * ch.width, meta.scale * ch.height);
			}

			currentVertexIndex += 4;
		}

		private void PositionVertexUV2None (
			int index, Vector2 position, Vector2 offset, float width, float height
		) {
			position.x += offset.x;
			position.y += offset.y;
			
			Vector3 vertexTemp;
			vertexTemp.x = position.x;
			vertexTemp.y = position.y;
			vertexTemp.z = 0f;
			vertices[index] = vertexTemp;

			vertexTemp.x += width;
			vertices[index + 1] = vertexTemp;

			vertexTemp.y -= height;
			vertices[index + 2] = vertexTemp;

			vertexTemp.x = position.x;
			vertices[index + 3] = vertexTemp;
		}

		private void PositionVertexUV2TextBox (
			int index, Vector2 position, Vector2 offset, float width, float height
		) {
			Vector3 vertexTemp;
			vertexTemp.x = position.x + offset.x;
			vertexTemp.y = position.y + offset.y;
			vertexTemp.z = 0f;
			
			Vector2 uv2Temp;
			uv2Temp.x = position.x * textBoxWidthFactor;
			// Box positions run downward from 0 at the top, so the top maps to 1. For example,
			// maxHeight 200 and y = -50 gives 0.75. The offset is left out to keep UV2 in box
			// space.
			uv2Temp.y = 1f + position.y * textBoxHeightFactor;
			
			vertices[index] = vertexTemp;
			uv2[index] = uv2Temp;
			
			vertexTemp.x += width;
			uv2Temp.x += width * textBoxWidthFactor;
			vertices[index + 1] = vertexTemp;
			uv2[index + 1] = uv2Temp;
			
			vertexTemp.y -= height;
			uv2Temp.y -= height * textBoxHeightFactor;
			vertices[index + 2] = vertexTemp;
			uv2[index + 2] = uv2Temp;
			
			vertexTemp.x = position.x + offset.x;
			uv2Temp.x = position.x * textBoxWidthFactor;
			vertices[index + 3] = vertexTemp;
			uv2[index + 3] = uv2Temp;
		}
		
		private void PositionVertexUV2Character (
			int index, Vector2 position, Vector2 offset, float width, float height
		) {
			Vector3 vertexTemp;
			vertexTemp.x = position.x + offset.x;
			vertexTemp.y = position.y + offset.y;
			vertexTemp.z = 0f;
			
			Vector2 uv2Temp;
			// Each character quad spans the full 0..1 range in both UV2 axes.
			uv2Temp.x = 0f;
			uv2Temp.y = 1f;
			
			vertices[index] = vertexTemp;
			uv2[index] = uv2Temp;
			
			vertexTemp.x += width;
			uv2Temp.x = 1f;
			vertices[index + 1] = vertexTemp;
			uv2[index + 1] = uv2Temp;
			
			vertexTemp.y -= height;
			uv2Temp.y = 0f;
			vertices[index + 2] = vertexTemp;
			uv2[index + 2] = uv2Temp;
			
			vertexTemp.x = position.x + offset.x;
			uv2Temp.x = 0f;
			vertices[index + 3] = vertexTemp;
			uv2[index + 3] = uv2Temp;
		}

		//Either disable or build the mesh, then recalculate bounds if necessary.
		/// <summary>
		/// Finish preparing and apply the arrays to the mesh.
		/// </summary>
		public override void Apply () {
			// With no characters the object is deactivated instead of uploading an empty mesh.
			if (renderedCharCount == 0) {
				gameObject.SetActive(false);
			}
			else {
				// Vertices are assigned before triangles, so the new indices refer to vertices the
				// mesh already has.
				mesh.vertices = vertices;
				mesh.colors32 = colors;
				mesh.uv = uv;
				if (uv2Mode != TextMeshRendererUV2Mode.None) {
					mesh.uv2 = uv2;
				}
				// Triangles are uploaded only after a resize; assigning them makes Unity
				// recalculate bounds. Otherwise bounds are recalculated explicitly, since the
				// vertices moved.
				if (meshResized) {
					mesh.triangles = triangles;
					meshResized = false;
				}
				else {
					mesh.RecalculateBounds();
				}
				gameObject.SetActive(true);
			}
			lastRenderedCharCount = renderedCharCount;
		}

		private static int clipBoundsShaderId;

		public override void SetClipBounds (Clipping.Bounds2D clipBounds) {
			if (propertyBlock == null) {
				propertyBlock = new MaterialPropertyBlock();
				meshRenderer = GetComponent<MeshRenderer>();
			}
			else {
				// Clears values from the previous call before the new bounds are added.
				propertyBlock.Clear();
			}
			propertyBlock.AddVector(clipBoundsShaderId, clipBounds.AsVector4);
			meshRenderer.SetPropertyBlock(propertyBlock);
		}
	}
}
