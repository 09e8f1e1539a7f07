using UnityEngine;

namespace DrateVik.EventSystem {

	/// <summary>
	/// A pointer event.
	/// </summary>
	public class PointerEventData {

		/// <summary>
		/// The world point that the pointer hits.
		/// </summary>
		public Vector3 point;
	}
}
