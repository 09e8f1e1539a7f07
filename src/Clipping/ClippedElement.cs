using UnityEngine;

namespace DrateVik.Clipping {

	/// <summary>
	/// A rectangle drawn as one quad, that a clip box clips like text.
	/// </summary>
	[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
	public class ClippedElement : MonoBehaviour {

		static readonly int[] quad = { 0, 1, 2, 0, 2, 3 };
		static readonly int clipBoundsShaderId = Shader.PropertyToID("_ClipBounds");

		Bounds2D contentBounds;
		Mesh mesh;
		MaterialPropertyBlock propertyBlock;

		/// <summary>
		/// The rectangle drawn, in the element's space.
		/// </summary>
		public Bounds2D ContentBounds {
			get { return contentBounds; }
			set {
				contentBounds = value;
				if (mesh == null) {
					GetComponent<MeshFilter>().mesh = mesh = new Mesh();
				}
				Vector4 box = value.AsVector4;
				mesh.vertices = new[] {
					new Vector3(box.x, box.w, 0f), new Vector3(box.z, box.w, 0f),
					new Vector3(box.z, box.y, 0f), new Vector3(box.x, box.y, 0f)
				};
				mesh.triangles = quad;
			}
		}

		/// <summary>
		/// Clips drawing to the bounds, given in the element's space.
		/// </summary>
		public void SetClipBounds (Bounds2D clipBounds) {
			if (propertyBlock == null) {
				propertyBlock = new MaterialPropertyBlock();
			}
			propertyBlock.Clear();
			propertyBlock.AddVector(clipBoundsShaderId, clipBounds.AsVector4);
			GetComponent<MeshRenderer>().SetPropertyBlock(propertyBlock);
		}
	}
}
