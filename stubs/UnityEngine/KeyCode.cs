// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>Keys and mouse buttons.</summary>
	public enum KeyCode {
		Backspace,
		Delete,
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow,
		Mouse0
	}
}
