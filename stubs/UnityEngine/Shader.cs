// Stand-in for the engine.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>Shader property ids.</summary>
	public static class Shader {
		static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

		/// <summary>The id of the named property.</summary>
		public static int PropertyToID (string name) {
			if (!ids.TryGetValue(name, out int id)) {
				ids[name] = id = ids.Count + 1;
			}
			return id;
		}
	}
}
