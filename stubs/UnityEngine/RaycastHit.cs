// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>What a ray hit.</summary>
	public struct RaycastHit {
		/// <summary>The world point hit.</summary>
		public Vector3 point;

		/// <summary>The collider hit.</summary>
		public BoxCollider collider;
	}
}
