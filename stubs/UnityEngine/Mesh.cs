// Stand-in for the engine.
using N = System.Numerics;

namespace UnityEngine {

	/// <summary>A mesh; it keeps the arrays assigned to it, and nothing is drawn.</summary>
	public class Mesh : Object {
		int[] triangleIndices;

		/// <summary>Vertex positions.</summary>
		public Vector3[] vertices;

		/// <summary>Vertex colours.</summary>
		public Color32[] colors32;

		/// <summary>First and second UV sets.</summary>
		public Vector2[] uv, uv2;

		/// <summary>The box round the vertices.</summary>
		public Bounds bounds;

		/// <summary>Triangle vertex indices; assigning them recalculates the bounds.</summary>
		public int[] triangles {
			get { return triangleIndices; }
			set {
				triangleIndices = value;
				RecalculateBounds();
			}
		}

		/// <summary>Fits the bounds to the vertices.</summary>
		public void RecalculateBounds () {
			if (vertices == null || vertices.Length == 0) {
				bounds = new Bounds();
				return;
			}
			N.Vector3 min = vertices[0], max = min;
			foreach (Vector3 vertex in vertices) {
				min = N.Vector3.Min(min, vertex);
				max = N.Vector3.Max(max, vertex);
			}
			bounds = new Bounds((min + max) * 0.5f, max - min);
		}
	}
}
