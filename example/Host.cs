using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads scenes, runs frames, and turns typed commands into input,
/// contacts, clicks and breaks.
/// </summary>
public static class Host {

	public static void Load (string name) {
		Engine.Clear();
		// Any name but Menu builds the level scene, with the name passed on as the level's name.
		if (name == "Menu") Scenes.Menu(); else Scenes.Level(name);
		Console.WriteLine("scene " + name);
	}

	/// <summary>
	/// The first active object of that name.
	/// </summary>
	public static GameObject Find (string name) {
		GameObject g = Engine.Objects().FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		if (g == null) throw new ArgumentException("no object " + name);
		return g;
	}

	public static void Exec (string line) {
		string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		try {
			Run(a);
		} catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) {
			// A missing argument reads past the end of the array, so "axis Vertical" prints
			// "missing value for axis".
			Console.WriteLine(e is IndexOutOfRangeException ? "missing value for " + a[0] : e.Message);
		}
		// Destroys asked for during the command happen now, and a LoadLevel from a script replaces
		// the scene before the next line is read.
		Engine.Flush();
		if (Engine.level != null) Load(Engine.level);
	}

	static void Run (string[] a) {
		switch (a[0]) {
			case "step":
				int n = a.Length > 1 ? int.Parse(a[1]) : 1;
				for (int i = 0; i < n && !Engine.quit; i++) {
					Engine.Step();
					// Loading at once lets the remaining frames of "step 10" run in the new scene;
					// the loop also stops early once Application.Quit was called.
					if (Engine.level != null) Load(Engine.level);
				}
				break;
			case "axis":
				Input.axes[Known(a[1], "Vertical", "Horizontal", "Action")] = F(a[2]);
				break;
			case "button":
				// Only "1" presses; any other value releases.
				if (a[2] == "1") Input.buttons.Add(Known(a[1], "Eject", "Restart"));
				else Input.buttons.Remove(Known(a[1], "Eject", "Restart"));
				break;
			case "key":
				Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), Known(a[1], "Escape")));
				break;
			case "mouse":
				Input.mousePosition = new Vector3(F(a[1]), F(a[2]), 0);
				if (a.Length > 3) {
					// The press lasts one frame, since Input.EndFrame clears it after Step.
					if (Known(a[3], "down", "up") == "down") Input.mouseDown = true; else Input.mouseUp = true;
				}
				break;
			case "touch":
				// Lower-casing first lets "Began" or "BEGAN" pass Known, and Enum.Parse then
				// ignores case.
				TouchPhase phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), Known(a[2].ToLower(), "began", "moved", "stationary", "ended"), true);
				Input.SetTouch(int.Parse(a[1]), phase, new Vector2(F(a[3]), F(a[4])));
				break;
			case "tilt":
				Input.acceleration = new Vector3(F(a[1]), F(a[2]), 0);
				break;
			case "click":
				Find(a[1]).SendMessage("OnMouseDown");
				break;
			case "enter":
			case "leave":
				if (!Engine.Contact(Part<Collider>(a[1]), Part<Collider>(a[2]), a[0] == "enter")) Console.WriteLine("no change: inactive, or already so");
				break;
			case "speed":
				Part<Rigidbody>(a[1]).velocity = new Vector3(F(a[2]), F(a[3]), 0);
				break;
			case "move":
				Transform t = Find(a[1]).transform;
				t.position = new Vector3(F(a[2]), F(a[3]), t.position.z);
				if (a.Length > 4) t.rotation = Quaternion.Euler(0, 0, F(a[4]));
				break;
			case "break":
				HingeJoint j = Part<HingeJoint>(a[1]);
				// The message goes out before the joint is destroyed, and the destroy itself waits
				// for the Flush in Exec.
				j.gameObject.SendMessage("OnJointBreak", j.breakForce);
				UnityEngine.Object.Destroy(j);
				break;
			case "save":
				GameObject saver = new GameObject("Saver");
				saver.AddComponent<XMLsave>();
				// Runs Start on every enabled script not yet started, the new XMLsave among them,
				// before the saver is removed.
				Engine.Start();
				UnityEngine.Object.Destroy(saver);
				Console.WriteLine("saved Level.xml");
				break;
			case "show":
				Show(a.Length > 1 ? a[1] : null);
				break;
			default:
				Console.WriteLine("unknown command " + a[0]);
				break;
		}
	}

	static string Known (string value, params string[] names) {
		// Known("Jump", "Eject", "Restart") throws "unknown name Jump, not Eject|Restart".
		if (!names.Contains(value)) throw new ArgumentException("unknown name " + value + ", not " + string.Join("|", names));
		return value;
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same under any locale.
	/// </summary>
	static float F (string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static T Part<T> (string name) where T : Component {
		T c = Find(name).GetComponent<T>();
		if (c == null) throw new ArgumentException(name + " has no " + typeof(T).Name);
		return c;
	}

	/// <summary>
	/// With no name a line for each active object; with one, each object of that name in full.
	/// </summary>
	static void Show (string name) {
		// Inactive objects count here and are printed below, marked inactive.
		if (name != null && !Engine.Objects().Any(g => g.name == name)) Console.WriteLine("no object " + name);
		foreach (GameObject g in Engine.Objects()) {
			if (name == null ? !g.activeInHierarchy : g.name != name) continue;
			Transform t = g.transform;
			Component[] cs = g.GetComponents(typeof(Component)).Where(c => !(c is Transform)).ToArray();
			if (name == null) {
				Console.WriteLine(g.name + " " + t.position + " " + string.Join(" ", cs.Select(c => c.GetType().Name)));
				continue;
			}
			Console.WriteLine(g.name + (g.activeInHierarchy ? "" : " (inactive)") + " tag " + g.tag + " pos " + t.position
				+ " rot " + t.rotation + " scale " + t.localScale + " parent " + V(t.parent));
			foreach (Component c in cs) {
				List<string> s = new List<string>();
				foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)) {
					// Skips the members every component inherits, leaving the script's own and
					// those of its other bases.
					if (m.DeclaringType == typeof(Component) || m.DeclaringType == typeof(UnityEngine.Object)) continue;
					FieldInfo f = m as FieldInfo;
					PropertyInfo p = m as PropertyInfo;
					if (f != null) s.Add(m.Name + "=" + V(f.GetValue(c)));
					else if (p != null && p.GetIndexParameters().Length == 0) s.Add(m.Name + "=" + V(p.GetValue(c)));
				}
				Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", s));
			}
		}
	}

	// References by name; structs without their own text by their fields.
	static string V (object v) {
		// The Object truth test prints a destroyed reference as null.
		if (v is UnityEngine.Object) return (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : "null";
		if (v is float) return ((float)v).ToString("0.##", CultureInfo.InvariantCulture);
		if (v is Array) return "[" + string.Join(", ", ((Array)v).Cast<object>().Select(V)) + "]";
		if (v == null) return "null";
		Type t = v.GetType();
		// A struct with its own ToString, such as Vector3, prints through it; one left with
		// ValueType's prints its fields, each through V.
		if (t.IsValueType && !t.IsPrimitive && !t.IsEnum && t.GetMethod("ToString", Type.EmptyTypes).DeclaringType == typeof(ValueType)) {
			return "{" + string.Join(" ", t.GetFields().Select(f => f.Name + "=" + V(f.GetValue(v)))) + "}";
		}
		return v.ToString();
	}
}
