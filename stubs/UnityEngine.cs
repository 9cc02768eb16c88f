// Stand-in for the Unity engine (namespace UnityEngine): only the members that src/ and the player
// call. Unity can't be had here; Player.cs runs these objects on a simulated clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null and is false as a bool, as in Unity.
		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return (!a || !b) ? (!a && !b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		// Carried out at the end of the frame.
		public static void Destroy(Object o) {
			if (!(o is null)) Player.toDestroy.Add(o);
		}

		public static void DontDestroyOnLoad(Object o) {
			(o is Component c ? c.gameObject : (GameObject)o).kept = true;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Player.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent(Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (!components.Any(c => required.type.IsInstanceOfType(c))) AddComponent(required.type);
			}
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour) {
				Player.behaviours.Add(behaviour);
				// Awake runs at once, even when the object is inactive, whereas Unity waits until
				// the object is first active.
				Player.Call(behaviour, "Awake");
			}
			return component;
		}

		public void SendMessage(string methodName) { Player.SendMessage(this, methodName, new object[0]); }
		public void SendMessage(string methodName, object value) { Player.SendMessage(this, methodName, new[] { value }); }

		// Active objects only; null when none has the name.
		public static GameObject Find(string name) {
			return Player.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	// Positions are translations only: a child's world position is its parent's plus its own.
	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Vector3 position {
			get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
		}

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
				position = world;
			}
		}

		/// <summary>
		/// The angles are only summed, with no wrapping, whereas Unity composes rotations and
		/// reports eulerAngles within 0..360.
		/// </summary>
		public void Rotate(Vector3 eulers) { eulerAngles = eulerAngles + eulers; }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		// Runs at once to the first yield; Player resumes it.
		public void StartCoroutine(IEnumerator routine) { Player.StartCoroutine(this, routine); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute {
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Bounds {
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 min { get { return center - size * 0.5f; } }
		public Vector3 max { get { return center + size * 0.5f; } }
	}

	public static class Random {
		internal static System.Random generator = new System.Random(1);
		/// <summary>
		/// Max is never returned here, because NextDouble stays below 1, whereas Unity's float
		/// Range can return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public static class Debug {
		public static void Log(object message) { Player.Print(message?.ToString()); }
		public static void LogError(object message) { Player.Print("error: " + message); }
	}

	public enum KeyCode { Escape }

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Input {
		public static Vector3 mousePosition { get { return Player.mouse; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Player.pressed; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Player.released; }
		public static bool GetKeyDown(KeyCode key) { return Player.key == key && Player.keyDown; }
	}

	public static class Screen {
		/// <summary>
		/// This is a fixed 480x800 here, whereas Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
		public static bool showCursor = true;
	}

	// Orthographic, 100 pixels a world unit, centred on (0, 0).
	public class Camera {
		/// <summary>
		/// A camera is always here, whereas Unity gives null when no camera is tagged MainCamera.
		/// </summary>
		public static Camera main { get; } = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			return new Vector3((p.x - Screen.width / 2f) / 100f, (p.y - Screen.height / 2f) / 100f, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			return new Vector3(p.x * 100f + Screen.width / 2f, p.y * 100f + Screen.height / 2f, p.z);
		}
	}

	public static class Application {
		// The game's target, Android unless a test sets another: the Back-key paths run only there.
		public static RuntimePlatform platform { get; set; }
		public static string loadedLevelName { get { return Player.sceneName; } }
		public static void LoadLevel(int index) { Player.pendingLoad = index; }
		public static void OpenURL(string url) { Debug.Log("open " + url); }
		public static void Quit() { Debug.Log("quit"); Player.Quit = true; }
	}

	// Kept in the file PLAYERPREFS_FILE names, else playerprefs.txt in the working directory: read at
	// first use, written on each change.
	public static class PlayerPrefs {
		static SortedDictionary<string, int> values;

		static string path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

		internal static SortedDictionary<string, int> Values {
			get {
				if (values == null) {
					values = new SortedDictionary<string, int>();
					if (File.Exists(path)) {
						foreach (string line in File.ReadAllLines(path)) {
							int at = line.LastIndexOf('=');
							if (at > 0) values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int value) ? value : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		/// <summary>
		/// Each change is written to the file at once, whereas Unity holds changes in memory until
		/// PlayerPrefs.Save or quit.
		/// </summary>
		public static void SetInt(string key, int value) { Values[key] = value; Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		static void Save() { File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value)); }
	}

	// A MonoBehaviour here only so that a scene's music can start on its first frame.
	public class AudioSource : MonoBehaviour {
		public bool playOnAwake;
		public bool isPlaying { get; private set; }

		void Start() { if (playOnAwake) Play(); }

		public void Play() { isPlaying = true; Debug.Log("sound " + name); }
		public void Stop() { isPlaying = false; }
	}

	[RequireComponent(typeof(Renderer))]
	public class ParticleSystem : Component {
		public void Play() { Debug.Log("particles " + name); }

		// Nothing to stop: playing only prints.
		public void Stop() { }
	}

	public class Renderer : Component {
		public int sortingOrder;
	}

	public class MeshRenderer : Renderer { }

	// Sized from the object's sprite: its bounds times the object's scale.
	public class BoxCollider : Component {
		internal bool Contains(Vector3 point) {
			var sprite = GetComponent<tk2dSprite>();
			Vector3 box = sprite ? sprite.GetBounds().size : Vector3.zero;
			Vector3 centre = transform.position;
			return Math.Abs(point.x - centre.x) <= Math.Abs(box.x * transform.localScale.x) / 2
				&& Math.Abs(point.y - centre.y) <= Math.Abs(box.y * transform.localScale.y) / 2;
		}
	}

	public class Sprite : Object { }

	// Stands in for the game's own native Android library (com.plum.androidlib.AdsClass): each call
	// is printed. showAlert with (method, objectName, message) is the exit alert: it waits for the
	// player's confirm, which sends method with an empty string to that object.
	public class AndroidJavaObject {
		public void Call(string methodName, params object[] args) {
			Debug.Log("native " + methodName + " " + string.Join(" | ", args));
			if (methodName == "showAlert" && args.Length == 3) {
				Player.alert = new[] { (string)args[0], (string)args[1] };
				Debug.Log("alert " + args[2]);
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		static readonly AndroidJavaObject instance = new AndroidJavaObject();

		/// <summary>
		/// The class name is ignored, and CallStatic and GetStatic give one shared object whatever
		/// is asked, whereas Unity reaches the real Java class and member.
		/// </summary>
		public AndroidJavaClass(string className) { }
		public T CallStatic<T>(string methodName, params object[] args) { return (T)(object)instance; }
		public T GetStatic<T>(string fieldName) { return (T)(object)instance; }
	}
}
