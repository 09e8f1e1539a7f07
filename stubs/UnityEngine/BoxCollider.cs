// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>A box that rays hit, in its object's space.</summary>
	public class BoxCollider : Component {
		/// <summary>The box's centre.</summary>
		public Vector3 center;

		/// <summary>The box's size.</summary>
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}
}
