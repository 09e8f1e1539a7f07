namespace DrateVik.EventSystem {

	/// <summary>
	/// Receives the pointer-enter event of its object.
	/// </summary>
	public interface IPointerEnterHandler {

		/// <summary>
		/// Called when the pointer reaches the object.
		/// </summary>
		void OnPointerEnter (PointerEventData eventData);
	}
}
