// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>An orthographic camera looking along its +z.</summary>
	public class Camera : MonoBehaviour {
		/// <summary>The camera last enabled.</summary>
		public static Camera main;

		/// <summary>Half the height of the view, in world units.</summary>
		public float orthographicSize = 5f;

		/// <summary>The screen's size in pixels.</summary>
		public int pixelWidth = 800, pixelHeight = 600;

		void OnEnable () {
			main = this;
		}

		/// <summary>The ray through a pixel, counted from the screen's bottom-left.</summary>
		public Ray ScreenPointToRay (Vector3 position) {
			float unit = 2f * orthographicSize / pixelHeight;
			var local = new Vector3((position.x - pixelWidth * 0.5f) * unit, (position.y - pixelHeight * 0.5f) * unit, 0f);
			return new Ray(transform.TransformPoint(local), transform.TransformDirection(new Vector3(0f, 0f, 1f)));
		}
	}
}
