/*
 * Checks the number-formatting extensions on StringBuilder, including that they do not allocate,
 * and how FrameRateCounter averages over recent frames.
 */
using System;
using System.Text;
using UnityEngine;
using Xunit;
using DrateVik.Utilities;
using static DrateVik.Tests.TestScene;

namespace DrateVik.Tests {

	public class UtilityTests {

		[Fact]
		public void NumbersAreRoundedSignedAndGroupedWithoutAllocating () {
			var text = new StringBuilder(64);
			text.AppendFloat(9.999f, 2).Append(' ').AppendFloat(-2.25f, 1).Append(' ').AppendFloat(-0.001f, 2).Append(' ')
				.AppendFloatGrouped(12500f, 2).Append(' ').AppendFloatGrouped(1234567f, 0);
			// 9.999 carries to 10.00, -2.25 rounds away from zero to -2.3, and -0.001 rounds to
			// 0.00 with no sign.
			Assert.Equal("10.00 -2.3 0.00 12,500.00 1,234,567", text.ToString());
			long before = GC.GetAllocatedBytesForCurrentThread();
			text.AppendFloatGrouped(-98765.43f, 3);
			Assert.Equal(before, GC.GetAllocatedBytesForCurrentThread());
		}

		[Fact]
		public void FrameRateIsAveragedOverTheRecentFrames () {
			GameObject root = Root();
			FrameRateCounter counter = root.AddComponent<FrameRateCounter>();
			root.SetActive(true);
			Engine.RunFrame(0.05f);
			Engine.RunFrame(0.1f);
			// Two frames of 0.05 and 0.1 s give 2 / 0.15 ≈ 13.333 fps.
			Assert.Equal(2f / 0.15f, counter.averageFPS, 3);
			for (int i = 0; i < 30; i++) {
				Engine.RunFrame(0.1f);
			}
			// After 30 more 0.1 s frames the first two have left the window, so it holds at most
			// 31 frames.
			Assert.Equal(10f, counter.averageFPS, 3);
		}
	}
}
