/*
 * Checks that a PointerEventSender on the camera's root raycasts the mouse position into colliders
 * and sends enter, down and exit to handlers on the hit object. The scene is built inactive and
 * then activated, and frames are advanced while Input changes between them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using DrateVik.Example;
using DrateVik.EventSystem;
using static DrateVik.Tests.TestScene;

namespace DrateVik.Tests {

	public class PointerEventTests {

		public class Recorder : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler {
			public readonly List<string> events = new List<string>();
			/// <summary>
			/// Invariant formatting keeps the recorded coordinates free of culture-specific decimal
			/// separators.
			/// </summary>
			public void OnPointerEnter (PointerEventData eventData) { events.Add(FormattableString.Invariant($"enter {eventData.point.x} {eventData.point.z}")); }
			public void OnPointerExit (PointerEventData eventData) { events.Add("exit"); }
			public void OnPointerDown (PointerEventData eventData) { events.Add(FormattableString.Invariant($"down {eventData.point.x} {eventData.point.z}")); }
		}

		[Fact]
		public void ObjectUnderThePointerGetsEnterDownAndExit () {
			GameObject root = Root();
			root.transform.GetComponentsInChildren<Camera>(true)[0].transform.localPosition = new Vector3(0f, 0f, -10f);
			root.AddComponent<PointerEventSender>();
			GameObject target = Scenes.Make("Target", root.transform);
			target.transform.localPosition = new Vector3(5f, 0f, 0f);
			target.AddComponent<BoxCollider>();
			Recorder recorder = target.AddComponent<Recorder>();
			root.SetActive(true);

			Input.mousePosition = new Vector3(450f, 300f, 0f);
			Engine.RunFrame(0.1f);
			Input.keysDown.Add(KeyCode.Mouse0);
			Engine.RunFrame(0.1f);
			Input.mousePosition = new Vector3(300f, 300f, 0f);
			Engine.RunFrame(0.1f);
			// This second press is off the target, so the recorder must not log another down.
			Input.keysDown.Add(KeyCode.Mouse0);
			Engine.RunFrame(0.1f);
			// z -0.5 is the front face of the default unit BoxCollider as seen from the camera at
			// z -10.
			Assert.Equal(new[] { "enter 5 -0.5", "down 5 -0.5", "exit" }, recorder.events);
		}
	}
}
