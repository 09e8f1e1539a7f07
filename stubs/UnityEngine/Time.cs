// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>Frame time, advanced by Engine.RunFrame.</summary>
	public static class Time {
		/// <summary>Seconds since the start.</summary>
		public static float time;

		/// <summary>Seconds the current frame takes.</summary>
		public static float deltaTime;
	}
}
