/*
 * Builds a 10 by 4 clip box holding a text box and a clipped element, then checks over several
 * frames that it places its content, gives both of them the same clip rectangle and moves its
 * viewport offset as the pointer moves.
 */
using UnityEngine;
using Xunit;
using DrateVik.Clipping;
using DrateVik.Example;
using DrateVik.TextBox;
using static DrateVik.Tests.TestScene;

namespace DrateVik.Tests {

	public class ClippingTests {

		[Fact]
		public void ClipBoxClipsPlacesAndPansItsContent () {
			GameObject root = Root();
			ClipBox clipBox = Scenes.ClipBox(root.transform, 10f, 4f);
			TextBox.TextBox box = Scenes.Box<TextMeshRenderer>("Box", clipBox.content, Vector3.zero, 10f, 10f, "ab\ncd\nef");
			ClippedElement element = Scenes.Make("Element", clipBox.content).AddComponent<ClippedElement>();
			element.ContentBounds = new Bounds2D { center = new Vector2(3f, 0f), extents = new Vector2(1f, 1f) };
			root.SetActive(true);
			Assert.Equal(new Bounds(new Vector3(3f, 0f, 0f), new Vector3(2f, 2f, 0f)), MeshOf(element).bounds);

			// (400, 300) is the centre of the stub camera's 800 by 600 screen.
			Input.mousePosition = new Vector3(400f, 300f, 0f);
			Engine.RunFrame(1f);
			Assert.Equal(new Vector3(0f, -3f, 0f), clipBox.content.localPosition);
			Assert.Equal(new Vector4(-5f, 1f, 5f, 5f), ClipOf(box));
			Assert.Equal(new Vector4(-5f, 1f, 5f, 5f), ClipOf(element));

			Input.mousePosition = new Vector3(352f, 285f, 0f);
			Engine.RunFrame(1f);
			Assert.Equal(new Vector2(0f, 0.5f), clipBox.ViewportOffsetFactor);
			Assert.Equal(new Vector4(-5f, 0f, 5f, 4f), ClipOf(box));
			// A frame of 2 seconds takes the offset factor on from 0.5 to 1.
			Engine.RunFrame(2f);
			Assert.Equal(new Vector2(0f, 1f), clipBox.ViewportOffsetFactor);
		}
	}
}
