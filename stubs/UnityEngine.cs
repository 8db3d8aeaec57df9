// Plain stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.Events): the members
// that the scripts call, and Engine, which does the host's part (the scene order, one frame, a clean
// start). No physics, rendering or sound: the values that the scripts set are their results.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The host: the objects in the scene, the build's scene list, and the frame loop.
	/// </summary>
	public static class Engine {

		public static string[] scenes = new string[0];
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static int frame;
		internal static int? loaded;

		/// <summary>
		/// One frame of dt seconds: OnLevelWasLoaded after a load, Start once, Update, the due
		/// Invoke calls, the async loads and the coroutines.
		/// </summary>
		public static void Frame(float dt) {
			frame++;
			Time.deltaTime = dt;
			Time.time += dt;
			Time.timeSinceLevelLoad += dt;
			if (loaded is int level) {
				loaded = null;
				foreach (var o in objects.ToList()) o.SendMessage("OnLevelWasLoaded", level);
			}
			foreach (var b in Behaviours()) {
				if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; b.Call("Start"); }
			}
			foreach (var b in Behaviours()) {
				if (b.gameObject.activeInHierarchy) b.Call("Update");
			}
			foreach (var i in invokes.Where(i => i.time <= Time.time).ToList()) {
				invokes.Remove(i);
				if (!i.owner.gameObject.destroyed) i.owner.Call(i.method);
			}
			foreach (var op in loads.Where(op => op.frame < frame && op.allowSceneActivation).ToList()) {
				loads.Remove(op);
				op.isDone = true;
				Application.LoadLevel(op.level);
			}
			foreach (var c in coroutines.ToList()) {
				if (c.routine.Current is AsyncOperation op && !op.isDone) continue;
				if (c.owner.gameObject.destroyed || !c.routine.MoveNext()) coroutines.Remove(c);
			}
		}

		/// <summary>
		/// Empties the scene, the prefs, the timers and the clock, as a new start of the game does.
		/// </summary>
		public static void Reset() {
			objects.Clear(); invokes.Clear(); coroutines.Clear(); loads.Clear(); PlayerPrefs.values.Clear();
			frame = 0; loaded = null;
			Time.deltaTime = Time.time = Time.timeSinceLevelLoad = 0;
			Application.loadedLevelName = null;
		}

		static List<MonoBehaviour> Behaviours() {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}
	}

	public class Object {

		public string name;

		/// <summary>
		/// Destruction here is immediate and takes only a GameObject, so passing a component throws
		/// an invalid cast; Unity accepts components too and defers destruction until after the
		/// current frame's updates.
		/// </summary>
		public static void Destroy(Object obj) {
			((GameObject)obj).Remove();
		}

		public static void DontDestroyOnLoad(Object target) {
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {

		internal List<Component> components = new List<Component>();
		internal bool kept, destroyed, activeSelf = true;
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Only exact names match here; Unity's GameObject.Find also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// Calls the method on every behaviour of this object, private ones too.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			// A method that no behaviour has is skipped without a message, unlike Unity, whose
			// default SendMessage logs an error when no receiver is found.
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value == null ? null : new[] { value });
		}

		internal void Remove() {
			destroyed = true;
			Engine.objects.Remove(this);
			foreach (var child in transform.children.ToList()) child.gameObject.Remove();
			transform.parent = null;
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {

		public Vector3 position;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) {
			return children[index];
		}

		public Transform FindChild(string name) {
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}
	}

	public class MonoBehaviour : Component {

		internal bool started;

		internal object Call(string method, params object[] args) {
			return GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}

		public void Invoke(string methodName, float time) {
			Engine.invokes.Add((this, methodName, Time.time + time));
		}

		/// <summary>
		/// Runs the coroutine to its first yield now, and on from there once a frame.
		/// </summary>
		public void StartCoroutine(string methodName) {
			var routine = (IEnumerator)Call(methodName);
			if (routine.MoveNext()) Engine.coroutines.Add((this, routine));
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Application {

		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Destroys every root object not kept by DontDestroyOnLoad; the next frame sends
		/// OnLevelWasLoaded with the level's index in Engine.scenes.
		/// </summary>
		public static void LoadLevel(string name) {
			foreach (var o in Engine.objects.ToList()) {
				if (!o.kept && o.transform.parent == null) Object.Destroy(o);
			}
			loadedLevelName = name;
			// A name missing from Engine.scenes still empties the scene here and sends
			// OnLevelWasLoaded with index -1, whereas Unity refuses a level not in the build
			// settings and logs an error.
			Engine.loaded = Array.IndexOf(Engine.scenes, name);
			Time.timeSinceLevelLoad = 0;
		}

		public static AsyncOperation LoadLevelAsync(string name) {
			var op = new AsyncOperation { level = name, frame = Engine.frame };
			Engine.loads.Add(op);
			return op;
		}
	}

	/// <summary>
	/// An async load: it ends on a later frame, once allowSceneActivation is set.
	/// </summary>
	public class AsyncOperation {
		public bool allowSceneActivation;
		public bool isDone { get; internal set; }
		internal string level;
		internal int frame;
	}

	public static class PlayerPrefs {

		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key) {
			return values.TryGetValue(key, out var value) && value is T t ? t : default;
		}

		public static int GetInt(string key) { return Get<int>(key); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key) { return Get<float>(key); }
		public static void SetFloat(string key, float value) { values[key] = value; }
		/// <summary>
		/// A missing key gives null in this stub, unlike Unity, which returns an empty string.
		/// </summary>
		public static string GetString(string key) { return Get<string>(key); }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public struct Color {

		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color white => new Color(1, 1, 1, 1);
		public static Color blue => new Color(0, 0, 1, 1);

		public override string ToString() {
			return $"RGBA({r:F2}, {g:F2}, {b:F2}, {a:F2})";
		}
	}

	public struct Vector2 {

		public float x, y;

		public Vector2(float x, float y) {
			this.x = x; this.y = y;
		}

		public static Vector2 operator *(Vector2 v, float d) {
			return new Vector2(v.x * d, v.y * d);
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}
	}

	public class Material {
		public Color color;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer {
		public Color color;
	}

	public class ParticleSystem : Component {
		public Color startColor;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collider2D : Component {
	}

	/// <summary>
	/// Remembers the triggers set, in order.
	/// </summary>
	public class Animator : Component {

		public List<string> triggers = new List<string>();

		public void SetTrigger(string name) {
			triggers.Add(name);
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {

		public AudioClip clip;
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}
	}
}

namespace UnityEngine.Events {

	public delegate void UnityAction();

	public class UnityEvent {

		UnityAction calls;

		public void AddListener(UnityAction call) {
			calls += call;
		}

		public void Invoke() {
			calls?.Invoke();
		}
	}
}

namespace UnityEngine.UI {

	public class Button : Component {
		public Events.UnityEvent onClick = new Events.UnityEvent();
		public bool interactable = true;
	}

	public class Image : Component {
		public Color color;
	}

	public class Text : Component {
		public string text;
	}
}
