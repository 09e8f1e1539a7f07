// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>How the cursor is drawn.</summary>
	public enum CursorMode {
		Auto
	}
}
