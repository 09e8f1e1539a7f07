// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>An axis-aligned box.</summary>
	public struct Bounds {
		/// <summary>The box's centre.</summary>
		public Vector3 center;

		/// <summary>Half the box's size.</summary>
		public Vector3 extents;

		/// <summary>A box of the given centre and size.</summary>
		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			extents = size * 0.5f;
		}

		/// <summary>The lowest corner.</summary>
		public Vector3 min {
			get { return center - extents; }
		}

		/// <summary>The highest corner.</summary>
		public Vector3 max {
			get { return center + extents; }
		}
	}
}
