using System.Collections.Generic;
using UnityEngine;

namespace DrateVik.TextBox {

	/// <summary>
	/// A bitmap font: its line height and characters.
	/// </summary>
	public class BitmapFont : ScriptableObject {

		/// <summary>
		/// The height of a line, in font units.
		/// </summary>
		public float lineHeight = 1f;

		/// <summary>
		/// The font's characters.
		/// </summary>
		public BitmapFontChar[] chars;

		Dictionary<int, BitmapFontChar> charsById;

		/// <summary>
		/// The character of the code, or null if the font lacks it.
		/// </summary>
		public BitmapFontChar this[int id] {
			get {
				if (charsById == null) {
					charsById = new Dictionary<int, BitmapFontChar>();
					foreach (BitmapFontChar ch in chars) {
						charsById[ch.id] = ch;
					}
				}
				charsById.TryGetValue(id, out BitmapFontChar found);
				return found;
			}
		}
	}
}
