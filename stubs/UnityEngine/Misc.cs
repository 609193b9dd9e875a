// Stand-in for the Unity engine: logging, scenes, saved settings, text, sound and on-screen textures.
// Nothing is drawn or played; each keeps only the state that the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application {
		// Recorded for the host, which switches scene after the frame and ends on a quit.
		public static void LoadLevel(string name) { Engine.level = name; }
		public static void Quit() { Engine.quit = true; }
	}

	/// <summary>
	/// Kept for the run only; a key never set reads 0.
	/// </summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public class Material : Object {
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component {
		Material mat;

		/// <summary>
		/// Read, it is this renderer's own copy, named after the one set with " (Instance)" added.
		/// </summary>
		public Material material {
			get {
				if (mat && !mat.name.EndsWith(" (Instance)")) mat = new Material(mat.name + " (Instance)");
				return mat;
			}
			set { mat = value; }
		}
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class AudioSource : Behaviour {}

	public class GUITexture : Behaviour {
		public Color color;

		/// <summary>
		/// True inside the rectangle that the object's position (its centre) and scale cover, in
		/// 0..1 screen units.
		/// </summary>
		public bool HitTest(Vector3 point) {
			Vector3 p = transform.position, s = transform.localScale;
			return Math.Abs(point.x - p.x * Screen.width) <= s.x * Screen.width / 2
				&& Math.Abs(point.y - p.y * Screen.height) <= s.y * Screen.height / 2;
		}
	}
}
