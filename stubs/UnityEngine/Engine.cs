// Stand-in for the Unity engine: what the host drives. The scene's objects, prefab templates,
// the frame loop, script messages, contacts as the host reports them, and end-of-frame destroys.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Object> pending = new List<Object>();
		static List<KeyValuePair<Object, double>> timed = new List<KeyValuePair<Object, double>>();
		static List<Collider[]> contacts = new List<Collider[]>();
		static Dictionary<string, Type> types = new Dictionary<string, Type>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static double time;

		/// <summary>
		/// The scene asked for by Application.LoadLevel, and whether Application.Quit was called.
		/// </summary>
		public static string level;
		public static bool quit;

		public static IEnumerable<GameObject> Objects() { return objects.ToArray(); }

		/// <summary>
		/// Takes an object and its children out of the scene, as a template for Instantiate.
		/// </summary>
		public static GameObject Prefab(GameObject g) {
			objects.Remove(g);
			foreach (Transform c in g.transform.children) Prefab(c.gameObject);
			return g;
		}

		/// <summary>
		/// Ends the scene: its objects go; statics, prefab templates and saved settings stay.
		/// </summary>
		public static void Clear() {
			foreach (GameObject g in objects.ToArray()) Kill(g);
			pending.Clear();
			timed.Clear();
			contacts.Clear();
			level = null;
		}

		public static void Reset() {
			Clear();
			quit = false;
			time = 0;
			PlayerPrefs.ints.Clear();
			Input.Reset();
		}

		/// <summary>
		/// One frame: FixedUpdate, the contacts' Stay messages, Update, LateUpdate, then the destroys.
		/// Scripts not yet started get Start before each pass.
		/// </summary>
		public static void Step() {
			Call("FixedUpdate");
			foreach (Collider[] c in contacts.ToArray()) {
				if (!Live(c[0]) || !Live(c[1])) continue;
				Touching(c[0], c[1], "Stay");
			}
			Call("Update");
			Call("LateUpdate");
			time += Time.deltaTime;
			foreach (KeyValuePair<Object, double> t in timed.ToArray()) {
				if (t.Value <= time + 1e-6) { pending.Add(t.Key); timed.Remove(t); }
			}
			Flush();
			Input.EndFrame();
		}

		// Starts the scripts of active objects not yet started, with those their Start makes.
		public static void Start() {
			for (;;) {
				List<MonoBehaviour> todo = Scripts().FindAll(b => !b.started && b.enabled);
				if (todo.Count == 0) return;
				foreach (MonoBehaviour b in todo) {
					b.started = true;
					Send(b, "Start", null);
				}
			}
		}

		static void Call(string method) {
			Start();
			foreach (MonoBehaviour b in Scripts()) {
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, method, null);
			}
		}

		static List<MonoBehaviour> Scripts() {
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray()) {
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components) if (c is MonoBehaviour) l.Add((MonoBehaviour)c);
			}
			return l;
		}

		/// <summary>
		/// A contact between two colliders begins or ends: trigger messages when either is a
		/// trigger, else collision messages, to the scripts on both sides. False when either is inactive,
		/// or when the pair is already touching (begin) or not touching (end).
		/// </summary>
		public static bool Contact(Collider a, Collider b, bool begin) {
			if (!Live(a) || !Live(b)) return false;
			Collider[] found = contacts.Find(c => c[0] == a && c[1] == b || c[0] == b && c[1] == a);
			if (begin == (found != null)) return false;
			if (begin) contacts.Add(new[] { a, b }); else contacts.Remove(found);
			Touching(a, b, begin ? "Enter" : "Exit");
			Flush();
			return true;
		}

		static bool Live(Collider c) { return c && c.gameObject.activeInHierarchy; }

		static void Touching(Collider a, Collider b, string phase) {
			if (a.isTrigger || b.isTrigger) {
				a.gameObject.SendMessage("OnTrigger" + phase, b);
				b.gameObject.SendMessage("OnTrigger" + phase, a);
			} else {
				a.gameObject.SendMessage("OnCollision" + phase, new Collision(b));
				b.gameObject.SendMessage("OnCollision" + phase, new Collision(a));
			}
		}

		internal static Type TypeOf(string name) {
			Type t;
			if (types.TryGetValue(name, out t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				if (a.IsDynamic) continue;
				try {
					foreach (Type x in a.GetTypes()) if (x.Name == name && typeof(Component).IsAssignableFrom(x)) t = x;
				} catch (ReflectionTypeLoadException) {}
			}
			return types[name] = t;
		}

		/// <summary>
		/// Private methods and those of base classes count; an exception is printed and the frame goes on.
		/// </summary>
		internal static void Send(Component c, string method, object arg) {
			string key = c.GetType().FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType) m = t.GetMethod(method, f);
				methods[key] = m;
			}
			if (m == null) return;
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException.GetType().Name + " in " + c.GetType().Name + "." + method + ": " + e.InnerException.Message);
			}
		}

		internal static void Destroy(Object o, float t) {
			if (!o) return;
			if (t > 0) timed.Add(new KeyValuePair<Object, double>(o, time + t));
			else pending.Add(o);
		}

		/// <summary>
		/// Carries out the destroys asked for so far; contacts with what went end without a message.
		/// </summary>
		public static void Flush() {
			while (pending.Count > 0) {
				Object[] l = pending.ToArray();
				pending.Clear();
				foreach (Object o in l) Kill(o);
			}
			contacts.RemoveAll(c => !c[0] || !c[1]);
		}

		static void Kill(Object o) {
			// A transform goes only with its object.
			if (o.destroyed || o is Transform) return;
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (g != null) {
				foreach (Transform ch in g.transform.children.ToArray()) Kill(ch.gameObject);
				foreach (Component k in g.components) k.destroyed = true;
				g.transform.SetParent(null);
				objects.Remove(g);
			} else if (c != null) {
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}

		/// <summary>
		/// Copies the hierarchy with its components' fields; references into it point at the copies.
		/// </summary>
		internal static GameObject Instantiate(GameObject o, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject g = Copy(o, map);
			foreach (KeyValuePair<Object, Object> p in map) {
				for (Type t = p.Key.GetType(); p.Key is Component && t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (!f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(p.Value, Remap(f.GetValue(p.Key), map));
					}
				}
			}
			g.transform.localPosition = position;
			g.transform.localRotation = rotation;
			return g;
		}

		static GameObject Copy(GameObject o, Dictionary<Object, Object> map) {
			GameObject g = new GameObject(o.name);
			g.tag = o.tag;
			g.layer = o.layer;
			g.activeSelf = o.activeSelf;
			map[o] = g;
			map[o.transform] = g.transform;
			foreach (Component c in o.components) if (!(c is Transform)) map[c] = g.AddComponent(c.GetType());
			foreach (Transform ch in o.transform.children) Copy(ch.gameObject, map).transform.SetParent(g.transform);
			return g;
		}

		static object Remap(object v, Dictionary<Object, Object> map) {
			Object o = v as Object;
			Object to;
			if (!(o is null) && map.TryGetValue(o, out to)) return to;
			Array a = v as Array;
			if (a == null) return v;
			a = (Array)a.Clone();
			for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
			return a;
		}
	}
}
