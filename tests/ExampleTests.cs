/*
 * Drives the example scenes through Program's text commands and checks the screen text, cursor
 * reports and component state each one returns. Commands run in order against one loaded scene, so
 * each step relies on what the one before left behind: the pointer position before a click, and
 * the editor cursor before typing or keys.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;
using DrateVik.Clipping;
using DrateVik.Example;
using DrateVik.TextBox.Examples;

namespace DrateVik.Tests {

	public class ExampleTests {

		[Fact]
		public void HoveringALinkChangesTheCursorAndClickingOpensItsPageFromTheTop () {
			GameObject root = Scenes.Load("clickable");
			Program.Run("frames 1");
			ClipBox clipBox = root.transform.GetComponentsInChildren<ClipBox>(true)[0];
			Program.Run("mouse 300 390");
			Assert.EndsWith("cursor: hover\n", Program.Run("frames 2"));
			// Scrolling to the bottom first is what lets the last assertion show that the click
			// resets the offset to the top.
			clipBox.ViewportOffsetFactor = new Vector2(0f, 1f);
			string screen = Program.Run("click");
			Assert.Contains("I might have liked the moon once, but no more. Its bleak\n", screen);
			Assert.EndsWith("cursor: normal\n", screen);
			Assert.Equal(Vector2.zero, clipBox.ViewportOffsetFactor);
		}

		[Fact]
		public void FrameRateTextIsRebuiltAndTheObjectMoves () {
			GameObject root = Scenes.Load("clipping");
			ClippingExample example = root.transform.GetComponentsInChildren<ClippingExample>(true)[0];
			Assert.Contains("Your average frame rate is 30.00. This scene has\nbeen running for 1.00 seconds.", Program.Run("frames 30"));
			// Update is non-public, so it is called by reflection, bracketing one rebuild of the
			// frame-rate text with the allocation counter.
			MethodInfo update = typeof(ClippingExample).GetMethod("Update", BindingFlags.Instance | BindingFlags.NonPublic);
			long before = GC.GetAllocatedBytesForCurrentThread();
			update.Invoke(example, null);
			Assert.Equal(before, GC.GetAllocatedBytesForCurrentThread());
			Program.Run("frames 360");
			Assert.NotEqual(Vector3.zero, example.transform.localPosition);
		}

		[Fact]
		public void TypingDeletingAndArrowsEditTheTextAndMoveTheCursor () {
			Program.Start("editor");
			Program.Run("mouse 260 390");
			Assert.EndsWith("editor cursor: at -14 9, 2 high\n", Program.Run("click"));
			// The X lands between the t and the o of "to", where the click put the cursor.
			Assert.Contains("Type tXo edit", Program.Run("type X"));
			Assert.Contains("Type to edit", Program.Run("key Backspace"));
			Assert.Contains("Type t edit", Program.Run("key Delete"));
			// Delete removed the o after the cursor, so RightArrow steps over the space; DownArrow
			// then drops one 2-high line, y 9 to 7.
			Program.Run("key RightArrow");
			Assert.EndsWith("editor cursor: at -13 7, 2 high\n", Program.Run("key DownArrow"));
		}

		[Fact]
		public void TimerShowsTheElapsedMillisecondsGrouped () {
			Program.Start("timer");
			Assert.Equal("[Timer Text]\nMilliseconds since the start: 1,333.33\n", Program.Run("frames 39"));
		}
	}
}
