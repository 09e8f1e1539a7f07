// Stand-in for the engine.
using System.Reflection;

namespace UnityEngine {

	/// <summary>A script; the engine calls its Awake, OnEnable, Start, Update and LateUpdate by name.</summary>
	public class MonoBehaviour : Component {
		bool awake;
		internal bool enabled, started;

		internal void SetEnabled (bool active) {
			if (active != enabled) {
				enabled = active;
				if (active) {
					if (!awake) {
						awake = true;
						Send("Awake");
					}
					Send("OnEnable");
				}
			}
		}

		internal void Send (string message) {
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(this, null);
		}
	}
}
