using System;
using System.Text;
using UnityEngine;
using DrateVik.TextBox;
using N = System.Numerics;

namespace DrateVik.Example {

	/// <summary>
	/// Does the engine's part for one example scene: loads it, runs frames, delivers the input typed
	/// on standard input and prints what the screen holds after each command.
	/// </summary>
	public static class Program {

		const float frameTime = 1f / 30f;

		/// <summary>
		/// Loads the scene named by the argument and runs the commands read from standard input.
		/// </summary>
		public static int Main (string[] args) {
			try {
				Console.Write(Start(args.Length > 0 ? args[0] : ""));
			}
			catch (ArgumentException e) {
				Console.Error.WriteLine(e.Message);
				return 1;
			}
			string line;
			while ((line = Console.ReadLine()) != null) {
				try {
					Console.Write(Run(line));
				}
				catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
					Console.WriteLine("commands: frames N, mouse X Y, click, key NAME, type TEXT");
				}
			}
			return 0;
		}

		/// <summary>
		/// Loads a scene and returns the screen of its first frame.
		/// </summary>
		public static string Start (string scene) {
			Scenes.Load(scene);
			Engine.RunFrame(frameTime);
			return Screen();
		}

		/// <summary>
		/// Runs a command and returns the screen after it: frames N runs N frames; mouse X Y puts
		/// the pointer at a pixel; click, key NAME and type TEXT run one frame with that input.
		/// </summary>
		public static string Run (string command) {
			string[] words = command.Split(' ', 2);
			if (words[0] == "frames") {
				for (int i = int.Parse(words[1]); i > 0; i--) {
					Engine.RunFrame(frameTime);
				}
			}
			else if (words[0] == "mouse") {
				string[] position = words[1].Split(' ');
				Input.mousePosition = new Vector3(float.Parse(position[0]), float.Parse(position[1]), 0f);
			}
			else {
				if (words[0] == "click") {
					Input.keysDown.Add(KeyCode.Mouse0);
				}
				else if (words[0] == "key") {
					Input.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
				}
				else if (words[0] == "type") {
					Input.inputString = words[1];
				}
				else {
					throw new FormatException();
				}
				Engine.RunFrame(frameTime);
			}
			return Screen();
		}

		/// <summary>
		/// For each shown text renderer, its name, clip bounds and characters read back from the
		/// mesh; then the cursor texture and the editor's cursor.
		/// </summary>
		public static string Screen () {
			var screen = new StringBuilder();
			var properties = new MaterialPropertyBlock();
			foreach (TextMeshRenderer renderer in Scenes.renderers) {
				if (!renderer.gameObject.activeInHierarchy) {
					continue;
				}
				renderer.GetComponent<MeshRenderer>().GetPropertyBlock(properties);
				Vector4 clip = properties.GetVector(Shader.PropertyToID("_ClipBounds"));
				screen.Append("[" + renderer.gameObject.name + "]");
				screen.AppendLine(properties.isEmpty ? "" : FormattableString.Invariant($" clip {clip.x:0.##} {clip.y:0.##} to {clip.z:0.##} {clip.w:0.##}"));
				Mesh mesh = renderer.GetComponent<MeshFilter>().mesh;
				for (int i = 0; i < renderer.renderedCharCount * 4; i += 4) {
					if (i > 0 && Math.Abs(LineOf(renderer, mesh.vertices[i]) - LineOf(renderer, mesh.vertices[i - 4])) > 0.01f) {
						screen.AppendLine();
					}
					else if (i > 0 && N.Vector3.Distance(mesh.vertices[i], mesh.vertices[i - 3]) > 0.01f) {
						screen.Append(' ');
					}
					screen.Append(Scenes.CharAt(mesh.uv[i]));
				}
				screen.AppendLine();
			}
			if (Cursor.texture != null) {
				screen.AppendLine("cursor: " + Cursor.texture.name);
			}
			if (Scenes.editorCursor != null && Scenes.editorCursor.gameObject.activeSelf) {
				var bounds = Scenes.editorCursor.ContentBounds;
				screen.AppendLine(FormattableString.Invariant(
					$"editor cursor: at {bounds.center.x:0.##} {bounds.center.y:0.##}, {2f * bounds.extents.y:0.##} high"));
			}
			return screen.ToString();
		}

		// What all quads of a laid-out line share, whichever way the renderer bends it.
		static float LineOf (TextMeshRenderer renderer, Vector3 vertex) {
			if (renderer is TextMeshCircleRenderer) {
				return MathF.Sqrt(vertex.x * vertex.x + vertex.y * vertex.y);
			}
			if (renderer is TextMeshCylinderRenderer cylinder && cylinder.revolveAxis == CylinderRevolveAxis.Horizontal) {
				return MathF.Atan2(vertex.y, vertex.z);
			}
			return vertex.y;
		}
	}
}
