// Stand-in for the engine.
using System;
using N = System.Numerics;

namespace UnityEngine {

	/// <summary>A rotation; the maths is handed on to System.Numerics.</summary>
	public struct Quaternion {
		internal N.Quaternion value;

		/// <summary>No rotation.</summary>
		public static readonly Quaternion identity = new Quaternion { value = N.Quaternion.Identity };

		/// <summary>Rotation by degrees round z, then x, then y.</summary>
		public static Quaternion Euler (float x, float y, float z) {
			const float radians = MathF.PI / 180f;
			return new Quaternion { value = N.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians) };
		}

		/// <summary>Spherical interpolation, t kept within 0 to 1.</summary>
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			return new Quaternion { value = N.Quaternion.Slerp(a.value, b.value, Math.Clamp(t, 0f, 1f)) };
		}

		/// <summary>The vector rotated.</summary>
		public static Vector3 operator * (Quaternion rotation, Vector3 v) {
			return N.Vector3.Transform(v, rotation.value);
		}
	}
}
