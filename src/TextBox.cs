using System;
using System.Text;
using UnityEngine;

namespace DrateVik.TextBox {

	/// <summary>
	/// A box that lays out styled text and hands each character to the child renderer of its font.
	/// In the text, &lt;name&gt; opens a style, &lt;#key&gt; a meta tag, and &lt;/&gt; closes the
	/// innermost open tag. Once its buffers have grown, setting and rendering text allocates nothing.
	/// </summary>
	public class TextBox : MonoBehaviour {

		/// <summary>
		/// The width that lines wrap at.
		/// </summary>
		public float width = 10f;

		/// <summary>
		/// The height below which lines are not drawn.
		/// </summary>
		public float maxHeight = 10f;

		/// <summary>
		/// The font of text outside any style.
		/// </summary>
		public BitmapFont font;

		/// <summary>
		/// The colour of text outside any style.
		/// </summary>
		public Color32 color = new Color32(255, 255, 255, 255);

		/// <summary>
		/// The scale of text outside any style.
		/// </summary>
		public float scale = 1f;

		/// <summary>
		/// The styles that tags name.
		/// </summary>
		public TextBoxStyle[] styles = new TextBoxStyle[0];

		/// <summary>
		/// The text shown when the box wakes.
		/// </summary>
		public string DefaultText { get; set; } = "";

		TextRenderer[] renderers;
		char[] text;
		int textLength;

		// The visible characters, with their index in the text, the index of the '#' of their
		// innermost meta tag (or -1) and their line.
		CharMetaData[] chars;
		int[] charIndex, charMeta, charLine;
		int charCount;

		TextBoxLine[] lines;
		int[] lineStart;
		int lineCount;
		float endOffset;

		// Per open tag, the style (-1 for the box's own) and meta tag in force.
		int[] styleStack, metaStack;

		/// <summary>
		/// The box's left edge, from its centre.
		/// </summary>
		public float boundsLeft {
			get { return -width * 0.5f; }
		}

		/// <summary>
		/// The box's top edge, from its centre.
		/// </summary>
		public float boundsTop {
			get { return maxHeight * 0.5f; }
		}

		void Awake () {
			renderers = GetComponentsInChildren<TextRenderer>(true);
			foreach (TextRenderer renderer in renderers) {
				renderer.textBox = this;
			}
			SetText(DefaultText);
			RenderText();
		}

		/// <summary>
		/// Sets the text that RenderText draws.
		/// </summary>
		public void SetText (string value) {
			Reserve(ref text, value.Length);
			value.CopyTo(0, text, 0, value.Length);
			textLength = value.Length;
		}

		/// <summary>
		/// Sets the text that RenderText draws.
		/// </summary>
		public void SetText (StringBuilder value) {
			Reserve(ref text, value.Length);
			value.CopyTo(0, text, 0, value.Length);
			textLength = value.Length;
		}

		/// <summary>
		/// Lays the text out and hands each character to the renderer of its font.
		/// </summary>
		public void RenderText () {
			Parse();
			Layout();
			foreach (TextRenderer renderer in renderers) {
				renderer.renderedCharCount = 0;
			}
			for (int i = 0; i < charCount; i++) {
				TextRenderer renderer = RendererOf(i);
				if (renderer != null) {
					renderer.renderedCharCount++;
				}
			}
			foreach (TextRenderer renderer in renderers) {
				renderer.Prepare();
			}
			var offset = new Vector2(boundsLeft, boundsTop);
			for (int i = 0; i < charCount; i++) {
				RendererOf(i)?.Add(chars[i], offset);
			}
			foreach (TextRenderer renderer in renderers) {
				renderer.Apply();
			}
		}

		/// <summary>
		/// The line's top and bottom, the index clamped to the lines.
		/// </summary>
		public TextBoxLine GetLineInfo (int lineIndex) {
			return lines[Math.Clamp(lineIndex, 0, lineCount - 1)];
		}

		/// <summary>
		/// The cursor before the character at an index of the styled text.
		/// </summary>
		public TextBoxCursorInfo GetCursorInfoForCharIndex (int index) {
			index = Math.Clamp(index, 0, textLength);
			int unstyledIndex = 0;
			while (unstyledIndex < charCount && charIndex[unstyledIndex] < index) {
				unstyledIndex++;
			}
			return CursorAt(unstyledIndex, index);
		}

		/// <summary>
		/// The cursor before the character at an index of the text with its tags left out.
		/// </summary>
		public TextBoxCursorInfo GetCursorInfoForUnstyledCharIndex (int unstyledIndex) {
			unstyledIndex = Math.Clamp(unstyledIndex, 0, charCount);
			return CursorAt(unstyledIndex, unstyledIndex < charCount ? charIndex[unstyledIndex] : textLength);
		}

		/// <summary>
		/// The cursor on the line nearest to a box space x.
		/// </summary>
		public TextBoxCursorInfo GetCursorInfoForLine (int lineIndex, float horizontalOffset) {
			lineIndex = Math.Clamp(lineIndex, 0, lineCount - 1);
			int best = lineStart[lineIndex];
			int last = lineIndex + 1 < lineCount ? lineStart[lineIndex + 1] - 1 : charCount;
			for (int i = best + 1; i <= last; i++) {
				if (Math.Abs(OffsetOf(i) - horizontalOffset) < Math.Abs(OffsetOf(best) - horizontalOffset)) {
					best = i;
				}
			}
			return GetCursorInfoForUnstyledCharIndex(best);
		}

		/// <summary>
		/// The cursor nearest to a world point.
		/// </summary>
		public TextBoxCursorInfo GetCursorInfoForPoint (Vector3 point) {
			Vector3 local = transform.InverseTransformPoint(point);
			return GetCursorInfoForLine(LineAt(local.y - boundsTop), local.x - boundsLeft);
		}

		/// <summary>
		/// The innermost meta tag ("#key") of the character at a world point, or "".
		/// </summary>
		public string GetInnermostMetaTag (Vector3 point) {
			Vector3 local = transform.InverseTransformPoint(point);
			float x = local.x - boundsLeft, y = local.y - boundsTop;
			int line = LineAt(y);
			if (y <= 0f && y >= lines[line].bottom) {
				for (int i = lineStart[line]; i < charCount && charLine[i] == line; i++) {
					float left = chars[i].positionInBox.x;
					if (charMeta[i] >= 0 && x >= left && x < left + Advance(i)) {
						return new string(text, charMeta[i], Array.IndexOf(text, '>', charMeta[i]) - charMeta[i]);
					}
				}
			}
			return "";
		}

		// Splits the text into its visible characters and the tags that style them.
		void Parse () {
			Reserve(ref chars, textLength);
			Reserve(ref charIndex, textLength);
			Reserve(ref charMeta, textLength);
			Reserve(ref charLine, textLength);
			Reserve(ref styleStack, textLength);
			Reserve(ref metaStack, textLength);
			charCount = 0;
			int depth = 0;
			for (int i = 0; i < textLength; i++) {
				int style = depth > 0 ? styleStack[depth - 1] : -1;
				int meta = depth > 0 ? metaStack[depth - 1] : -1;
				int end = text[i] == '<' ? Array.IndexOf(text, '>', i + 1, textLength - i - 1) : -1;
				if (end >= 0) {
					if (text[i + 1] == '/') {
						depth = Math.Max(depth - 1, 0);
					}
					else {
						styleStack[depth] = text[i + 1] == '#' ? style : FindStyle(i + 1, end - i - 1, style);
						metaStack[depth] = text[i + 1] == '#' ? i + 1 : meta;
						depth++;
					}
					i = end;
					continue;
				}
				TextBoxStyle found = style >= 0 ? styles[style] : null;
				chars[charCount].font = found != null ? found.font : font;
				chars[charCount].color = found != null ? found.color : color;
				chars[charCount].scale = found != null ? found.scale : scale;
				chars[charCount].id = text[i];
				charIndex[charCount] = i;
				charMeta[charCount] = meta;
				charCount++;
			}
		}

		// Wraps the characters into lines at the box's width, breaking inside a word only when it
		// alone is wider, and places each line below the one before.
		void Layout () {
			Reserve(ref lines, charCount + 1);
			Reserve(ref lineStart, charCount + 1);
			lineStart[0] = 0;
			lineCount = 1;
			float x = 0f;
			int wordStart = -1;
			for (int i = 0; i < charCount; i++) {
				int id = chars[i].id;
				if (id == ' ' || id == '\n') {
					wordStart = -1;
				}
				else {
					if (wordStart < 0) {
						wordStart = i;
					}
					if (x + Advance(i) > width && i > lineStart[lineCount - 1]) {
						if (wordStart == lineStart[lineCount - 1]) {
							wordStart = i;
						}
						lineStart[lineCount++] = wordStart;
						x = 0f;
						for (int j = wordStart; j < i; j++) {
							chars[j].positionInBox.x = x;
							charLine[j] = lineCount - 1;
							x += Advance(j);
						}
					}
				}
				chars[i].positionInBox.x = x;
				charLine[i] = lineCount - 1;
				x += Advance(i);
				if (id == '\n') {
					lineStart[lineCount++] = i + 1;
					x = 0f;
				}
			}
			endOffset = x;

			float top = 0f;
			for (int line = 0; line < lineCount; line++) {
				int end = line + 1 < lineCount ? lineStart[line + 1] : charCount;
				float height = end > lineStart[line] ? 0f : font.lineHeight * scale;
				for (int i = lineStart[line]; i < end; i++) {
					height = Math.Max(height, chars[i].font.lineHeight * chars[i].scale);
					chars[i].positionInBox.y = top;
				}
				lines[line].top = top;
				lines[line].bottom = top -= height;
			}
		}

		int FindStyle (int start, int length, int outer) {
			for (int s = 0; s < styles.Length; s++) {
				if (styles[s].name.AsSpan().SequenceEqual(new ReadOnlySpan<char>(text, start, length))) {
					return s;
				}
			}
			return outer;
		}

		// The renderer that draws the character, or null: spaces, line breaks, characters that the
		// font lacks and lines below maxHeight take no quad.
		TextRenderer RendererOf (int i) {
			CharMetaData meta = chars[i];
			if (meta.id == ' ' || meta.id == '\n' || meta.font[meta.id] == null ||
				lines[charLine[i]].bottom < -maxHeight) {
				return null;
			}
			foreach (TextRenderer renderer in renderers) {
				if (renderer.font == meta.font) {
					return renderer;
				}
			}
			return null;
		}

		float Advance (int i) {
			BitmapFontChar ch = chars[i].id == '\n' ? null : chars[i].font[chars[i].id];
			return ch != null ? ch.xAdvance * chars[i].scale : 0f;
		}

		float OffsetOf (int unstyledIndex) {
			return unstyledIndex < charCount ? chars[unstyledIndex].positionInBox.x : endOffset;
		}

		int LineAt (float y) {
			int line = 0;
			while (line < lineCount - 1 && y < lines[line].bottom) {
				line++;
			}
			return line;
		}

		TextBoxCursorInfo CursorAt (int unstyledIndex, int index) {
			TextBoxCursorInfo info;
			info.index = index;
			info.unstyledIndex = unstyledIndex;
			info.lineIndex = unstyledIndex < charCount ? charLine[unstyledIndex] : lineCount - 1;
			info.horizontalOffset = OffsetOf(unstyledIndex);
			return info;
		}

		static void Reserve<T> (ref T[] array, int count) {
			if (array == null || array.Length < count) {
				Array.Resize(ref array, count * 2 + 8);
			}
		}
	}
}
