// Stand-in for the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	/// <summary>An object of the scene, holding components; active when made.</summary>
	public class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		/// <summary>The layer the object is drawn in.</summary>
		public int layer;

		/// <summary>The object's transform.</summary>
		public readonly Transform transform;

		/// <summary>Whether the object itself is set active.</summary>
		public bool activeSelf { get; private set; } = true;

		/// <summary>A new active object, at the scene's root.</summary>
		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			all.Add(this);
		}

		/// <summary>Whether the object and all above it are active.</summary>
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Activates or deactivates the object.</summary>
		public void SetActive (bool value) {
			activeSelf = value;
			Refresh();
		}

		/// <summary>Adds a component, after those it requires; on an active object it wakes at once.</summary>
		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent (Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				foreach (Type requiredType in required.types) {
					if (!components.Exists(requiredType.IsInstanceOfType)) {
						AddComponent(requiredType);
					}
				}
			}
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Refresh();
			return component;
		}

		/// <summary>The first component of type T, if any.</summary>
		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>All components of type T.</summary>
		public T[] GetComponents<T> () {
			return components.OfType<T>().ToArray();
		}

		internal void Collect<T> (List<T> found, bool includeInactive) {
			if (includeInactive || activeInHierarchy) {
				found.AddRange(components.OfType<T>());
				foreach (Transform child in transform.children) {
					child.gameObject.Collect(found, includeInactive);
				}
			}
		}

		// Wakes and enables the behaviours of an object that became active, and disables those of
		// one that did not, then does the same below it.
		internal void Refresh () {
			bool active = activeInHierarchy;
			for (int i = 0; i < components.Count; i++) {
				(components[i] as MonoBehaviour)?.SetEnabled(active);
			}
			for (int i = 0; i < transform.children.Count; i++) {
				transform.children[i].gameObject.Refresh();
			}
		}
	}
}
