using System.Collections.Generic;
using System.Text;
using UnityEngine;
using DrateVik.Clipping;
using DrateVik.EventSystem;

namespace DrateVik.TextBox.Examples {

	/// <summary>
	/// Example that shows how to make text editable.
	/// </summary>
	public class ExampleTextEditor : MonoBehaviour, IPointerDownHandler
	{
		/// <summary>
		/// Clipped element that represents the cursor of the text editor.
		/// </summary>
		public ClippedElement cursorElement;

		TextBox box;

		TextBoxCursorInfo cursorInfo;

		StringBuilder text;

		// Remember game object and init text.
		void Awake()
		{
			box = GetComponent<TextBox>();
			// The editor keeps its own copy of the text; edits go here and are then pushed into
			// the box.
			text = new StringBuilder(box.DefaultText);
		}

		/// <summary>
		/// Update the cursor if arrow keys got pressed. Otherwise add typed characters.
		/// </summary>
		void Update()
		{
			if (Input.GetKeyDown(KeyCode.LeftArrow))
			{
				// Left and right move by unstyled index so style tags are skipped. Up and down
				// keep the horizontal offset so the column holds across lines.
				cursorInfo = box.GetCursorInfoForUnstyledCharIndex(
					cursorInfo.unstyledIndex - 1);
				PlaceCursor();
			}
			else if (Input.GetKeyDown(KeyCode.RightArrow))
			{
				cursorInfo = box.GetCursorInfoForUnstyledCharIndex(
					cursorInfo.unstyledIndex + 1);
				PlaceCursor();
			}
			else if (Input.GetKeyDown(KeyCode.UpArrow))
			{
				cursorInfo = box.GetCursorInfoForLine(
					cursorInfo.lineIndex - 1, cursorInfo.horizontalOffset);
				PlaceCursor();
			}
			else if (Input.GetKeyDown(KeyCode.DownArrow))
			{
				cursorInfo = box.GetCursorInfoForLine(
					cursorInfo.lineIndex + 1, cursorInfo.horizontalOffset);
				PlaceCursor();
			}
			else if (Input.GetKeyDown(KeyCode.Backspace)) {
				if (cursorInfo.index > 0)
				{
					// Removal uses the styled index, which must line up with the builder's
					// contents.
					text.Remove(cursorInfo.index - 1, 1);
					box.SetText(text);
					box.RenderText();
					// The cursor is taken again from the re-rendered layout because line breaks
					// may have moved.
					cursorInfo = box.GetCursorInfoForCharIndex(cursorInfo.index - 1);
					PlaceCursor();
				}
			}
			else if (Input.GetKeyDown(KeyCode.Delete)) {
				if (cursorInfo.index < text.Length)
				{
					text.Remove(cursorInfo.index, 1);
					box.SetText(text);
					box.RenderText();
					cursorInfo = box.GetCursorInfoForCharIndex(cursorInfo.index);
					PlaceCursor();
				}
			}
			else if (Input.anyKeyDown)
			{
				string s = Input.inputString;
				if (s.Length > 0)
				{
					text.Insert(cursorInfo.index, s);
					box.SetText(text);
					box.RenderText();
					// Advance by the inserted length, e.g. a two-character paste moves the cursor
					// two places.
					cursorInfo = box.GetCursorInfoForCharIndex(cursorInfo.index + s.Length);
					PlaceCursor();
				}
			}
		}

		/// <summary>
		/// Called when the mouse is pressed while hovering over the text box. Moves the cursor.
		/// </summary>
		/// <param name="eventData">Event data.</param>
		public void OnPointerDown(PointerEventData eventData)
		{
			cursorInfo = box.GetCursorInfoForPoint(eventData.point);
			PlaceCursor();
		}

		void PlaceCursor()
		{
			// The cursor stays hidden until the first placement.
			cursorElement.gameObject.SetActive(true);
			TextBoxLine line = box.GetLineInfo(cursorInfo.lineIndex);
			float halfHeight = (line.top - line.bottom) * 0.5f;
			var bounds = cursorElement.ContentBounds;
			bounds.center.x = box.boundsLeft + cursorInfo.horizontalOffset;
			// Centres the cursor vertically on its line. boundsTop is offset by line.bottom, then
			// by half the line height.
			bounds.center.y = box.boundsTop + line.bottom + halfHeight;
			bounds.extents.y = halfHeight;
			cursorElement.ContentBounds = bounds;
		}
	}
}
