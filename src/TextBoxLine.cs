namespace DrateVik.TextBox {

	/// <summary>
	/// A laid-out line's top and bottom in box space.
	/// </summary>
	public struct TextBoxLine {

		/// <summary>
		/// The line's top and bottom, 0 at the box's top and negative below.
		/// </summary>
		public float top, bottom;
	}
}
