// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>The mouse cursor.</summary>
	public static class Cursor {
		/// <summary>The texture last set.</summary>
		public static Texture2D texture;

		/// <summary>Sets the cursor's texture.</summary>
		public static void SetCursor (Texture2D texture, Vector2 hotspot, CursorMode cursorMode) {
			Cursor.texture = texture;
		}
	}
}
