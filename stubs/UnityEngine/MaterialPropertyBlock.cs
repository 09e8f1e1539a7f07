// Stand-in for the engine.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>Values a material draws with, by property id.</summary>
	public class MaterialPropertyBlock {
		internal readonly Dictionary<int, Vector4> vectors = new Dictionary<int, Vector4>();

		/// <summary>Whether no value is set.</summary>
		public bool isEmpty {
			get { return vectors.Count == 0; }
		}

		/// <summary>Removes all values.</summary>
		public void Clear () {
			vectors.Clear();
		}

		/// <summary>Sets a vector value.</summary>
		public void AddVector (int nameID, Vector4 value) {
			vectors[nameID] = value;
		}

		/// <summary>The vector value, or zero.</summary>
		public Vector4 GetVector (int nameID) {
			vectors.TryGetValue(nameID, out Vector4 value);
			return value;
		}
	}
}
