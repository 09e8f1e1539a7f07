// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>A 4D vector.</summary>
	public struct Vector4 {
		/// <summary>Components.</summary>
		public float x, y, z, w;

		/// <summary>A vector of the given components.</summary>
		public Vector4 (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}
}
