// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>A ray.</summary>
	public struct Ray {
		/// <summary>Where the ray starts.</summary>
		public Vector3 origin;

		/// <summary>The ray's unit direction.</summary>
		public Vector3 direction;

		/// <summary>A ray from origin along direction.</summary>
		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}
}
