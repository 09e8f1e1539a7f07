namespace DrateVik.EventSystem {

	/// <summary>
	/// Receives the pointer-exit event of its object.
	/// </summary>
	public interface IPointerExitHandler {

		/// <summary>
		/// Called when the pointer leaves the object.
		/// </summary>
		void OnPointerExit (PointerEventData eventData);
	}
}
