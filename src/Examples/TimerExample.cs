using System.Text;
using UnityEngine;
using DrateVik.Utilities;

namespace DrateVik.TextBox.Examples {

	/// <summary>
	/// Example that simply shows the elapsed time.
	/// </summary>
	public sealed class TimerExample : MonoBehaviour
	{
		/// <summary>
		/// Text box meant for displaying the time.
		/// </summary>
		public TextBox timerBox;

		StringBuilder timeText;
		int textPrefixLength;

		/// <summary>
		/// Remember the default part of the text and its length.
		/// </summary>
		void Start()
		{
			// This allocates memory, but only once at the start.
			timeText = new StringBuilder(timerBox.DefaultText);
			// The default text stays as a fixed prefix; only what follows it is rewritten each
			// frame.
			textPrefixLength = timeText.Length;
		}

		/// <summary>
		/// Update the text with the new elapsed time and redraw it.
		/// </summary>
		void Update()
		{
			timeText.Length = textPrefixLength;
			// Milliseconds are shown, e.g. 12.5 s becomes 12500 with two decimals.
			timeText.AppendFloatGrouped(Time.time * 1000f, 2);
			timerBox.SetText(timeText);
			timerBox.RenderText();
		}
	}
}
