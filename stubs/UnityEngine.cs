// Stand-in for the Unity 4 engine, which can't run here: the members the scripts and the example
// call, and the host's hooks in Engine. It keeps the scene, sends messages by name, runs frames and
// coroutines on scaled time, keeps PlayerPrefs in a file and records GUI calls; it has no physics
// and draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
public enum KeyCode { U, J, Space }
public enum Space { Self }

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public override string ToString() { return $"({x:0.####}, {y:0.####}, {z:0.####})"; }
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public override string ToString() { return $"({x}, {y}, {width}, {height})"; }
}

public class Texture { public int width, height; }
public class Texture2D : Texture { public Texture2D(int width, int height) { this.width = width; this.height = height; } }
public class GUISkin {}

public class GameObject {
	public string name, tag = "Untagged";
	public Transform transform;
	List<Component> components = new List<Component>();
	bool self = true;

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.scene.Add(this);
	}
	public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
	public void SetActive(bool value) { self = value; }
	public T AddComponent<T>() where T : Component, new() {
		var c = new T { gameObject = this };
		components.Add(c);
		return c;
	}
	public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
	public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
	public T GetComponentInChildren<T>() where T : Component {
		return GetComponent<T>() ?? Engine.scene.Where(g => g.transform.parent == transform)
			.Select(g => g.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
	}
	public Camera camera { get { return GetComponent<Camera>(); } }
	public void SendMessage(string message, object arg = null) {
		foreach (var b in GetComponents<MonoBehaviour>()) b.Call(message, arg);
	}
	public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
	public static GameObject FindGameObjectWithTag(string tag) { return Engine.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
}

public class Component {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
	public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
}

public class MonoBehaviour : Component {
	internal bool started;
	public void StartCoroutine(IEnumerator routine) { Engine.Resume(routine); }
	/// <summary>
	/// Unlike Unity, whose SendMessage also reaches private methods and by default logs an error
	/// when no receiver handles the message, GetMethod here finds only public methods and does
	/// nothing on a miss.
	/// </summary>
	internal void Call(string message, object arg = null) {
		var method = GetType().GetMethod(message);
		if (method != null) method.Invoke(this, method.GetParameters().Length > 0 ? new[] { arg } : null);
	}
}

public class Transform : Component {
	public Vector3 localPosition, localEulerAngles;
	Transform up;
	public Transform parent {
		get { return up; }
		set { var world = position; up = value; position = world; }
	}
	public Vector3 position {
		get { return up == null ? localPosition : up.position + localPosition; }
		set { localPosition = up == null ? value : value - up.position; }
	}
	public void LookAt(Transform target) {
		var d = target.position - position;
		localEulerAngles = new Vector3(-Degrees(Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z))), Degrees(Math.Atan2(d.x, d.z)), 0);
	}
	/// <summary>
	/// relativeTo is ignored and the angles are simply added. Unity composes the rotation as a
	/// quaternion, which gives different Euler angles once several axes turn.
	/// </summary>
	public void Rotate(float x, float y, float z, Space relativeTo) { localEulerAngles += new Vector3(x, y, z); }
	static float Degrees(double radians) { return (float)(radians * 180 / Math.PI); }
}

public class Rigidbody : Component { public Vector3 centerOfMass, velocity; }
public class Renderer : Component { public bool enabled = true; }
public class Collider : Component {}
public class WheelCollider : Collider { public float rpm, motorTorque, brakeTorque, steerAngle; }
public class Collision {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
}

public class Camera : Component {
	// Looking along +z with a 60 degree vertical field of view.
	public Vector3 ScreenToWorldPoint(Vector3 point) {
		float height = 2 * point.z * (float)Math.Tan(Math.PI / 6);
		float width = height * Screen.width / Screen.height;
		return transform.position + new Vector3((point.x / Screen.width - 0.5f) * width, (point.y / Screen.height - 0.5f) * height, point.z);
	}
}

public class WaitForSeconds {
	public float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public static class Time {
	public static float timeScale = 1;
	/// <summary>
	/// This is a fixed 0.02 s per frame; in Unity, deltaTime is the measured frame time scaled by
	/// timeScale.
	/// </summary>
	public static float deltaTime { get { return 0.02f * timeScale; } }
}

public static class Screen {
	public const int width = 800, height = 600;
}

public static class Input {
	public static Dictionary<string, float> axes = new Dictionary<string, float>();
	public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
	public static float GetAxis(string name) { return axes.TryGetValue(name, out var value) ? value : 0; }
	public static bool GetKey(KeyCode key) { return keys.Contains(key); }
}

public static class PlayerPrefs {
	const string file = "PlayerPrefs.txt";
	static Dictionary<string, int> Read() {
		return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
	}
	public static int GetInt(string key) { return Read().TryGetValue(key, out var value) ? value : 0; }
	public static void SetInt(string key, int value) {
		var all = Read();
		all[key] = value;
		File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
	}
	public static void DeleteAll() { File.Delete(file); }
}

public static class Application {
	public static int loadedLevel;
	public static string url;
	internal static int pending = -1;
	public static void LoadLevel(int level) { pending = level; }
	public static void OpenURL(string address) { url = address; }
}

public static class GUI {
	public static GUISkin skin;
	public static List<string> drawn = new List<string>();
	public static Vector3? click;
	public static void Label(Rect position, Texture image) { drawn.Add("label " + position); }
	public static bool Button(Rect position, string text) {
		drawn.Add("button " + text + " " + position);
		return click is Vector3 c && c.x >= position.x && c.x < position.x + position.width && c.y >= position.y && c.y < position.y + position.height;
	}
}

// The host's hooks: the scene, its builder, loading and one frame.
public static class Engine {
	public static List<GameObject> scene = new List<GameObject>();
	public static Action<int> build;
	static float now;
	static List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)>();

	public static void Load(int level) {
		scene.Clear();
		routines.Clear();
		Application.pending = -1;
		build(level);
		Application.loadedLevel = level;
		foreach (var g in scene.ToList()) g.SendMessage("OnLevelWasLoaded", level);
		Each(null);
	}

	public static void Frame() {
		GUI.drawn.Clear();
		Each(null);
		if (Time.timeScale > 0) Each("FixedUpdate");
		Each("Update");
		now += Time.deltaTime;
		foreach (var r in routines.Where(r => r.at <= now + 1e-4f).ToList()) {
			routines.Remove(r);
			Resume(r.routine);
		}
		Each("OnGUI");
		GUI.click = null;
		if (Application.pending >= 0) Load(Application.pending);
	}

	internal static void Resume(IEnumerator routine) {
		if (routine.MoveNext()) routines.Add((routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
	}

	// Starts each active script that hasn't started, then sends it the message.
	static void Each(string message) {
		foreach (var b in scene.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList()) {
			if (!b.gameObject.activeInHierarchy) continue;
			if (!b.started) {
				b.started = true;
				b.Call("Start");
			}
			if (message != null) b.Call(message);
		}
	}
}
}
