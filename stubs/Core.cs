// Plain stand-in for the Unity engine, written from what this project's scripts call: objects,
// components, the frame loop, messages, coroutines, scenes, input and PlayerPrefs. Not Unity's code.
using System.Collections;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }
		public override string ToString() => name;

		/// <summary>
		/// Only a GameObject is queued. A component passed in becomes a null entry that Frame
		/// skips, so the component stays, unlike Unity, which removes it.
		/// </summary>
		public static void Destroy(Object o, float t = 0) => Engine.doomed.Add((o as GameObject, Time.time + t));

		// Clones the object with its children and components, wakes the clone and returns its part of the same type.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			var src = original as GameObject ?? ((Component)(Object)original).gameObject;
			var g = Clone(src, null);
			g.transform.position = position;
			g.transform.rotation = rotation;
			Engine.Wake(g);
			return original is GameObject ? (T)(Object)g : (T)(Object)g.GetComponent(original.GetType());
		}

		static GameObject Clone(GameObject s, Transform parent) {
			var g = (GameObject)s.MemberwiseClone();
			g.name = parent == null ? s.name + "(Clone)" : s.name;
			g.comps = s.comps.Select(c => (Component)c.MemberwiseClone()).ToList();
			g.comps.ForEach(c => c.gameObject = g);
			g.transform = g.GetComponent<Transform>();
			g.transform.parent = parent;
			g.transform.children = s.transform.children.Select(k => Clone(k.gameObject, g.transform).transform).ToList();
			Engine.Objects.Add(g);
			return g;
		}

		public static T[] FindObjectsOfType<T>() => Engine.Objects.SelectMany(o => o.comps.OfType<T>()).ToArray();
	}

	public class GameObject : Object {
		public Transform transform;
		public string tag = "Untagged";
		public int layer;
		internal List<Component> comps = new();

		public GameObject(string name, params Type[] components) {
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			Add(transform);
			foreach (var t in components.Where(t => t != typeof(RectTransform))) Add((Component)Activator.CreateInstance(t));
			Engine.Objects.Add(this);
		}

		void Add(Component c) {
			c.gameObject = this;
			comps.Add(c);
		}

		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
		public Component GetComponent(Type t) => comps.FirstOrDefault(t.IsInstanceOfType);
		public void SendMessage(string message) => Engine.Send(this, message, null);
		public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
		public static void print(object message) => Engine.Log.WriteLine("print: " + message);
	}

	public class Transform : Component {
		public Transform parent { get; internal set; }
		internal List<Transform> children = new();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		float angle;

		/// <summary>
		/// The world position is the sum of the parents' positions, ignoring their rotation and
		/// scale, unlike Unity, where both apply.
		/// </summary>
		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		public Quaternion rotation {
			get => new Quaternion(0, 0, MathF.Sin(angle * MathF.PI / 360), MathF.Cos(angle * MathF.PI / 360));
			set => angle = MathF.Atan2(value.z, value.w) * 360 / MathF.PI;
		}
		public Vector3 eulerAngles => new Vector3(0, 0, (angle % 360 + 360) % 360);

		/// <summary>
		/// Matches direct children by exact name only. Unity's Transform.Find also accepts a path
		/// such as a/b.
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);
		public void Rotate(Vector3 eulers) => angle += eulers.z;
		/// <summary>
		/// Adds to localPosition with no regard to rotation, unlike Unity, whose Translate moves
		/// along the object's own axes by default.
		/// </summary>
		public void Translate(Vector3 translation) => localPosition += translation;

		public void SetParent(Transform p, bool worldPositionStays = true) {
			var world = position;
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			if (worldPositionStays) position = world;
		}
		public void DetachChildren() => children.ToList().ForEach(c => c.SetParent(null));
	}

	public class RectTransform : Transform {
		public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
	}

	// The frame loop: each frame Start for new scripts, FixedUpdate, the physics step, Update, coroutines,
	// then the destroys that are due and a scene load asked for during the frame.
	public static class Engine {
		public static TextWriter Log = Console.Out;
		public static Action<string> Build;
		public static readonly List<GameObject> Objects = new();
		internal static readonly List<(GameObject g, float at)> doomed = new();
		static readonly List<(MonoBehaviour b, IEnumerator e, float at)> routines = new();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new();
		internal static string next;

		public static void Load(string scene) {
			next = null;
			Objects.ToList().ForEach(Kill);
			routines.Clear();
			doomed.Clear();
			Application.loadedLevelName = scene;
			Log.WriteLine("load " + scene);
			Build(scene);
			Objects.Where(o => o.transform.parent == null).ToList().ForEach(Wake);
		}

		public static void Frame() {
			Input.Next();
			Time.time += Time.deltaTime;
			// Scripts with enabled false still get Start, FixedUpdate and Update here. Unity skips
			// these for disabled behaviours.
			foreach (var b in Scripts().Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start", null);
			}
			foreach (var b in Scripts()) Call(b, "FixedUpdate", null);
			Physics2D.Step();
			foreach (var b in Scripts()) Call(b, "Update", null);
			foreach (var r in routines.Where(r => r.at <= Time.time).ToList()) {
				routines.Remove(r);
				if (!r.b.gameObject.destroyed) Step(r.b, r.e);
			}
			foreach (var d in doomed.Where(d => d.at <= Time.time).ToList()) {
				doomed.Remove(d);
				if (d.g != null) Kill(d.g);
			}
			if (next != null) Load(next);
		}

		static List<MonoBehaviour> Scripts() => Objects.SelectMany(o => o.comps.OfType<MonoBehaviour>()).ToList();

		internal static void Wake(GameObject g) {
			Send(g, "Awake", null);
			g.transform.children.ForEach(c => Wake(c.gameObject));
		}

		static void Kill(GameObject g) {
			if (g.destroyed) return;
			g.destroyed = true;
			Objects.Remove(g);
			g.transform.parent?.children.Remove(g.transform);
			g.transform.children.ToList().ForEach(c => Kill(c.gameObject));
		}

		internal static void Step(MonoBehaviour b, IEnumerator e) {
			if (Guard(b.GetType().Name + " coroutine", () => e.MoveNext()))
				routines.Add((b, e, Time.time + ((e.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		// Messages are found by name, private methods too; a failing script is printed and the frame goes on.
		internal static void Send(GameObject g, string message, object arg) {
			foreach (var b in g.comps.OfType<MonoBehaviour>().ToList()) Call(b, message, arg);
		}

		static void Call(MonoBehaviour b, string message, object arg) {
			var key = (b.GetType(), message);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) Guard(key.Item1.Name + "." + message, () => m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }));
		}

		public static bool Guard(string where, Func<object> action) {
			try {
				return action() is not false;
			} catch (Exception e) {
				if (e is TargetInvocationException) e = e.InnerException;
				Log.WriteLine($"exception in {where}: {e.GetType().Name}: {e.Message}");
				return false;
			}
		}
	}

	public static class Time {
		public static float time;
		/// <summary>
		/// A fixed step of 0.02 s every frame, so 50 frames make one second. Unity's deltaTime
		/// varies with the frame rate.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Application {
		public static string loadedLevelName;
		public static void LoadLevel(string name) => Engine.next = name;
	}

	public static class Input {
		static HashSet<string> down = new(), pressed = new();
		public static void Press(string button) => pressed.Add(button);
		internal static void Next() => (down, pressed) = (pressed, new());
		public static bool GetButtonDown(string button) => down.Contains(button);
	}

	// Kept in a file while the example runs; in memory alone when no file is named.
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, int> values = new();
		static string file;

		public static void Open(string path) {
			file = path;
			values.Clear();
			if (path != null && File.Exists(path))
				foreach (var l in File.ReadAllLines(path)) values[l.Split('=')[0]] = int.Parse(l.Split('=')[1]);
		}
		public static int GetInt(string key) => values.GetValueOrDefault(key);
		/// <summary>
		/// Rewrites the whole file on every SetInt, whereas Unity writes to disk only on Save or
		/// when the application quits.
		/// </summary>
		public static void SetInt(string key, int value) {
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
