using System;
using System.Collections.Generic;
using UnityEngine;
using DrateVik.Clipping;
using DrateVik.EventSystem;
using DrateVik.TextBox;
using DrateVik.TextBox.Examples;

namespace DrateVik.Example {

	/// <summary>
	/// Builds each example scene as its scene file holds it: the objects are made under the scene's
	/// inactive root, set, then activated together.
	/// </summary>
	public static class Scenes {

		const int columns = 16, rows = 6;

		/// <summary>
		/// A monospace font of printable ASCII on a 16 by 6 grid of a texture that nothing draws: cells 1 wide
		/// and 2 high.
		/// </summary>
		public static readonly BitmapFont font = Font();

		/// <summary>
		/// The text renderers of the loaded scene.
		/// </summary>
		public static readonly List<TextMeshRenderer> renderers = new List<TextMeshRenderer>();

		/// <summary>
		/// The editor scene's cursor.
		/// </summary>
		public static ClippedElement editorCursor;

		/// <summary>
		/// Replaces the scene with clickable, clipping, editor or timer, seen by an 800 by 600
		/// pixel camera, 10 pixels to a unit, with the origin in the middle.
		/// </summary>
		public static GameObject Load (string name) {
			Engine.UnloadScene();
			renderers.Clear();
			editorCursor = null;
			Time.time = 0f;
			var root = new GameObject(name);
			root.SetActive(false);
			Camera camera = Make("Camera", root.transform).AddComponent<Camera>();
			camera.orthographicSize = 30f;
			camera.transform.localPosition = new Vector3(0f, 0f, -10f);
			Make("Pointer", root.transform).AddComponent<PointerEventSender>();
			if (name == "clickable") {
				ClipBox clipBox = ClipBox(root.transform, 60f, 20f);
				TextBox.TextBox box = Box<TextMeshRenderer>("Story", clipBox.content, Vector3.zero, 60f, 80f, "");
				box.styles = new[] {
					Style("?", 120, 170, 255), Style("!", 255, 210, 80), Style("m", 200, 200, 200), Style("d", 255, 90, 90)
				};
				box.gameObject.AddComponent<BoxCollider>().size = new Vector3(60f, 80f, 1f);
				ClickableExample example = box.gameObject.AddComponent<ClickableExample>();
				example.clipBox = clipBox;
				example.cursorNormal = new Texture2D { name = "normal" };
				example.cursorHover = new Texture2D { name = "hover" };
			}
			else if (name == "clipping") {
				ClipBox clipBox = ClipBox(root.transform, 50f, 30f);
				TextBox.TextBox frameRate = Box<TextMeshRenderer>("Frame Rate", clipBox.content, new Vector3(0f, 8f, 0f), 50f, 10f, "");
				Box<TextMeshCircleRenderer>("Circle", clipBox.content, new Vector3(-12f, -10f, 0f), 30f, 4f, "Round and round the text goes")
					.gameObject.AddComponent<TextMeshCircleSettings>().radius = 8f;
				var cylinder = Box<TextMeshCylinderRenderer>("Cylinder", clipBox.content, new Vector3(14f, -10f, 0f), 20f, 10f,
					"Text on a cylinder, clipped where it leaves the view").gameObject.AddComponent<TextMeshCylinderSettings>();
				cylinder.radius = 6f;
				cylinder.revolveAxis = CylinderRevolveAxis.Vertical;
				clipBox.gameObject.AddComponent<ClippingExample>().frameRateBox = frameRate;
			}
			else if (name == "editor") {
				TextBox.TextBox box = Box<TextMeshRenderer>("Editor", root.transform, Vector3.zero, 40f, 20f,
					"Type to edit this text.\nArrows move the cursor;\nbackspace and delete remove.");
				box.gameObject.AddComponent<BoxCollider>().size = new Vector3(40f, 20f, 1f);
				ExampleTextEditor editor = box.gameObject.AddComponent<ExampleTextEditor>();
				GameObject cursor = Make("Cursor", box.transform);
				cursor.SetActive(false);
				editorCursor = editor.cursorElement = cursor.AddComponent<ClippedElement>();
				editorCursor.ContentBounds = new Bounds2D { extents = new Vector2(0.1f, 1f) };
			}
			else if (name == "timer") {
				TextBox.TextBox box = Box<TextMeshRenderer>("Timer", root.transform, Vector3.zero, 60f, 4f, "Milliseconds since the start: ");
				box.gameObject.AddComponent<TimerExample>().timerBox = box;
			}
			else {
				throw new ArgumentException("no scene " + name + "; the scenes are clickable, clipping, editor and timer");
			}
			root.SetActive(true);
			return root;
		}

		/// <summary>
		/// A text box drawn by a renderer of type T on a child object.
		/// </summary>
		public static TextBox.TextBox Box<T> (string name, Transform parent, Vector3 position, float width, float maxHeight, string text)
			where T : TextMeshRenderer {
			GameObject obj = Make(name, parent);
			obj.transform.localPosition = position;
			TextBox.TextBox box = obj.AddComponent<TextBox.TextBox>();
			box.font = font;
			box.width = width;
			box.maxHeight = maxHeight;
			box.DefaultText = text;
			T renderer = Make(name + " Text", obj.transform).AddComponent<T>();
			renderer.font = font;
			renderers.Add(renderer);
			return box;
		}

		/// <summary>
		/// The character whose cell has this top-left UV.
		/// </summary>
		public static char CharAt (Vector2 uv) {
			return (char)(32 + (int)Math.Round(uv.x * columns) + columns * (int)Math.Round((1f - uv.y) * rows));
		}

		/// <summary>
		/// A clip box with a viewport of the given size and an object for its content.
		/// </summary>
		public static ClipBox ClipBox (Transform parent, float width, float height) {
			ClipBox clipBox = Make("Clip Box", parent).AddComponent<ClipBox>();
			clipBox.viewportSize = new Vector2(width, height);
			clipBox.content = Make("Content", clipBox.transform).transform;
			return clipBox;
		}

		/// <summary>
		/// A new object under parent.
		/// </summary>
		public static GameObject Make (string name, Transform parent) {
			var obj = new GameObject(name);
			obj.transform.parent = parent;
			return obj;
		}

		static TextBoxStyle Style (string name, byte r, byte g, byte b) {
			return new TextBoxStyle { name = name, font = font, color = new Color32(r, g, b, 255) };
		}

		static BitmapFont Font () {
			var font = new BitmapFont { name = "Mono", lineHeight = 2f, chars = new BitmapFontChar[95] };
			for (int i = 0; i < font.chars.Length; i++) {
				float u = i % columns / (float)columns, v = 1f - i / columns / (float)rows;
				font.chars[i] = new BitmapFontChar {
					id = 32 + i, uMin = u, uMax = u + 1f / columns, vMin = v - 1f / rows, vMax = v,
					width = 1f, height = 2f, xAdvance = 1f
				};
			}
			return font;
		}
	}
}
