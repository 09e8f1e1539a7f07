// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>A 2D vector.</summary>
	public struct Vector2 {
		/// <summary>Components.</summary>
		public float x, y;

		/// <summary>(0, 0).</summary>
		public static readonly Vector2 zero = new Vector2();

		/// <summary>A vector of the given components.</summary>
		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}
}
