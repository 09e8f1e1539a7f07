// Stand-in for the engine.
using System;
using N = System.Numerics;

namespace UnityEngine {

	/// <summary>Ray casts against the box colliders of active objects.</summary>
	public static class Physics {
		/// <summary>Whether the ray hits a collider; hit is the nearest.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			// Hits count from zero here, so a ray that starts inside a box hits it at the ray's
			// origin; Unity ignores colliders the ray starts inside.
			hit = new RaycastHit();
			float nearest = float.PositiveInfinity;
			foreach (GameObject obj in GameObject.all) {
				if (!obj.activeInHierarchy) {
					continue;
				}
				foreach (BoxCollider box in obj.GetComponents<BoxCollider>()) {
					N.Vector3 origin = box.transform.InverseTransformPoint(ray.origin);
					N.Vector3 direction = box.transform.InverseTransformDirection(ray.direction);
					N.Vector3 center = box.center, half = box.size * 0.5f;
					N.Vector3 a = (center - half - origin) / direction;
					N.Vector3 b = (center + half - origin) / direction;
					N.Vector3 near = N.Vector3.Min(a, b), far = N.Vector3.Max(a, b);
					float enter = Math.Max(0f, Math.Max(near.X, Math.Max(near.Y, near.Z)));
					if (enter <= Math.Min(far.X, Math.Min(far.Y, far.Z)) && enter < nearest) {
						nearest = enter;
						hit = new RaycastHit { point = ray.origin + ray.direction * enter, collider = box };
					}
				}
			}
			return hit.collider != null;
		}
	}
}
