// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>Draws the object's mesh; here it only keeps the property block set.</summary>
	public class MeshRenderer : Component {
		MaterialPropertyBlock properties;

		/// <summary>Sets the values the material draws with.</summary>
		public void SetPropertyBlock (MaterialPropertyBlock properties) {
			this.properties = properties;
		}

		/// <summary>Copies the values set into properties.</summary>
		public void GetPropertyBlock (MaterialPropertyBlock properties) {
			properties.Clear();
			if (this.properties != null) {
				foreach (var entry in this.properties.vectors) {
					properties.AddVector(entry.Key, entry.Value);
				}
			}
		}
	}
}
