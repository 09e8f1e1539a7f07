// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>Random numbers.</summary>
	public static class Random {
		static readonly System.Random random = new System.Random();

		/// <summary>A random value from min to max.</summary>
		public static float Range (float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}
}
