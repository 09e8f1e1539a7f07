using System;
using UnityEngine;

namespace DrateVik.Clipping {

	/// <summary>
	/// A rectangle: its centre and half its size.
	/// </summary>
	[Serializable]
	public struct Bounds2D {

		/// <summary>
		/// The rectangle's centre.
		/// </summary>
		public Vector2 center;

		/// <summary>
		/// Half the rectangle's size.
		/// </summary>
		public Vector2 extents;

		/// <summary>
		/// (min x, min y, max x, max y).
		/// </summary>
		public Vector4 AsVector4 {
			get {
				return new Vector4(center.x - extents.x, center.y - extents.y, center.x + extents.x, center.y + extents.y);
			}
		}
	}
}
