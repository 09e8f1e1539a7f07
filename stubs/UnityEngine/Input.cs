// Stand-in for the engine.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>Input as the host sets it; keys and typed text last one frame.</summary>
	public static class Input {
		/// <summary>The pointer in pixels, from the bottom-left of the screen.</summary>
		public static Vector3 mousePosition;

		/// <summary>Text typed in this frame.</summary>
		public static string inputString = "";

		/// <summary>Keys and buttons pressed in this frame.</summary>
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		/// <summary>Whether a key or button was pressed or text typed in this frame.</summary>
		public static bool anyKeyDown {
			get { return keysDown.Count > 0 || inputString.Length > 0; }
		}

		/// <summary>Whether the key was pressed in this frame.</summary>
		public static bool GetKeyDown (KeyCode key) {
			return keysDown.Contains(key);
		}
	}
}
