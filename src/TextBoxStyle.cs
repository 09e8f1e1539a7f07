using System;
using UnityEngine;

namespace DrateVik.TextBox {

	/// <summary>
	/// A named style that a &lt;name&gt; tag opens.
	/// </summary>
	[Serializable]
	public class TextBoxStyle {

		/// <summary>
		/// The name in the tag.
		/// </summary>
		public string name;

		/// <summary>
		/// The font of the styled text.
		/// </summary>
		public BitmapFont font;

		/// <summary>
		/// The colour of the styled text.
		/// </summary>
		public Color32 color;

		/// <summary>
		/// The scale of the styled text.
		/// </summary>
		public float scale = 1f;
	}
}
