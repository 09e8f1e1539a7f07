using System;

namespace DrateVik.TextBox {

	/// <summary>
	/// A character of a bitmap font, in font units with y up.
	/// </summary>
	[Serializable]
	public class BitmapFontChar {

		/// <summary>
		/// The character code.
		/// </summary>
		public int id;

		/// <summary>
		/// The character's rectangle in the font texture.
		/// </summary>
		public float uMin, uMax, vMin, vMax;

		/// <summary>
		/// The glyph's top-left, from the top-left of its cell.
		/// </summary>
		public float xOffset, yOffset;

		/// <summary>
		/// The glyph's size.
		/// </summary>
		public float width, height;

		/// <summary>
		/// How far the next character starts.
		/// </summary>
		public float xAdvance;
	}
}
