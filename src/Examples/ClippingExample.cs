/*
 * Each frame, it rewrites a frame-rate and uptime message into a reused StringBuilder and redraws
 * it in a TextBox, while moving this object between random poses. InitializeNewTransition picks
 * the next pose, a start delay and a speed. Update advances the shared transitionProgress and
 * starts a new transition once it passes 1.
 */
using System.Text;
using UnityEngine;
using DrateVik.Utilities;

namespace DrateVik.TextBox.Examples {

	/// <summary>
	/// Example that shows clipping text on curved surfaces.
	/// </summary>
	public class ClippingExample : MonoBehaviour
	{
		/// <summary>
		/// Frame rate text box.
		/// </summary>
		public TextBox frameRateBox;

		FrameRateCounter frameRateCounter;
		StringBuilder frameRateBuilder;

		Vector3 fromPosition, toPosition;
		Quaternion fromRotation, toRotation;

		public float transitionProgress, transitionSpeed;

		// Remember good frame rate.
		void OnEnable()
		{
			if (
				Application.platform != RuntimePlatform.OSXWebPlayer &&
				Application.platform != RuntimePlatform.WindowsWebPlayer
			)
			{
				Application.targetFrameRate = 1000; // Max frame rate allowed.
			}
			// These null checks keep a second enable from adding another counter or buffer.
			if (frameRateCounter == null)
			{
				frameRateCounter = gameObject.AddComponent<FrameRateCounter>();
			}
			if (frameRateBuilder == null)
			{
				frameRateBuilder = new StringBuilder();
			}
			// InitializeNewTransition copies these into the start pose, so the first move begins
			// where the object was placed.
			toPosition = transform.localPosition;
			toRotation = transform.localRotation;
			InitializeNewTransition();
		}

		/// <summary>
		/// Update frame rate text and transform.
		/// </summary>
		void Update()
		{
			// Truncating the length keeps the buffer's storage for reuse instead of building a new
			// string.
			frameRateBuilder.Length = 0;
			frameRateBuilder.Append("Your average frame rate is <!>");
			frameRateBuilder.AppendFloat(frameRateCounter.averageFPS, 2);
			frameRateBuilder.Append("</>. This scene has been running for <!>");
			frameRateBuilder.AppendFloat(Time.time, 2);
			frameRateBuilder.Append(
				"</> seconds.\n" +
				"Even though this text is dynamic, no memory is being allocated, " +
				"so the garbage collector does not need to run.");
			frameRateBox.SetText(frameRateBuilder);
			frameRateBox.RenderText();

			transitionProgress += Time.deltaTime * transitionSpeed;
			if (transitionProgress > 0f)
			{
				transform.localPosition =
					Vector3.Slerp(fromPosition, toPosition, transitionProgress);
				transform.localRotation =
					Quaternion.Slerp(fromRotation, toRotation, transitionProgress);
				if (transitionProgress > 1f)
				{
					InitializeNewTransition();
				}
			}
		}

		void InitializeNewTransition()
		{
			fromPosition = toPosition;
			fromRotation = toRotation;

			toPosition.x = Random.Range(-2f, 2f);
			toPosition.y = Random.Range(-2f, 2f);
			toPosition.z = Random.Range(0f, 4f);
			toRotation = Quaternion.Euler(
				Random.Range(-25f, 25f),
				Random.Range(-25f, 25f),
				Random.Range(-25f, 25f)
			);

			// A negative start holds the pose still. With -3 and a speed of 0.5, motion starts
			// after 6 seconds and ends after 8.
			transitionProgress = Random.Range(-5f, -2f);
			transitionSpeed = Random.Range(0.5f, 1f);
		}
	}
}
