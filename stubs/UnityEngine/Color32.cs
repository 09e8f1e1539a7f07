// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>A colour of four bytes.</summary>
	public struct Color32 {
		/// <summary>Red, green, blue and alpha.</summary>
		public byte r, g, b, a;

		/// <summary>A colour of the given bytes.</summary>
		public Color32 (byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}
}
