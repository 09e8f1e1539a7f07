// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>An asset object that holds data.</summary>
	public class ScriptableObject : Object {
	}
}
