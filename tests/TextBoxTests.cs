/*
 * Builds a fresh text box per test and checks its glyph mesh, screen text, wrapping, tag styling,
 * cursor and meta-tag queries, re-render allocation and the bending renderers. With default sizes
 * each character is a 1-wide, 2-high quad of four vertices, so quad n starts at vertex 4n.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;
using DrateVik.Example;
using DrateVik.TextBox;
using static DrateVik.Tests.TestScene;

namespace DrateVik.Tests {

	public class TextBoxTests {

		[Fact]
		public void DefaultTextIsDrawnAsQuadsFromTheBoxTopLeft () {
			Mesh mesh = MeshOf(Box<TextMeshRenderer>("ab\ncd"));
			Assert.Equal("[Box Text]\nab\ncd\n", Program.Screen());
			// 'c' is the third quad, vertices 8 to 11; its corners at (-5, 3) and (-4, 1) put line
			// two from y 3 to 1, so both lines span x -5..-3 and y 5..1, centered at (-4, 3).
			Assert.Equal('c', Scenes.CharAt(mesh.uv[8]));
			Assert.Equal(new Vector3(-5f, 3f, 0f), mesh.vertices[8]);
			Assert.Equal(new Vector3(-4f, 1f, 0f), mesh.vertices[10]);
			Assert.Equal(new Vector3(-4f, 3f, 0f), mesh.bounds.center);
		}

		[Fact]
		public void TagsStyleNestAndCloseTheInnermost () {
			TextBox.TextBox box = Box<TextMeshRenderer>("");
			box.styles = new[] { new TextBoxStyle { name = "r", font = Scenes.font, color = new Color32(255, 0, 0, 255), scale = 2f } };
			Render(box, "a<r>b<x>c</>d</>e<f");
			Mesh mesh = MeshOf(box);
			Assert.Equal("[Box Text]\nabcde<f\n", Program.Screen());
			// Green is 0 for b, c and d: unknown tag x still pushes a level, so the first </>
			// closes it and r lasts until the second; the unclosed <f stays literal.
			Assert.Equal(new byte[] { 255, 0, 0, 0, 255, 255 }, Enumerable.Range(0, 6).Select((q) => mesh.colors32[q * 4].g));
			Assert.Equal(new Vector3(-2f, 1f, 0f), mesh.vertices[6]);
		}

		[Fact]
		public void WordsWrapAtTheWidthAndLinesBelowMaxHeightAreCut () {
			Box<TextMeshRenderer>("ab cd efghijkl\nx", 5f, 6f);
			// Three 2-high lines fit the height of 6; the long word splits at 5 characters, and x
			// would need a fourth line.
			Assert.Equal("[Box Text]\nab cd\nefghi\njkl\n", Program.Screen());
		}

		[Fact]
		public void MeshGrowsInChunksCollapsesUnusedQuadsAndHidesWhenEmpty () {
			TextBox.TextBox box = Box<TextMeshRenderer>("");
			TextMeshRenderer renderer = box.GetComponentsInChildren<TextMeshRenderer>(true)[0];
			Assert.False(renderer.gameObject.activeSelf);
			renderer.chunkSize = 4;
			Render(box, "abcde");
			Assert.True(renderer.gameObject.activeSelf);
			// Five characters round up to two chunks of 4 quads, 32 vertices.
			Assert.Equal(32, MeshOf(box).vertices.Length);
			Render(box, "ab");
			// Shorter text keeps the mesh size but zeroes quads 2 to 4.
			Assert.All(MeshOf(box).vertices[8..20], (v) => Assert.Equal(Vector3.zero, v));
			Render(box, "abcdefghijk");
			Assert.Equal(80, MeshOf(box).vertices.Length);
		}

		[Theory]
		[InlineData(TextMeshRendererUV2Mode.TextBox, 0.1f, 1f, 0.2f, 0.8f)]
		[InlineData(TextMeshRendererUV2Mode.Character, 0f, 1f, 1f, 0f)]
		public void UV2PlacesEachQuadInTheBoxOrInItself (TextMeshRendererUV2Mode mode, float left, float top, float right, float bottom) {
			TextBox.TextBox box = Box<TextMeshRenderer>("");
			box.GetComponentsInChildren<TextMeshRenderer>(true)[0].uv2Mode = mode;
			Render(box, "ab");
			Assert.Equal(new Vector2(left, top), MeshOf(box).uv2[4]);
			// In TextBox mode b's corners, x -4..-3 and y 5..3, map to (0.1, 1) and (0.2, 0.8) of
			// the 10 by 10 box.
			Assert.Equal(new Vector2(right, bottom), MeshOf(box).uv2[6]);
		}

		[Fact]
		public void RerenderingAllocatesNothing () {
			TextBox.TextBox box = Box<TextMeshRenderer>("");
			var text = new StringBuilder("Frame 1234 <x>ok</>", 64);
			box.SetText(text);
			box.RenderText();
			long before = GC.GetAllocatedBytesForCurrentThread();
			// Rewrites the builder in place within its 64-char capacity; the first render has
			// already sized the buffers.
			text.Length = 6;
			text.Append("56 <x>ok</>");
			box.SetText(text);
			box.RenderText();
			Assert.Equal(before, GC.GetAllocatedBytesForCurrentThread());
		}

		[Fact]
		public void CursorQueriesClampToTheTextAndSkipTags () {
			TextBox.TextBox box = Box<TextMeshRenderer>("a<x>bc</>\nd");
			TextBoxCursorInfo start = box.GetCursorInfoForUnstyledCharIndex(-3), end = box.GetCursorInfoForUnstyledCharIndex(99);
			Assert.Equal((0, 0, 0, 0f), (start.index, start.unstyledIndex, start.lineIndex, start.horizontalOffset));
			Assert.Equal((11, 5, 1, 1f), (end.index, end.unstyledIndex, end.lineIndex, end.horizontalOffset));
			Assert.Equal(4, box.GetCursorInfoForUnstyledCharIndex(1).index);
			// Styled index 2 lies inside the <x> tag and maps to the unstyled b at 1.
			Assert.Equal(1, box.GetCursorInfoForCharIndex(2).unstyledIndex);
			Assert.Equal(3, box.GetCursorInfoForLine(0, 9f).unstyledIndex);
			Assert.Equal(4, box.GetCursorInfoForLine(5, 0.4f).unstyledIndex);
			// x -3.9 is past d's right edge at -4 on the second line, giving its end.
			Assert.Equal(5, box.GetCursorInfoForPoint(new Vector3(-3.9f, 2.5f, 0f)).unstyledIndex);
			Assert.Equal(-4f, box.GetLineInfo(1).bottom);
		}

		[Fact]
		public void MetaTagAtAPointIsTheInnermost () {
			TextBox.TextBox box = Box<TextMeshRenderer>("a<#k>b<#j>c</></>d");
			Assert.Equal("#j", box.GetInnermostMetaTag(new Vector3(-2.5f, 4f, 0f)));
			Assert.Equal("#k", box.GetInnermostMetaTag(new Vector3(-3.5f, 4f, 0f)));
			// a carries no meta tag, and y 2 is below the first line.
			Assert.Equal("", box.GetInnermostMetaTag(new Vector3(-4.5f, 4f, 0f)));
			Assert.Equal("", box.GetInnermostMetaTag(new Vector3(-2.5f, 2f, 0f)));
		}

		[Fact]
		public void CircleRendererBendsLinesRoundTheRadiusOfItsSettings () {
			TextBox.TextBox box = Box<TextMeshCircleRenderer>("ab", 2f, 2f,
				(obj) => obj.AddComponent<TextMeshCircleSettings>().radius = 5f);
			Mesh mesh = MeshOf(box);
			// b's top-left at x 0, y 1 sits at angle 0 and lands 5 minus 1 below the center; its
			// bottom-left at y -1 lands at 6.
			Assert.Equal(new Vector3(0f, -4f, 0f), mesh.vertices[4]);
			Assert.Equal(new Vector3(0f, -6f, 0f), mesh.vertices[7]);
			// a's top-left at x -1 becomes angle -1/5 rad at radius 4: 4·sin(-0.2) ≈ -0.7947.
			Assert.Equal(-0.7947f, mesh.vertices[0].x, 4);
			Assert.Equal("[Box Text]\nab\n", Program.Screen());
		}

		[Fact]
		public void CylinderRendererBendsRoundEitherAxisOfItsSettings () {
			TextMeshCylinderSettings settings = null;
			TextBox.TextBox box = Box<TextMeshCylinderRenderer>("ab", 2f, 2f, (obj) => {
				settings = obj.AddComponent<TextMeshCylinderSettings>();
				settings.radius = 2f;
				settings.revolveAxis = CylinderRevolveAxis.Vertical;
			});
			Assert.Equal(new Vector3(0f, 1f, -2f), MeshOf(box).vertices[4]);
			// b's top-right at x 1 becomes angle 0.5 rad on radius 2: z = -2·cos(0.5) ≈ -1.7552.
			Assert.Equal(-1.7552f, MeshOf(box).vertices[5].z, 4);
			settings.revolveAxis = CylinderRevolveAxis.Horizontal;
			box.RenderText();
			// With the horizontal axis y bends instead: y 1 gives 2·sin(0.5) ≈ 0.9589.
			Assert.Equal(0.9589f, MeshOf(box).vertices[4].y, 4);
			Assert.Equal("[Box Text]\nab\n", Program.Screen());
		}

		[Fact]
		public void TorusSettingsGoOnATextBox () {
			TextMeshTorusSettings torus = Root().AddComponent<TextMeshTorusSettings>();
			// Adding only the settings component leaves a TextBox on the same object.
			Assert.NotNull(torus.GetComponent<TextBox.TextBox>());
		}
	}
}
