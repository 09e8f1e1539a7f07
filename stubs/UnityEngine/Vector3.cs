// Stand-in for the engine.
using System;
using N = System.Numerics;

namespace UnityEngine {

	/// <summary>A 3D vector; the maths is handed on to System.Numerics.</summary>
	public struct Vector3 {
		/// <summary>Components.</summary>
		public float x, y, z;

		/// <summary>(0, 0, 0).</summary>
		public static readonly Vector3 zero = new Vector3();

		/// <summary>A vector of the given components.</summary>
		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>Interpolates direction spherically and length linearly, t kept within 0 to 1.</summary>
		public static Vector3 Slerp (Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			N.Vector3 from = a, to = b;
			float fromLength = from.Length(), toLength = to.Length();
			float angle = MathF.Acos(Math.Clamp(N.Vector3.Dot(from / fromLength, to / toLength), -1f, 1f));
			if (!(MathF.Sin(angle) > 1e-5f)) {
				return N.Vector3.Lerp(from, to, t);
			}
			N.Vector3 direction = (MathF.Sin((1f - t) * angle) * from / fromLength +
				MathF.Sin(t * angle) * to / toLength) / MathF.Sin(angle);
			return direction * (fromLength + (toLength - fromLength) * t);
		}

		/// <summary>Component-wise sum.</summary>
		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return (N.Vector3)a + (N.Vector3)b;
		}

		/// <summary>Component-wise difference.</summary>
		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return (N.Vector3)a - (N.Vector3)b;
		}

		/// <summary>Scaled vector.</summary>
		public static Vector3 operator * (Vector3 a, float f) {
			return (N.Vector3)a * f;
		}

		/// <summary>Same components.</summary>
		public static bool operator == (Vector3 a, Vector3 b) {
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}

		/// <summary>Different components.</summary>
		public static bool operator != (Vector3 a, Vector3 b) {
			return !(a == b);
		}

		/// <summary>x and y, z left out.</summary>
		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		/// <summary>x and y, z zero.</summary>
		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3(v.x, v.y, 0f);
		}

		/// <summary>To System.Numerics.</summary>
		public static implicit operator N.Vector3 (Vector3 v) {
			return new N.Vector3(v.x, v.y, v.z);
		}

		/// <summary>From System.Numerics.</summary>
		public static implicit operator Vector3 (N.Vector3 v) {
			return new Vector3(v.X, v.Y, v.Z);
		}
	}
}
