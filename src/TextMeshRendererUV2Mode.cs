namespace DrateVik.TextBox {

	/// <summary>
	/// What the UV2 of each character quad holds.
	/// </summary>
	public enum TextMeshRendererUV2Mode {
		/// <summary>No UV2.</summary>
		None,
		/// <summary>The quad's place in the text box, 0 to 1.</summary>
		TextBox,
		/// <summary>0 to 1 over each character.</summary>
		Character
	}
}
