// Plain stand-in for the Unity engine, which is not rebuilt here: only the members that the scripts
// in src/ and the player call, with the engine's rules kept plain. Engine runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed, kept;
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;
		/// <summary>
		/// Unlike Unity, which destroys components too and defers destruction to the end of the
		/// frame, this stub ignores anything but a GameObject and removes it at once.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is not GameObject g) return;
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
			Engine.objects.Remove(g);
		}
		public static void DontDestroyOnLoad(Object o) => o.kept = true;
		public static Object FindObjectOfType(Type type) =>
			Engine.Active().SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new();
		public string tag;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			c.Call("Awake");
			return c;
		}
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) => activeSelf = value;
		/// <summary>
		/// Unlike Unity, which by default logs an error when no component has the method, a message
		/// with no receiver silently does nothing here.
		/// </summary>
		public void SendMessage(string method) => components.ToList().ForEach(c => c.Call(method));
		public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessage(string method) => gameObject.SendMessage(method);
		internal object Call(string method) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void StartCoroutine(string method) => Engine.Resume(this, (IEnumerator)Call(method));
	}

	public class Transform : Component
	{
		Vector3 angles;
		public Vector3 localEulerAngles
		{
			get => new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z));
			set => angles = value;
		}
		public void Rotate(float x, float y, float z) => angles = new Vector3(angles.x + x, angles.y + y, angles.z + z);
		static float Wrap(float angle) => (angle % 360 + 360) % 360;
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;
		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("play " + clip.name);
		}
		public void Stop()
		{
			isPlaying = false;
			Console.WriteLine("stop " + clip.name);
		}
	}

	public class Texture : Object { }
	public class GUISkin { }
	public class GUIStyle
	{
		public string name;
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero => new Vector3(0, 0, 0);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	/// <summary>Keeps the translation and scale of TRS, all that the GUI uses.</summary>
	public struct Matrix4x4
	{
		Vector3 position, scale;
		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) =>
			new Matrix4x4 { position = position, scale = scale };
		internal Rect Apply(Rect r) =>
			new Rect(r.x * scale.x + position.x, r.y * scale.y + position.y, r.width * scale.x, r.height * scale.y);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;
		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	public static class Time
	{
		public static float time, timeScale = 1;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static KeyCode keyDown;
		public static float mouseX, mouseY;
		public static bool GetKeyDown(KeyCode key) => key == keyDown;
		public static float GetAxis(string axis) => axis == "Mouse X" ? mouseX : axis == "Mouse Y" ? mouseY : 0;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Unlike Unity's PlayerPrefs, the values live only in memory, and Engine.Reset clears
		/// them.
		/// </summary>
		internal static readonly Dictionary<string, int> ints = new();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine("log: " + message);
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Engine.pendingScene = name;
		public static void Quit()
		{
			Engine.quit = true;
			Console.WriteLine("quit");
		}
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
		/// <summary>What the last GUI pass drew; a pending click is taken by the first button under it.</summary>
		public static readonly List<(string kind, string style, Rect rect, string text)> drawn = new();
		public static (float x, float y)? click;
		public static void Box(Rect position, string text, GUIStyle style) => Draw("Box", position, text, style);
		public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", position, text, style);
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			var rect = Draw("Button", position, text, style);
			if (click is not { } p || !rect.Contains(p.x, p.y)) return false;
			click = null;
			return true;
		}
		static Rect Draw(string kind, Rect position, string text, GUIStyle style)
		{
			var rect = matrix.Apply(position);
			drawn.Add((kind, style.name, rect, text));
			return rect;
		}
	}

	/// <summary>
	/// The engine's loop: Start once, then Update, due coroutines and OnGUI for the behaviours on
	/// active objects; a level load at the end of the frame keeps only DontDestroyOnLoad objects and
	/// has sceneLoader build the new scene.
	/// </summary>
	public static class Engine
	{
		public const float frameTime = 0.02f;
		public static readonly List<GameObject> objects = new();
		public static Action<string> sceneLoader;
		public static string scene;
		public static bool quit;
		internal static string pendingScene;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> routines = new();

		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			PlayerPrefs.ints.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Screen.width = 1024;
			Screen.height = 768;
			quit = false;
			pendingScene = null;
		}

		public static GameObject[] Active() => objects.Where(o => o.activeSelf).ToArray();
		static MonoBehaviour[] Behaviours() => Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

		public static void Frame()
		{
			foreach (var b in Behaviours())
				if (b && !b.started)
				{
					b.started = true;
					b.Call("Start");
				}
			foreach (var b in Behaviours())
				if (b) b.Call("Update");
			foreach (var r in routines.ToArray())
				if (Time.time >= r.resumeAt)
				{
					routines.Remove(r);
					Resume(r.owner, r.routine);
				}
			// A click gets a GUI pass of its own before the repaint pass, whose drawing is what shows.
			for (int pass = GUI.click == null ? 1 : 0; pass < 2; pass++)
			{
				GUI.drawn.Clear();
				foreach (var b in Behaviours())
					if (b) b.Call("OnGUI");
				GUI.click = null;
			}
			Input.keyDown = KeyCode.None;
			Input.mouseX = Input.mouseY = 0;
			// Unlike Unity, which advances by real elapsed time, time moves a fixed 0.02 seconds
			// per frame, times timeScale.
			Time.time += frameTime * Time.timeScale;
			if (pendingScene != null) Load(pendingScene);
		}

		public static void Load(string name)
		{
			scene = name;
			pendingScene = null;
			foreach (var o in objects.ToArray())
				if (!o.kept) Object.Destroy(o);
			Console.WriteLine("load " + scene);
			sceneLoader(scene);
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (owner && routine.MoveNext())
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}
}
