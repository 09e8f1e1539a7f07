// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>Base of the engine's objects; a destroyed object compares equal to null and converts to false.</summary>
	public class Object {
		internal bool destroyed;

		/// <summary>The object's name.</summary>
		public string name;

		/// <summary>How the object is kept and shown.</summary>
		public HideFlags hideFlags;

		/// <summary>Marks the object destroyed.</summary>
		public static void Destroy (Object obj) {
			if (obj is not null) {
				obj.destroyed = true;
			}
		}

		/// <summary>Destroys the object at once.</summary>
		public static void DestroyImmediate (Object obj) {
			Destroy(obj);
		}

		/// <summary>Whether the object exists and is not destroyed.</summary>
		public static implicit operator bool (Object obj) {
			return obj is not null && !obj.destroyed;
		}

		/// <summary>The same object, or both null or destroyed.</summary>
		public static bool operator == (Object a, Object b) {
			return a ? ReferenceEquals(a, b) : !b;
		}

		/// <summary>Not the same object.</summary>
		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}
	}
}
