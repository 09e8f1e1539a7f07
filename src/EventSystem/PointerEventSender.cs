using UnityEngine;

namespace DrateVik.EventSystem {

	/// <summary>
	/// Each frame finds the object under the mouse and sends it pointer events: exit to the object
	/// the pointer left, enter to the one it reached, down when the left button goes down.
	/// </summary>
	public class PointerEventSender : MonoBehaviour {

		readonly PointerEventData eventData = new PointerEventData();
		GameObject hovered;

		void Update () {
			GameObject hit = null;
			RaycastHit raycastHit;
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out raycastHit)) {
				hit = raycastHit.collider.gameObject;
				eventData.point = raycastHit.point;
			}
			if (hit != hovered) {
				if (hovered != null) {
					foreach (IPointerExitHandler handler in hovered.GetComponents<IPointerExitHandler>()) {
						handler.OnPointerExit(eventData);
					}
				}
				hovered = hit;
				if (hit != null) {
					foreach (IPointerEnterHandler handler in hit.GetComponents<IPointerEnterHandler>()) {
						handler.OnPointerEnter(eventData);
					}
				}
			}
			if (hit != null && Input.GetKeyDown(KeyCode.Mouse0)) {
				foreach (IPointerDownHandler handler in hit.GetComponents<IPointerDownHandler>()) {
					handler.OnPointerDown(eventData);
				}
			}
		}
	}
}
