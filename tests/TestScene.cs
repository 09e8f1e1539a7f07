/*
 * Shared scene helpers: Root resets the engine and the example's static scene state, then builds
 * an inactive root holding an orthographic camera; Box puts a text box of a chosen renderer type
 * under it; the rest read back meshes and clip bounds or re-render.
 */
using System;
using UnityEngine;
using Xunit;
using DrateVik.Example;
using DrateVik.TextBox;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DrateVik.Tests {

	// Builds test scenes with the example's scene code: one engine, so tests run one at a time.
	static class TestScene {

		public static GameObject Root () {
			Engine.UnloadScene();
			Scenes.renderers.Clear();
			Scenes.editorCursor = null;
			Cursor.texture = null;
			GameObject root = Scenes.Make("Root", null);
			// Left inactive so callers can add components before anything on it starts; Box
			// activates it only after setup has run.
			root.SetActive(false);
			Scenes.Make("Camera", root.transform).AddComponent<Camera>().orthographicSize = 30f;
			return root;
		}

		public static TextBox.TextBox Box<T> (string text, float width = 10f, float maxHeight = 10f, Action<GameObject> setup = null)
			where T : TextMeshRenderer {
			GameObject root = Root();
			TextBox.TextBox box = Scenes.Box<T>("Box", root.transform, Vector3.zero, width, maxHeight, text);
			setup?.Invoke(box.gameObject);
			root.SetActive(true);
			return box;
		}

		public static Mesh MeshOf (Component part) {
			// Includes inactive children, since a box with empty text deactivates its renderer
			// object.
			return part.GetComponentsInChildren<MeshFilter>(true)[0].mesh;
		}

		public static void Render (TextBox.TextBox box, string text) {
			box.SetText(text);
			box.RenderText();
		}

		public static Vector4 ClipOf (Component part) {
			var properties = new MaterialPropertyBlock();
			part.GetComponentsInChildren<MeshRenderer>(true)[0].GetPropertyBlock(properties);
			return properties.GetVector(Shader.PropertyToID("_ClipBounds"));
		}
	}
}
