// Stand-in for the Unity engine (Unity 4 API), which these machines cannot have: a plain stand-in with
// only the types and members that src/ and the other stubs call, and the host side (Engine) that the
// example and the tests drive: frame loop, messages, coroutines, invokes, level loading and input.
// Physics and rendering are not simulated; what a player would see or hear stays readable in the objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
	public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	public override string ToString() { return string.Format("({0:0.###}, {1:0.###})", x, y); }
}

public struct Vector3 {
	public float x, y, z;
	public static readonly Vector3 zero = new Vector3(0, 0, 0), up = new Vector3(0, 1, 0);
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	public override string ToString() { return string.Format("({0:0.###}, {1:0.###}, {2:0.###})", x, y, z); }
}

public struct Vector4 {
	public float x, y, z, w;
	public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public override string ToString() { return string.Format("({0}, {1}, {2}, {3})", x, y, z, w); }
}

// Rotations are kept as Euler angles: nothing here composes them.
public struct Quaternion {
	public Vector3 eulerAngles;
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	public override string ToString() { return string.Format("({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height); }
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public static class Mathf {
	public static float Abs(float f) { return Math.Abs(f); }
	public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
	public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
	// A critically damped spring that reaches the target in about smoothTime.
	public static float SmoothDamp(float current, float target, ref float velocity, float smoothTime) {
		// Unlike Unity's SmoothDamp, there is no maxSpeed argument and no check that stops the
		// value overshooting the target.
		float omega = 2f / Math.Max(0.0001f, smoothTime), x = omega * Time.deltaTime;
		float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x), change = current - target;
		float temp = (velocity + omega * change) * Time.deltaTime;
		velocity = (velocity - omega * temp) * exp;
		return target + (change + temp) * exp;
	}
}

public static class Random {
	public static System.Random source = new System.Random();
	public static int Range(int min, int max) { return source.Next(min, max); }
}

public static class Time {
	public static float deltaTime, time, timeScale = 1;
}

public static class Screen {
	/// <summary>
	/// Fixed at 800x480 here. In Unity these are the real screen size.
	/// </summary>
	public static int width = 800, height = 480;
}

public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }
public enum TouchPhase { Began, Moved, Ended, Canceled }
public enum HideFlags { None, HideAndDontSave }
public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
[Flags] public enum RigidbodyConstraints { FreezePositionX = 2, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32 }

public struct Touch {
	public int fingerId;
	public Vector2 position;
	public TouchPhase phase;
}

// The host presses a key or the mouse button for one frame, sets axes and touches.
public static class Input {
	public static Vector3 mousePosition;
	public static bool mouseDown;
	public static KeyCode? keyDown;
	public static Touch[] touches = new Touch[0];
	public static Dictionary<string, float> axes = new Dictionary<string, float>();
	/// <summary>
	/// Only one key can be down per frame here. Unity tracks any number.
	/// </summary>
	public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
	public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	/// <summary>
	/// An axis that was never set reads 0 here. Unity throws an ArgumentException for an axis not
	/// defined in its input settings.
	/// </summary>
	public static float GetAxis(string name) { float v; axes.TryGetValue(name, out v); return v; }
}

public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
	public static void LogError(object message) { Console.WriteLine("Error: " + message); }
}

public static class Application {
	public static int loadedLevel;
	public static void LoadLevel(string name) { Engine.pending = Engine.levels.FindIndex(l => l.name == name); }
	public static void LoadLevel(int index) { Engine.pending = index; }
}

public static class PlayerPrefs {
	/// <summary>
	/// Kept in memory only. Unity stores PlayerPrefs across runs of the game.
	/// </summary>
	public static SortedDictionary<string, object> all = new SortedDictionary<string, object>();
	public static int GetInt(string key, int defaultValue = 0) { object v; return all.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
	public static void SetInt(string key, int value) { all[key] = value; }
	public static void SetString(string key, string value) { all[key] = value; }
	public static void DeleteAll() { all.Clear(); }
}

public class WaitForSeconds {
	public float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) {} }
public class ExecuteInEditMode : Attribute {}
public class RequireComponent : Attribute { public RequireComponent(Type type) {} }

public class Object {
	[NonSerialized] internal bool destroyed;
	string _name;
	public virtual string name { get { return _name; } set { _name = value; } }
	public HideFlags hideFlags;

	public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
	public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
	public static bool operator !=(Object a, Object b) { return !(a == b); }
	public override bool Equals(object o) { return this == o as Object; }
	public override int GetHashCode() { return base.GetHashCode(); }

	public static void Destroy(Object o) { if (o) Engine.doomed.Add(o); }
	public static void DestroyImmediate(Object o) { Engine.Kill(o); }
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		// Only a GameObject can be cloned here. Unity also accepts a component and returns the
		// copy of that component.
		GameObject g = Engine.Clone((GameObject)original, null);
		g.name = original.name + "(Clone)";
		g.transform.position = position;
		g.transform.rotation = rotation;
		return g;
	}
}

public sealed class GameObject : Object {
	public string tag = "Untagged";
	public bool activeSelf = true;
	[NonSerialized] public List<Component> components = new List<Component>();

	public GameObject(string name) {
		this.name = name;
		AddComponent<Transform>();
		Engine.scene.Add(this);
	}
	public GameObject gameObject { get { return this; } }
	public Transform transform { get { return (Transform)components[0]; } }
	public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
	public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
	/// <summary>
	/// Only the flag changes here. Unity also calls OnDisable or OnEnable on the object's scripts.
	/// </summary>
	public void SetActive(bool value) { activeSelf = value; }

	public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
	public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
	// An object holds one Rigidbody: the engine refuses a second with an error.
	public Component AddComponent(Type type) {
		if (type == typeof(Rigidbody) && rigidbody) { Debug.LogError("The object " + name + " already contains the same component Rigidbody"); return null; }
		var c = (Component)Activator.CreateInstance(type);
		c.gameObject = this;
		components.Add(c);
		return c;
	}
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	public GUIText guiText { get { return GetComponent<GUIText>(); } }
	public Camera camera { get { return GetComponent<Camera>(); } }
	public Animation animation { get { return GetComponent<Animation>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public Collider collider { get { return GetComponent<Collider>(); } }

	public void SendMessage(string methodName) { Send(methodName, null, true, false); }
	public void SendMessage(string methodName, object value) { Send(methodName, new[] { value }, true, false); }
	public void SendMessage(string methodName, SendMessageOptions options) { Send(methodName, null, options == SendMessageOptions.RequireReceiver, false); }
	public void BroadcastMessage(string methodName, object value) { Send(methodName, new[] { value }, true, true); }
	void Send(string methodName, object[] args, bool require, bool broadcast) {
		bool received = false;
		foreach (var g in broadcast ? Tree().ToList() : new List<GameObject> { this })
			foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
				received |= b.Call(methodName, args);
		if (!received && require) Debug.LogError("SendMessage " + methodName + " has no receiver!");
	}
	internal IEnumerable<GameObject> Tree() {
		return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
	}

	public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
	/// <summary>
	/// A tag that is not defined gives null in this stub. Unity throws instead.
	/// </summary>
	public static GameObject FindWithTag(string tag) { return Engine.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
}

public class Component : Object {
	[NonSerialized] public GameObject gameObject;
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	public string tag { get { return gameObject.tag; } }
	public Transform transform { get { return gameObject.transform; } }
	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	public AudioSource audio { get { return gameObject.audio; } }
	public GUITexture guiTexture { get { return gameObject.guiTexture; } }
	public GUIText guiText { get { return gameObject.guiText; } }
	public Camera camera { get { return gameObject.camera; } }
	public Animation animation { get { return gameObject.animation; } }
	public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	public Collider collider { get { return gameObject.collider; } }
	public override string ToString() { return GetType().Name; }
}

// Positions add up the parents' positions; rotation and scale of a parent are not applied.
public class Transform : Component {
	public Vector3 localPosition, localEulerAngles;
	[NonSerialized] Transform _parent;
	[NonSerialized] public List<Transform> children = new List<Transform>();

	public Vector3 position {
		get { return _parent == null ? localPosition : _parent.position + localPosition; }
		set { localPosition = _parent == null ? value : value - _parent.position; }
	}
	public Quaternion rotation { get { return new Quaternion { eulerAngles = localEulerAngles }; } set { localEulerAngles = value.eulerAngles; } }
	public Transform parent {
		get { return _parent; }
		set { Vector3 p = position; SetParent(value); position = p; }
	}
	internal void SetParent(Transform p) {
		if (_parent != null) _parent.children.Remove(this);
		_parent = p;
		if (p != null) p.children.Add(this);
	}
	/// <summary>
	/// Adds to localPosition directly. Unity's Translate moves along the object's own rotated axes
	/// by default.
	/// </summary>
	public void Translate(float x, float y, float z) { localPosition += new Vector3(x, y, z); }
	public void Rotate(float x, float y, float z) { localEulerAngles += new Vector3(x, y, z); }
	/// <summary>
	/// Returns the direction unchanged. Unity rotates it by the transform's rotation.
	/// </summary>
	public Vector3 TransformDirection(Vector3 direction) { return direction; }
	public override string ToString() { return "Transform " + position + " angles " + localEulerAngles; }
}

public class Behaviour : Component {
	bool _enabled = true;
	public bool enabled {
		get { return _enabled; }
		set {
			// Only disabling calls a method here. Unity also calls OnEnable when a script is
			// enabled again.
			if (_enabled && !value && this is MonoBehaviour) ((MonoBehaviour)this).Call("OnDisable", null);
			_enabled = value;
		}
	}
	public override string ToString() { return GetType().Name + (enabled ? "" : " (off)"); }
}

public class MonoBehaviour : Behaviour {
	class Routine { public IEnumerator e; public string name; public double wake; public int frame; }
	class Invocation { public string method; public double at; public float rate; }
	[NonSerialized] internal bool started;
	[NonSerialized] List<Routine> routines = new List<Routine>();
	[NonSerialized] List<Invocation> invocations = new List<Invocation>();
	static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

	MethodInfo Method(string name) {
		string key = GetType().FullName + "." + name;
		MethodInfo m;
		if (!methods.TryGetValue(key, out m))
			methods[key] = m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		return m;
	}
	// Calls the method of that name, private too; one that returns IEnumerator starts as a coroutine.
	// An exception is logged, as the engine does, and the frame goes on.
	internal bool Call(string name, object[] args) {
		MethodInfo m = Method(name);
		if (m == null) return false;
		try {
			object r = m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
			if (r is IEnumerator) StartCoroutine((IEnumerator)r);
		} catch (TargetInvocationException e) {
			Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + GetType().Name + "." + name);
		}
		return true;
	}

	public static void print(object message) { Debug.Log(message); }

	public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Method(methodName).Invoke(this, null), methodName); }
	public void StartCoroutine(IEnumerator routine) { StartCoroutine(routine, null); }
	void StartCoroutine(IEnumerator routine, string name) {
		var r = new Routine { e = routine, name = name };
		if (Step(r)) routines.Add(r);
	}
	// Stops the coroutines that StartCoroutine started by that name.
	public void StopCoroutine(string methodName) { routines.RemoveAll(r => r.name == methodName); }
	bool Step(Routine r) {
		if (!r.e.MoveNext()) return false;
		// Any yielded value other than WaitForSeconds waits one frame here. Unity waits longer on
		// some values, such as another coroutine, which it waits on until that coroutine finishes.
		var wait = r.e.Current as WaitForSeconds;
		r.wake = Engine.clock + (wait == null ? 0 : wait.seconds);
		r.frame = Engine.frame;
		return true;
	}

	public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }
	public void InvokeRepeating(string methodName, float time, float repeatRate) {
		invocations.Add(new Invocation { method = methodName, at = Engine.clock + time, rate = repeatRate });
	}
	public void CancelInvoke(string methodName) { invocations.RemoveAll(i => i.method == methodName); }

	internal void RunTimers() {
		foreach (var r in routines.ToList())
			if (r.frame < Engine.frame && r.wake <= Engine.clock + 1e-5 && routines.Contains(r) && !Step(r)) routines.Remove(r);
		foreach (var i in invocations.ToList()) {
			if (i.at > Engine.clock + 1e-5 || !invocations.Contains(i)) continue;
			if (i.rate > 0) i.at += i.rate; else invocations.Remove(i);
			Call(i.method, null);
		}
	}
}

public class GUIElement : Behaviour {
	public Color color = new Color(0.5f, 0.5f, 0.5f, 1);
	// transform.position x and y are viewport units; a GUITexture's pixelInset is added in pixels.
	public Rect GetScreenRect() {
		// A GUIText gets a zero-size rect here. Unity gives the bounds of its text.
		Rect inset = this is GUITexture ? ((GUITexture)this).pixelInset : new Rect();
		Vector3 p = transform.position;
		return new Rect(p.x * Screen.width + inset.x, p.y * Screen.height + inset.y, inset.width, inset.height);
	}
}

public class GUITexture : GUIElement {
	public Rect pixelInset;
	public Texture texture;
	public override string ToString() { return "GUITexture " + GetScreenRect() + " texture " + texture + " alpha " + color.a + (enabled ? "" : " (off)"); }
}

public class GUIText : GUIElement {
	public string text = "";
	public int fontSize;
	public override string ToString() { return "GUIText \"" + text + "\" size " + fontSize + " alpha " + color.a + (enabled ? "" : " (off)"); }
}

public class GUISkin : Object {}

// What OnGUI draws this frame.
public static class GUI {
	public static GUISkin skin;
	public static List<string> labels = new List<string>();
	public static void Label(Rect position, string text) { labels.Add("\"" + text + "\" at " + position); }
}

public class AudioClip : Object { public override string ToString() { return name; } }
public class Texture : Object { public override string ToString() { return name; } }

public class AudioSource : Behaviour {
	public AudioClip clip;
	public float volume = 1;
	public bool isPlaying;
	/// <summary>
	/// isPlaying stays true once set. Unity clears it when a clip that does not loop ends.
	/// </summary>
	public void Play() { isPlaying = true; }
	public override string ToString() { return "AudioSource " + (isPlaying ? "playing " : "clip ") + clip + " volume " + volume + (enabled ? "" : " (off)"); }
}

public class Animation : Behaviour {
	public string clip, playing, queued;
	public void Play() { playing = clip; }
	public void CrossFade(string animation) { playing = animation; }
	public void CrossFadeQueued(string animation) { queued = animation; }
	public override string ToString() { return "Animation " + playing + (queued != null ? " then " + queued : ""); }
}

public class Camera : Behaviour {
	// The destinations of the last frame's OnRenderImage calls, in order.
	[NonSerialized] public List<RenderTexture> blits = new List<RenderTexture>();
	public override string ToString() { return "Camera" + (enabled ? "" : " (off)") + string.Concat(blits.Select(b => "\n    " + b)); }
}

public class Rigidbody : Component {
	public Vector3 velocity;
	public bool useGravity = true, freezeRotation;
	public RigidbodyConstraints constraints;
	// The velocity is only kept: one fixed step of 0.02 s on a mass of 1.
	public void AddForce(Vector3 force) { velocity += force * 0.02f; }
	public override string ToString() { return "Rigidbody velocity " + velocity + " gravity " + useGravity; }
}

public class Collider : Component {}
public class CapsuleCollider : Collider {
	public float height = 2.5f;
	public Vector3 center;
	public override string ToString() { return "CapsuleCollider height " + height + " center " + center; }
}
public class CharacterController : Collider {
	public bool isGrounded;
	/// <summary>
	/// Moves with no collision and never sets isGrounded. Unity's CharacterController does both.
	/// </summary>
	public void Move(Vector3 motion) { transform.position += motion; }
}

/// <summary>
/// Every shader reports support here, as SystemInfo reports image-effect support, whatever the
/// machine. In Unity both depend on the hardware.
/// </summary>
public class Shader : Object { public bool isSupported = true; }

public class Material : Object {
	public Shader shader;
	public Dictionary<string, object> properties = new Dictionary<string, object>();
	public Material(Shader shader) { this.shader = shader; name = shader.name; }
	public void SetTexture(string name, Texture value) { properties[name] = value; }
	public void SetFloat(string name, float value) { properties[name] = value; }
	public void SetVector(string name, Vector4 value) { properties[name] = value; }
}

public class RenderTexture : Texture {
	public Material material;
	public Dictionary<string, object> properties;
	public override string ToString() { return name + " blit with " + (material == null ? "nothing" : material.name + string.Concat(properties.Select(p => " " + p.Key + "=" + p.Value))); }
}

public static class Graphics {
	public static void Blit(RenderTexture source, RenderTexture dest, Material mat) {
		dest.material = mat;
		dest.properties = new Dictionary<string, object>(mat.properties);
	}
}

public static class SystemInfo {
	public static bool supportsImageEffects = true;
}

// The host side: the levels, the scene, the frame loop.
public static class Engine {
	public static List<(string name, Action build)> levels = new List<(string, Action)>();
	public static List<GameObject> scene = new List<GameObject>();
	public static int frame, loads;
	public static double clock;
	internal static int? pending;
	internal static List<Object> doomed = new List<Object>();

	// Empties the scene and runs the builder of that level.
	public static void Load(int index) {
		foreach (var g in scene.ToList()) Kill(g);
		scene.Clear();
		Application.loadedLevel = index;
		loads++;
		levels[index].build();
	}

	// An object made as a prefab for Instantiate stays out of the scene.
	public static void Prefab(GameObject g) {
		foreach (var o in g.Tree()) scene.Remove(o);
	}

	static List<MonoBehaviour> Live() {
		return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
	}
	static void Each(string method) {
		foreach (var b in Live()) if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) b.Call(method, null);
	}

	// One frame of 0.02 s unscaled time.
	public static void Frame() {
		frame++;
		Time.deltaTime = 0.02f * Time.timeScale;
		clock += Time.deltaTime;
		Time.time = (float)clock;
		foreach (var b in Live().Where(b => !b.started)) { b.started = true; b.Call("Start", null); }
		// FixedUpdate runs once per frame here. Unity runs it on its own fixed-time clock, zero or
		// more times per frame.
		if (Time.timeScale != 0) Each("FixedUpdate");
		Each("Update");
		Each("LateUpdate");
		GUI.labels.Clear();
		Each("OnGUI");
		foreach (var cam in scene.Where(g => g.activeInHierarchy && g.camera && g.camera.enabled).Select(g => g.camera).ToList()) {
			cam.blits.Clear();
			var source = new RenderTexture { name = "frame" };
			foreach (var b in Live().Where(b => b.gameObject == cam.gameObject)) {
				var dest = new RenderTexture { name = b.GetType().Name };
				if (b.Call("OnRenderImage", new object[] { source, dest })) { cam.blits.Add(dest); source = dest; }
			}
		}
		foreach (var b in scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
			if (!b.destroyed) b.RunTimers();
		foreach (var o in doomed.ToList()) Kill(o);
		doomed.Clear();
		if (pending != null) { int level = pending.Value; pending = null; Load(level); }
	}

	internal static void Kill(Object o) {
		if (!o) return;
		var g = o as GameObject;
		if (g != null) {
			foreach (var c in g.transform.children.ToList()) Kill(c.gameObject);
			g.transform.SetParent(null);
			scene.Remove(g);
			foreach (var c in g.components) End(c);
		} else if (o is Component) {
			End((Component)o);
			((Component)o).gameObject.components.Remove((Component)o);
		}
		o.destroyed = true;
	}
	static void End(Component c) {
		var b = c as MonoBehaviour;
		// Only OnDisable is called. Unity also calls OnDestroy on a destroyed script.
		if (b != null && b.enabled) b.Call("OnDisable", null);
		c.destroyed = true;
	}

	// Copies the object, its components' fields and its children.
	internal static GameObject Clone(GameObject original, Transform parent) {
		var g = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
		foreach (var c in original.components)
			Copy(c, c is Transform ? g.transform : g.AddComponent(c.GetType()));
		g.transform.SetParent(parent);
		foreach (var child in original.transform.children) Clone(child.gameObject, g.transform);
		return g;
	}
	static void Copy(object from, object to) {
		for (Type t = from.GetType(); t != typeof(object); t = t.BaseType)
			foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(to, f.GetValue(from));
	}
}
}
