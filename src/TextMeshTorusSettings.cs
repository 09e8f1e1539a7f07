/*
 * Stores a revolve axis and two radii beside a required TextBox component.
 */
using UnityEngine;

namespace DrateVik.TextBox {

	[RequireComponent(typeof(TextBox))]
	public sealed class TextMeshTorusSettings : MonoBehaviour {
		public TorusRevolveAxis revolveAxis;
		public float minorRadius;
		public float majorRadius;
	}
}
