// Stand-in for the Unity engine (UnityEngine.dll): only the members the game's scripts call, doing
// their work in plain C#, and the Engine class that plays the frame loop for the start. There is no
// renderer and no sound device: what a player would see or hear is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Ended }

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		internal float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Ray { public Vector3 origin, direction; }
	public struct RaycastHit { public Vector3 point; public Collider collider; }
	public struct Touch { public TouchPhase phase; public Vector2 position; }

	public class Object { public virtual string name { get; set; } }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class GUIStyle { }

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf = true;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		// Calls the method on every script of the object; Unity logs when none of them has it.
		public void SendMessage(string methodName) {
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(script, methodName);
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		// An active object by name, or by a path of names such as "selectionmenu/player".
		public static GameObject Find(string name) {
			var path = name.Split('/');
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && Matches(o.transform, path, path.Length - 1));
		}

		static bool Matches(Transform t, string[] path, int i) =>
			t != null && t.name == path[i] && (i == 0 || Matches(t.parent, path, i - 1));
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource>();
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		public Vector3 position;
		public Transform parent;
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public static void print(object message) => Debug.Log(message);
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		Vector3 force;

		public void AddForce(Vector3 f) => force += f;

		public void Sleep() {
			velocity = default;
			force = default;
		}

		// One physics step for a body of mass 1 without gravity.
		internal void Step(float dt) {
			velocity += force * dt;
			force = default;
			transform.position += velocity * dt;
		}
	}

	public class Collider : Component { }

	public class BoxCollider : Collider {
		public Vector3 size;

		// Distance along the ray to the box centred on the object, or NaN when the ray misses it.
		internal float Hit(Vector3 origin, Vector3 direction) {
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float low = transform.position[i] - size[i] / 2, high = low + size[i], o = origin[i], d = direction[i];
				if (d == 0) {
					if (o < low || o > high) return float.NaN;
					continue;
				}
				float t1 = (low - o) / d, t2 = (high - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : float.NaN;
		}
	}

	public static class Physics {
		// The nearest box collider of an active object that the ray hits.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) {
			hit = default;
			float nearest = float.MaxValue;
			foreach (var box in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>())) {
				float t = box.Hit(origin, direction);
				if (t < nearest) {
					nearest = t;
					hit = new RaycastHit { point = origin + direction * t, collider = box };
				}
			}
			return hit.collider != null;
		}
	}

	// An orthographic camera looking along +z, orthographicSize world units above and below its centre.
	public class Camera : Component {
		public float orthographicSize = 5;

		public static Camera main => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Ray ScreenPointToRay(Vector3 p) {
			float scale = 2 * orthographicSize / Screen.height;
			var offset = new Vector3((p.x - Screen.width / 2f) * scale, (p.y - Screen.height / 2f) * scale, 0);
			return new Ray { origin = transform.position + offset, direction = Vector3.forward };
		}
	}

	// Clips have no frames here: a clip plays until the next frame.
	public class Animation : Component {
		string clip;
		int playedAt = -1;

		public void Play(string animation) {
			clip = animation;
			playedAt = Engine.frame;
			Console.WriteLine("animation: " + animation + " on " + name);
		}

		public bool IsPlaying(string animation) => clip == animation && playedAt == Engine.frame;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying;

		public void Play() {
			if (!isPlaying) Console.WriteLine("music started: " + clip?.name);
			isPlaying = true;
		}

		public void Stop() {
			if (isPlaying) Console.WriteLine("music stopped: " + clip?.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip sound) => Console.WriteLine("sound: " + sound?.name);
	}

	// A texture drawn at a pixel rectangle of the screen, counted from its bottom left.
	public class GUITexture : Component {
		public Texture texture;
		public Rect pixelInset;
		public bool HitTest(Vector2 screenPosition) => pixelInset.Contains(screenPosition);
	}

	// Immediate-mode GUI, counted from the top left of the screen.
	public static class GUI {
		public static readonly List<Texture> drawn = new List<Texture>();

		public static void DrawTexture(Rect position, Texture image) => drawn.Add(image);

		public static bool Button(Rect position, string text, GUIStyle style) =>
			Input.fire1Up && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
	}

	public static class Screen {
		public static int width = 800, height = 600;
	}

	// The start sets what a frame's input holds; buttons, keys and touches last one frame.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool fire1Down, fire1Up;
		public static KeyCode keyDown;
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && fire1Down;
		public static bool GetButtonUp(string buttonName) => buttonName == "Fire1" && fire1Up;
		public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == keyDown;

		internal static void Clear() {
			fire1Down = fire1Up = false;
			keyDown = KeyCode.None;
			touches = new Touch[0];
		}
	}

	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, int> saved = new SortedDictionary<string, int>();
		public static int GetInt(string key) => saved.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => saved[key] = value;
		public static bool HasKey(string key) => saved.ContainsKey(key);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application {
		public static RuntimePlatform platform;
		public static string loadedLevelName = "";
		public static bool quitting;

		public static void LoadLevel(string name) {
			loadedLevelName = name;
			Console.WriteLine("level loaded: " + name);
		}

		public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);

		public static void Quit() {
			quitting = true;
			Console.WriteLine("quit");
		}
	}

	// The player loop: the scene's objects, game time and the coroutines waiting on it.
	public static class Engine {
		public const float step = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static int frame;
		static float time;
		static readonly List<(IEnumerator routine, float at)> waiting = new List<(IEnumerator, float)>();

		public static void Reset() {
			objects.Clear();
			waiting.Clear();
			PlayerPrefs.saved.Clear();
			frame = 0;
			time = 0;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.loadedLevelName = "";
			Application.quitting = false;
			Input.mousePosition = default;
			Input.Clear();
		}

		// One frame: Start for scripts new to an active object, the input events, a physics step,
		// Update, the coroutines that are due, OnGUI; then the frame's input ends and time moves on.
		public static void Frame(Action events = null) {
			GUI.drawn.Clear();
			var active = objects.Where(o => o.activeInHierarchy).ToList();
			var scripts = active.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var script in scripts.Where(s => !s.started)) {
				script.started = true;
				Call(script, "Start");
			}
			events?.Invoke();
			foreach (var body in active.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null)) body.Step(step);
			foreach (var script in scripts) Call(script, "Update");
			foreach (var due in waiting.Where(w => time >= w.at - step / 2).ToList()) {
				waiting.Remove(due);
				Resume(due.routine);
			}
			foreach (var script in scripts) Call(script, "OnGUI");
			Input.Clear();
			frame++;
			time = frame * step;
		}

		internal static void Resume(IEnumerator routine) {
			if (routine.MoveNext())
				waiting.Add((routine, time + (routine.Current is WaitForSeconds wait ? wait.seconds : step)));
		}

		// Calls a script's method by name, private ones too; like Unity, an exception is logged and
		// the frame goes on.
		internal static bool Call(MonoBehaviour script, string methodName) {
			var method = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (method == null) return false;
			try { method.Invoke(script, null); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
			return true;
		}
	}
}
