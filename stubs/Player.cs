// The player: plays Unity's part for the engine stand-in. It keeps the scene list, loads scenes,
// runs frames on a simulated clock (60 a second) and takes touches and keys from a command script.
// Each frame: input, mouse events, Start of new behaviours, Update, coroutines, then destroys and a
// pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Player {
	public const float dt = 1f / 60f;

	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
	internal static readonly List<Object> toDestroy = new List<Object>();
	static readonly List<Routine> routines = new List<Routine>();
	static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
	static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

	public static readonly List<string> Log = new List<string>();
	public static bool Quit;
	static int frame;
	static int loadedLevel;
	internal static int pendingLoad = -1;
	internal static string[] alert;

	internal static Vector3 mouse;
	internal static bool pressed, released;
	internal static KeyCode? key;
	internal static bool keyDown;
	static bool held;
	static GameObject mouseTarget;

	class Routine {
		public MonoBehaviour owner;
		public IEnumerator body;
		public int frame;
		public double resumeAt;
		public bool done;
	}

	static double time { get { return frame * (double)dt; } }
	internal static string sceneName { get { return scenes[loadedLevel].Key; } }

	public static void Print(string line) {
		Console.WriteLine(line);
		Log.Add(line);
	}

	public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

	// Ends the world: every object (kept ones too), routine, input and the clock. Scenes and
	// PlayerPrefs stay.
	public static void Reset() {
		foreach (GameObject g in objects.ToArray()) Kill(g);
		behaviours.Clear();
		routines.Clear();
		toDestroy.Clear();
		Log.Clear();
		frame = 0;
		pendingLoad = -1;
		alert = null;
		key = null;
		pressed = released = held = Quit = false;
		mouseTarget = null;
		Application.platform = RuntimePlatform.Android;
		UnityEngine.Random.generator = new System.Random(1);
	}

	// Objects not kept by DontDestroyOnLoad are destroyed, then the scene's objects are built.
	public static void Load(int index) {
		foreach (GameObject g in objects.Where(o => o.transform.parent is null && !o.kept).ToArray()) Kill(g);
		loadedLevel = index;
		scenes[index].Value();
		Flush();
	}

	public static void Frame() {
		if (Quit) return;
		frame++;
		if (pressed) {
			mouseTarget = HitTest(Camera.main.ScreenToWorldPoint(mouse));
			SendMouse("OnMouseDown");
		} else if (held) {
			SendMouse("OnMouseDrag");
		}
		if (released) {
			SendMouse("OnMouseUp");
			mouseTarget = null;
		}
		foreach (MonoBehaviour b in behaviours.ToArray()) {
			if (!b.started && Live(b)) {
				b.started = true;
				Call(b, "Start");
			}
		}
		foreach (MonoBehaviour b in behaviours.ToArray()) {
			if (b.started && Live(b)) Call(b, "Update");
		}
		foreach (Routine r in routines.ToArray()) {
			if (r.owner.destroyed || r.owner.gameObject.destroyed) r.done = true;
			else if (r.frame < frame && time >= r.resumeAt - 1e-6) Step(r);
		}
		routines.RemoveAll(r => r.done);
		Flush();
		behaviours.RemoveAll(b => b.destroyed);
		if (pendingLoad >= 0) {
			int index = pendingLoad;
			pendingLoad = -1;
			Load(index);
		}
		pressed = released = false;
		key = null;
	}

	public static void Wait(float seconds) {
		for (int i = (int)Math.Round(seconds / dt); i > 0 && !Quit; i--) Frame();
	}

	// Presses on the object's centre, one frame.
	public static void Down(string name) {
		GameObject g = GameObject.Find(name);
		if (g == null) {
			Print("no object " + name);
			return;
		}
		mouse = Camera.main.WorldToScreenPoint(g.transform.position);
		pressed = held = true;
		Frame();
	}

	// Moves the mouse to a world point, one frame.
	public static void Move(float x, float y) {
		mouse = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
		Frame();
	}

	public static void Up() {
		held = false;
		released = true;
		Frame();
	}

	public static void Click(string name) {
		Down(name);
		Up();
	}

	// Held for the frames given, one by default; only the first is a key-down.
	public static void Key(KeyCode code, int frames = 1) {
		for (int i = 0; i < frames && !Quit; i++) {
			key = code;
			keyDown = i == 0;
			Frame();
		}
	}

	// Yes to the open alert: its method is sent, with an empty string, to the object it names.
	public static void Confirm() {
		if (alert == null) {
			Print("no alert");
			return;
		}
		string[] open = alert;
		alert = null;
		GameObject.Find(open[1]).SendMessage(open[0], "");
	}

	// One line: active, position, rotation, scale, sprite name, alpha; inactive objects too.
	public static string Show(string name) {
		GameObject g = objects.FirstOrDefault(o => o.name == name);
		if (g is null) return "no object " + name;
		Transform t = g.transform;
		tk2dSprite s = g.GetComponent<tk2dSprite>();
		return string.Format(CultureInfo.InvariantCulture,
			"{0} active={1} pos=({2:0.00}, {3:0.00}) rot=({4:0.00}, {5:0.00}, {6:0.00}) scale=({7:0.00}, {8:0.00}) sprite={9} alpha={10:0.00}",
			name, g.activeInHierarchy, t.position.x, t.position.y, t.eulerAngles.x, t.eulerAngles.y, t.eulerAngles.z,
			t.localScale.x, t.localScale.y, s ? s.spriteName : "-", s ? s.color.a : 1f);
	}

	// Commands, one a line; # starts a comment. Runs to the end or to Quit.
	public static void Run(TextReader input) {
		string line;
		while (!Quit && (line = input.ReadLine()) != null) {
			int hash = line.IndexOf('#');
			string[] w = (hash >= 0 ? line.Substring(0, hash) : line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			Print("> " + string.Join(" ", w));
			switch (w[0]) {
				case "wait": Wait(Number(w[1])); break;
				case "down": Down(w[1]); break;
				case "move": Move(Number(w[1]), Number(w[2])); break;
				case "up": Up(); break;
				case "click": Click(w[1]); break;
				case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1]), w.Length > 2 ? (int)Number(w[2]) : 1); break;
				case "confirm": Confirm(); break;
				case "show": Print(Show(w[1])); break;
				case "prefs":
					foreach (KeyValuePair<string, int> pref in PlayerPrefs.Values) Print(pref.Key + "=" + pref.Value);
					break;
				default: Print("unknown command " + w[0]); break;
			}
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static bool Live(MonoBehaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

	// The topmost object (highest sortingOrder, else newest) whose BoxCollider holds the point.
	static GameObject HitTest(Vector3 point) {
		GameObject best = null;
		int bestOrder = int.MinValue;
		foreach (GameObject g in objects) {
			BoxCollider box = g.GetComponent<BoxCollider>();
			if (!g.activeInHierarchy || box is null || !box.Contains(point)) continue;
			int order = g.renderer ? g.renderer.sortingOrder : 0;
			if (order >= bestOrder) {
				best = g;
				bestOrder = order;
			}
		}
		return best;
	}

	static void SendMouse(string method) {
		if (!mouseTarget || !mouseTarget.activeInHierarchy) return;
		foreach (MonoBehaviour b in mouseTarget.components.OfType<MonoBehaviour>().ToArray()) {
			if (!b.destroyed) Call(b, method);
		}
	}

	static MethodInfo Method(Type type, string name) {
		if (!methods.TryGetValue((type, name), out MethodInfo m)) {
			m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			methods[(type, name)] = m;
		}
		return m;
	}

	internal static void Call(MonoBehaviour b, string name) {
		MethodInfo m = Method(b.GetType(), name);
		if (m != null) Invoke(b, m, new object[0]);
	}

	// Every behaviour on the object with a method of that name is called; one that returns
	// IEnumerator is started as a coroutine.
	internal static void SendMessage(GameObject g, string name, object[] args) {
		bool received = false;
		foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) {
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) continue;
			received = true;
			Invoke(b, m, m.GetParameters().Length == 0 ? new object[0] : args);
		}
		if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
	}

	static void Invoke(MonoBehaviour b, MethodInfo m, object[] args) {
		try {
			if (m.Invoke(m.IsStatic ? null : b, args) is IEnumerator routine) StartCoroutine(b, routine);
		} catch (TargetInvocationException e) {
			Report(e.InnerException);
		}
	}

	static void Report(Exception e) {
		Print("exception " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
	}

	internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
		var r = new Routine { owner = owner, body = body };
		Step(r);
		if (!r.done) routines.Add(r);
	}

	static void Step(Routine r) {
		try {
			r.done = !r.body.MoveNext();
		} catch (Exception e) {
			Report(e);
			r.done = true;
		}
		r.frame = frame;
		r.resumeAt = r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
	}

	static void Flush() {
		while (toDestroy.Count > 0) {
			Object[] batch = toDestroy.ToArray();
			toDestroy.Clear();
			foreach (Object o in batch) Kill(o);
		}
	}

	static void Kill(Object o) {
		if (o.destroyed) return;
		o.destroyed = true;
		if (o is GameObject g) {
			objects.Remove(g);
			foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
			foreach (Component c in g.components) c.destroyed = true;
			g.transform.parent = null;
		} else if (o is Component c) {
			c.gameObject.components.Remove(c);
		}
	}
}
