using System;
using UnityEngine;
using DrateVik.TextBox;

namespace DrateVik.Clipping {

	/// <summary>
	/// A viewport centred on the transform that clips the text renderers and clipped elements below
	/// it, and moves their content so that ViewportOffsetFactor picks the part of content larger
	/// than the viewport that shows. The pointer resting near an edge of the viewport pans toward it.
	/// </summary>
	public class ClipBox : MonoBehaviour {

		/// <summary>
		/// The viewport's size.
		/// </summary>
		public Vector2 viewportSize = new Vector2(10f, 10f);

		/// <summary>
		/// The object holding the content, moved by the clip box.
		/// </summary>
		public Transform content;

		/// <summary>
		/// How near an edge the pointer pans.
		/// </summary>
		public float panMargin = 1f;

		/// <summary>
		/// How far ViewportOffsetFactor moves per second while panning.
		/// </summary>
		public float panSpeed = 0.5f;

		/// <summary>
		/// The part of the content shown on each axis, 0 to 1: 0 the top-left, 1 the bottom-right.
		/// </summary>
		public Vector2 ViewportOffsetFactor { get; set; }

		TextRenderer[] renderers;
		ClippedElement[] elements;
		Vector2 contentMin, contentMax;

		void Awake () {
			renderers = GetComponentsInChildren<TextRenderer>(true);
			elements = GetComponentsInChildren<ClippedElement>(true);
		}

		void LateUpdate () {
			Pan();
			contentMin = new Vector2(float.PositiveInfinity, float.PositiveInfinity);
			contentMax = new Vector2(float.NegativeInfinity, float.NegativeInfinity);
			foreach (TextRenderer renderer in renderers) {
				if (renderer.gameObject.activeInHierarchy) {
					Include(renderer.transform, renderer.Bounds.min, renderer.Bounds.max);
				}
			}
			foreach (ClippedElement element in elements) {
				if (element.gameObject.activeInHierarchy) {
					Vector4 box = element.ContentBounds.AsVector4;
					Include(element.transform, new Vector2(box.x, box.y), new Vector2(box.z, box.w));
				}
			}
			if (contentMin.x <= contentMax.x) {
				content.localPosition = new Vector3(
					-viewportSize.x * 0.5f - contentMin.x -
						ViewportOffsetFactor.x * Math.Max(0f, contentMax.x - contentMin.x - viewportSize.x),
					viewportSize.y * 0.5f - contentMax.y +
						ViewportOffsetFactor.y * Math.Max(0f, contentMax.y - contentMin.y - viewportSize.y),
					content.localPosition.z);
			}
			foreach (TextRenderer renderer in renderers) {
				renderer.SetClipBounds(ViewportIn(renderer.transform));
			}
			foreach (ClippedElement element in elements) {
				element.SetClipBounds(ViewportIn(element.transform));
			}
		}

		// Moves ViewportOffsetFactor toward the edge of the viewport that the pointer is near.
		void Pan () {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			Vector3 origin = transform.InverseTransformPoint(ray.origin);
			Vector3 direction = transform.InverseTransformDirection(ray.direction);
			Vector3 point = origin - direction * (origin.z / direction.z);
			float halfWidth = viewportSize.x * 0.5f, halfHeight = viewportSize.y * 0.5f;
			if (Math.Abs(point.x) > halfWidth || Math.Abs(point.y) > halfHeight) {
				return;
			}
			Vector2 factor = ViewportOffsetFactor;
			float step = panSpeed * Time.deltaTime;
			if (point.x > halfWidth - panMargin) {
				factor.x += step;
			}
			else if (point.x < panMargin - halfWidth) {
				factor.x -= step;
			}
			if (point.y < panMargin - halfHeight) {
				factor.y += step;
			}
			else if (point.y > halfHeight - panMargin) {
				factor.y -= step;
			}
			ViewportOffsetFactor = new Vector2(Math.Clamp(factor.x, 0f, 1f), Math.Clamp(factor.y, 0f, 1f));
		}

		// Grows the content's bounds, in the content's space, by a part's local rectangle.
		void Include (Transform part, Vector3 min, Vector3 max) {
			Vector2 a = content.InverseTransformPoint(part.TransformPoint(min));
			Vector2 b = content.InverseTransformPoint(part.TransformPoint(max));
			contentMin = new Vector2(Math.Min(contentMin.x, Math.Min(a.x, b.x)), Math.Min(contentMin.y, Math.Min(a.y, b.y)));
			contentMax = new Vector2(Math.Max(contentMax.x, Math.Max(a.x, b.x)), Math.Max(contentMax.y, Math.Max(a.y, b.y)));
		}

		Bounds2D ViewportIn (Transform part) {
			Bounds2D viewport;
			viewport.center = part.InverseTransformPoint(transform.TransformPoint(Vector3.zero));
			viewport.extents = new Vector2(viewportSize.x * 0.5f, viewportSize.y * 0.5f);
			return viewport;
		}
	}
}
