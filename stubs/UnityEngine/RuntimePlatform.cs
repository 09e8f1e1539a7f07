// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>The platform the program runs on.</summary>
	public enum RuntimePlatform {
		LinuxPlayer,
		OSXWebPlayer,
		WindowsWebPlayer
	}
}
