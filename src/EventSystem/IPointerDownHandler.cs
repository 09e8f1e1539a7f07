namespace DrateVik.EventSystem {

	/// <summary>
	/// Receives the pointer-down event of its object.
	/// </summary>
	public interface IPointerDownHandler {

		/// <summary>
		/// Called when the pointer goes down on the object.
		/// </summary>
		void OnPointerDown (PointerEventData eventData);
	}
}
