// Stand-in for the engine.
using System;

namespace UnityEngine {

	/// <summary>Float maths.</summary>
	public static class Mathf {
		/// <summary>Sine of radians.</summary>
		public static float Sin (float f) {
			return MathF.Sin(f);
		}

		/// <summary>Cosine of radians.</summary>
		public static float Cos (float f) {
			return MathF.Cos(f);
		}
	}
}
