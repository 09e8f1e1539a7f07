using System;
using UnityEngine;

namespace DrateVik.TextBox {

	/// <summary>
	/// Draws the characters of one font that its text box hands it.
	/// </summary>
	public abstract class TextRenderer : MonoBehaviour {

		/// <summary>
		/// The font whose characters this renderer draws.
		/// </summary>
		public BitmapFont font;

		/// <summary>
		/// The text box that draws through this renderer; the box sets it.
		/// </summary>
		[NonSerialized]
		public TextBox textBox;

		/// <summary>
		/// The number of characters the box hands over in the current rendering.
		/// </summary>
		[NonSerialized]
		public int renderedCharCount;

		/// <summary>
		/// The bounds of what is drawn, in the renderer's space.
		/// </summary>
		public abstract Bounds Bounds { get; }

		/// <summary>
		/// Makes room for renderedCharCount characters.
		/// </summary>
		public abstract void Prepare ();

		/// <summary>
		/// Adds a character; offset is the box's top-left.
		/// </summary>
		public abstract void Add (CharMetaData meta, Vector2 offset);

		/// <summary>
		/// Shows the characters added since Prepare.
		/// </summary>
		public abstract void Apply ();

		/// <summary>
		/// Clips drawing to the bounds, given in the renderer's space.
		/// </summary>
		public abstract void SetClipBounds (Clipping.Bounds2D clipBounds);
	}
}
