using UnityEngine;

namespace DrateVik.TextBox
{

	/// <summary>
	/// Optional extra settings for circle text meshes.
	/// </summary>
	[RequireComponent(typeof(TextBox))]
	public sealed class TextMeshCircleSettings : MonoBehaviour
	{
		/// <summary>
		/// Copied into the renderer's radius every time Apply runs, overriding the renderer's own
		/// value.
		/// </summary>
		public float radius = 5f;
	}
}
