// Stand-in for the Unity engine: input, screen and time. The host sets the input; there is no device.
using System.Collections.Generic;

namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape }

	public struct Touch {
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		// Set by the host. Held axes and buttons stay until changed; keys and mouse presses last one frame.
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> buttons = new HashSet<string>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool mouseDown, mouseUp;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static List<Touch> touchList = new List<Touch>();

		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		public static bool GetButton(string name) { return buttons.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		/// <summary>
		/// Sets a finger, kept in finger order. A new touch is Began for one frame, then Stationary.
		/// </summary>
		public static void SetTouch(int finger, TouchPhase phase, Vector2 position) {
			touchList.RemoveAll(t => t.fingerId == finger);
			Touch n = new Touch { fingerId = finger, phase = phase, position = position };
			int i = touchList.FindIndex(t => t.fingerId > finger);
			touchList.Insert(i < 0 ? touchList.Count : i, n);
		}

		// An Ended touch is gone after its frame.
		internal static void EndFrame() {
			keysDown.Clear();
			mouseDown = mouseUp = false;
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touchList.Count; i++) {
				Touch t = touchList[i];
				t.phase = TouchPhase.Stationary;
				touchList[i] = t;
			}
		}

		internal static void Reset() {
			axes.Clear();
			buttons.Clear();
			touchList.Clear();
			EndFrame();
			mousePosition = acceleration = Vector3.zero;
		}
	}

	public static class Screen {
		public static int width = 1000;
		public static int height = 1000;
	}

	// One frame is one physics step of 0.02 s.
	public static class Time {
		public static float deltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;
	}
}
