// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>The running program's settings.</summary>
	public static class Application {
		/// <summary>The frame rate asked for.</summary>
		public static int targetFrameRate;

		/// <summary>Whether the program is playing; the host always plays.</summary>
		public static bool isPlaying = true;

		/// <summary>The platform the program runs on.</summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	}
}
