// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>How an object is kept and shown.</summary>
	public enum HideFlags {
		HideAndDontSave
	}
}
