using UnityEngine;

namespace DrateVik.TextBox
{

	/// <summary>
	/// Optional extra settings for cylinder text meshes.
	/// </summary>
	[RequireComponent(typeof(TextBox))]
	public sealed class TextMeshCylinderSettings : MonoBehaviour
	{
		public CylinderRevolveAxis revolveAxis;
		/// <summary>
		/// Copied over the renderer's axis and radius in every Prepare.
		/// </summary>
		public float radius;
	}
}
