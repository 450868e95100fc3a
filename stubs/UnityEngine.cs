// Stand-in for the Unity engine's library (Unity 4 API): the members that src/ calls, doing the plain thing
// (no rendering, sound or physics), plus the fields that the host sets or reads: GameObject.all,
// Object.destroyed, GUI.lines and GUI.clicked, Application.level and Application.quit, Input.values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;
	// Objects that leave the open scene, with the game time they go at.
	public static Dictionary<GameObject, float> destroyed = new Dictionary<GameObject, float>();
	/// <summary>
	/// Unity takes any Object here, but this stub casts to GameObject, so passing a component
	/// throws; it also only records the time.
	/// </summary>
	public static void Destroy(Object obj, float t = 0) => destroyed[(GameObject)obj] = Time.time + t;
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
		GameObject o = (GameObject)original, copy = new GameObject(o.name, o.tag);
		foreach(Component c in o.components){ copy.AddComponent((Component)c.MemberwiseClone()); }
		copy.transform.position = position;
		return copy;
	}
}

public class GameObject : Object {
	// The open scene's objects.
	public static List<GameObject> all = new List<GameObject>();
	public string tag;
	public Transform transform;
	public List<Component> components = new List<Component>();
	public GameObject(string name, string tag = null){
		this.name = name;
		this.tag = tag;
		transform = new Transform{ gameObject = this };
		all.Add(this);
	}
	public T AddComponent<T>(T c) where T : Component { c.gameObject = this; components.Add(c); return c; }
	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
	public void SendMessage(string methodName, object value = null){
		foreach(Component c in components){
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(c, m.GetParameters().Length == 0 ? null : new object[]{ value });
		}
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public AudioSource audio => GetComponent<AudioSource>();
}

public class MonoBehaviour : Component {}
public class Collider : Component {}
public class AudioClip : Object {}
public class Collision { public Transform transform; }

public class Transform : Component {
	public Vector3 position;
	public Transform parent;
	public int childCount => GameObject.all.Count(g => g.transform.parent == this);
}

public class Rigidbody : Component {
	public Vector3 velocity;
	// Unit mass.
	public void AddForce(Vector3 force) => velocity = velocity + force * Time.deltaTime;
}

public class AudioSource : Component {
	public AudioClip clip;
	public void Play(){}
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
	public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	/// <summary>
	/// This is exact equality, unlike Unity, which treats vectors within a small tolerance as
	/// equal.
	/// </summary>
	public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta){
		Vector3 d = target - current;
		float m = d.magnitude;
		return m <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / m);
	}
	public override string ToString() => string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
}

public struct Quaternion {
	/// <summary>
	/// Returns the zero value whatever the angles, unlike Unity, which builds the rotation.
	/// </summary>
	public static Quaternion Euler(float x, float y, float z) => new Quaternion();
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
}

public struct Color {
	public float r, g, b;
	public Color(float r, float g, float b){ this.r = r; this.g = g; this.b = b; }
	public override string ToString() => string.Format("RGB({0}, {1}, {2})", r, g, b);
}

public class GUIStyleState { public Color textColor; }
public class GUIStyle { public GUIStyleState normal = new GUIStyleState(); }

public class GUISkin {
	Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
	public GUIStyle GetStyle(string name){ styles.TryAdd(name, new GUIStyle()); return styles[name]; }
}

public static class GUI {
	public static GUISkin skin;
	// What the frame shows, in drawing order, and the button clicked in it.
	public static List<string> lines = new List<string>();
	public static string clicked;
	public static void Label(Rect position, string text) => Box(position, text);
	public static void Label(Rect position, string text, GUIStyle style) => Box(position, string.IsNullOrEmpty(text) ? text : text + " " + style.normal.textColor);
	public static void Box(Rect position, string text){ if(!string.IsNullOrEmpty(text)){ lines.Add(text); } }
	public static bool Button(Rect position, string text){
		lines.Add("[" + text + "]");
		return text == clicked;
	}
}

public static class Screen {
	public const int width = 800, height = 600;
}

public static class Time {
	public static float timeScale = 1, unscaledDeltaTime = 0.02f, time;
	public static float deltaTime => unscaledDeltaTime * timeScale;
}

public static class Application {
	// The scene asked for, and whether quitting was.
	public static object level;
	public static bool quit;
	public static void LoadLevel(int index) => level = index;
	public static void LoadLevel(string name) => level = name;
	public static void Quit() => quit = true;
}

public static class PlayerPrefs {
	static Dictionary<string, int> values = new Dictionary<string, int>();
	public static int GetInt(string key) => values.GetValueOrDefault(key);
	public static void SetInt(string key, int value) => values[key] = value;
}

public static class Input {
	// This frame's values.
	public static Dictionary<string, float> values = new Dictionary<string, float>();
	/// <summary>
	/// An axis that was not set reads 0 here, whereas Unity throws for an axis it does not know.
	/// </summary>
	public static float GetAxisRaw(string axisName) => values.GetValueOrDefault(axisName);
	public static bool GetButton(string buttonName) => GetAxisRaw(buttonName) != 0;
	/// <summary>
	/// True on every frame the value is nonzero, unlike Unity, which is true only on the frame the
	/// button goes down.
	/// </summary>
	public static bool GetButtonDown(string buttonName) => GetButton(buttonName);
}

}
