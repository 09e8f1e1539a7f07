// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>The engine's loop, as the host drives it: unloads a scene and runs frames.</summary>
	public static class Engine {
		/// <summary>Drops every object, as loading a new scene does.</summary>
		public static void UnloadScene () {
			GameObject.all.Clear();
		}

		/// <summary>
		/// Advances Time by deltaTime, calls Start where due, then Update and LateUpdate on every
		/// enabled behaviour, then forgets the frame's keys and typed text.
		/// </summary>
		public static void RunFrame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Send("Start");
			Send("Update");
			Send("LateUpdate");
			Input.keysDown.Clear();
			Input.inputString = "";
		}

		static void Send (string message) {
			for (int i = 0; i < GameObject.all.Count; i++) {
				var components = GameObject.all[i].components;
				for (int j = 0; j < components.Count; j++) {
					if (components[j] is MonoBehaviour behaviour && behaviour.enabled &&
						(message != "Start" || !behaviour.started)) {
						behaviour.started |= message == "Start";
						behaviour.Send(message);
					}
				}
			}
		}
	}
}
