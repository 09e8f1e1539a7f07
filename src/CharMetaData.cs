using UnityEngine;

namespace DrateVik.TextBox {

	/// <summary>
	/// A laid-out character, as the text box hands it to a renderer.
	/// </summary>
	public struct CharMetaData {

		/// <summary>
		/// The font to draw it with.
		/// </summary>
		public BitmapFont font;

		/// <summary>
		/// The character code.
		/// </summary>
		public int id;

		/// <summary>
		/// The character's colour.
		/// </summary>
		public Color32 color;

		/// <summary>
		/// Box units per font unit.
		/// </summary>
		public float scale;

		/// <summary>
		/// The top-left of the character's cell in box space: x right from the left edge, y down
		/// from the top, negative.
		/// </summary>
		public Vector2 positionInBox;
	}
}
