namespace DrateVik.TextBox {

	/// <summary>
	/// Whether text revolves round a torus horizontally or vertically.
	/// </summary>
	public enum TorusRevolveAxis {
		/// <summary>Round the major circle.</summary>
		Horizontal,
		/// <summary>Round the minor circle.</summary>
		Vertical
	}
}
