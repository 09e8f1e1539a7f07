// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>Holds the mesh an object draws.</summary>
	public class MeshFilter : Component {
		/// <summary>The mesh drawn.</summary>
		public Mesh mesh;
	}
}
