namespace DrateVik.TextBox {

	/// <summary>
	/// Whether text bends round a horizontal or a vertical cylinder axis.
	/// </summary>
	public enum CylinderRevolveAxis {
		/// <summary>Lines bend over the top.</summary>
		Horizontal,
		/// <summary>Lines bend round the side.</summary>
		Vertical
	}
}
