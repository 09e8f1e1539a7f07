namespace DrateVik.TextBox {

	/// <summary>
	/// A place between characters of a text box's text.
	/// </summary>
	public struct TextBoxCursorInfo {

		/// <summary>
		/// The index in the styled text.
		/// </summary>
		public int index;

		/// <summary>
		/// The index in the text with its tags left out.
		/// </summary>
		public int unstyledIndex;

		/// <summary>
		/// The laid-out line.
		/// </summary>
		public int lineIndex;

		/// <summary>
		/// The x in box space.
		/// </summary>
		public float horizontalOffset;
	}
}
