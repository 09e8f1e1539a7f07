using UnityEngine;

namespace DrateVik.Utilities {

	/// <summary>
	/// Measures the frame rate, averaged over the recent frames.
	/// </summary>
	public class FrameRateCounter : MonoBehaviour {

		/// <summary>
		/// How many recent frames the average covers.
		/// </summary>
		public int frameCount = 30;

		/// <summary>
		/// Frames per second over the recent frames.
		/// </summary>
		public float averageFPS;

		float[] frameTimes;
		int next, counted;

		void Update () {
			if (frameTimes == null) {
				frameTimes = new float[frameCount];
			}
			frameTimes[next] = Time.deltaTime;
			next = (next + 1) % frameTimes.Length;
			if (counted < frameTimes.Length) {
				counted++;
			}
			float total = 0f;
			for (int i = 0; i < counted; i++) {
				total += frameTimes[i];
			}
			averageFPS = total > 0f ? counted / total : 0f;
		}
	}
}
