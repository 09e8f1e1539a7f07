// Stand-in for the engine.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>A part of a GameObject.</summary>
	public class Component : Object {
		/// <summary>The object this is part of.</summary>
		public GameObject gameObject { get; internal set; }

		/// <summary>The object's transform.</summary>
		public Transform transform {
			get { return gameObject.transform; }
		}

		/// <summary>The object's first component of type T, if any.</summary>
		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}

		/// <summary>The components of type T on the object and below it, in hierarchy order.</summary>
		public T[] GetComponentsInChildren<T> (bool includeInactive) {
			var found = new List<T>();
			gameObject.Collect(found, includeInactive);
			return found.ToArray();
		}
	}
}
