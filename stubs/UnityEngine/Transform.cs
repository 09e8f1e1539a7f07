// Stand-in for the engine.
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine {

	/// <summary>An object's place in the hierarchy, position and rotation.</summary>
	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>Position in the parent's space.</summary>
		public Vector3 localPosition;

		/// <summary>Rotation in the parent's space.</summary>
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>The transform above, or null at the root.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				gameObject.Refresh();
			}
		}

		/// <summary>A local point in world space.</summary>
		public Vector3 TransformPoint (Vector3 point) {
			point = localRotation * point + localPosition;
			return parent != null ? parent.TransformPoint(point) : point;
		}

		/// <summary>A world point in local space.</summary>
		public Vector3 InverseTransformPoint (Vector3 point) {
			if (parent != null) {
				point = parent.InverseTransformPoint(point);
			}
			return N.Vector3.Transform(point - localPosition, N.Quaternion.Inverse(localRotation.value));
		}

		/// <summary>A local direction in world space.</summary>
		public Vector3 TransformDirection (Vector3 direction) {
			return TransformPoint(direction) - TransformPoint(Vector3.zero);
		}

		/// <summary>A world direction in local space.</summary>
		public Vector3 InverseTransformDirection (Vector3 direction) {
			return InverseTransformPoint(direction) - InverseTransformPoint(Vector3.zero);
		}
	}
}
