// Stand-in for the Unity engine: only the members that src/ uses, doing their real work (objects,
// the frame loop that calls the scripts' messages, prefs, time, scene loading). PlayerLoop and
// Input.Release are the host's handles and not Unity's.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// The first one on an active object of the loaded scene.
		/// </summary>
		public static T FindObjectOfType<T> () where T : Object {
			return PlayerLoop.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public void SetActive (bool value) {
			if(activeSelf && !value)
			{
				activeSelf = false;
				SendMessage("OnDisable");
			}
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Calls the method of that name, private or public, on every script of this object.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach(MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				script.Message(methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		internal void Message (string methodName, object value = null) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
			{
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public void Rotate (Vector3 eulers) {
			eulerAngles = new Vector3((eulerAngles.x + eulers.x) % 360, (eulerAngles.y + eulers.y) % 360, (eulerAngles.z + eulers.z) % 360);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	/// <summary>
	/// A physics contact; transform is the other body's.
	/// </summary>
	public class Collision {
		public Transform transform;
	}

	public class Collider : Component {
	}

	public class Texture : Object {
	}

	public class Sprite : Object {
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static int GetInt (string key) {
			return values.TryGetValue(key, out int value) ? value : 0;
		}

		public static bool HasKey (string key) {
			return values.ContainsKey(key);
		}

		public static void Save () {
		}

		public static void DeleteAll () {
			values.Clear();
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public enum KeyCode {
		Escape = 27
	}

	public static class Input {
		internal static HashSet<KeyCode> released = new HashSet<KeyCode>();

		public static bool GetKeyUp (KeyCode key) {
			return released.Contains(key);
		}

		/// <summary>
		/// The host's: the key reads as released during the next frame.
		/// </summary>
		public static void Release (KeyCode key) {
			released.Add(key);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine(message);
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static event Action quitting;

		/// <summary>
		/// The scene changes at the end of the frame.
		/// </summary>
		public static void LoadLevel (int index) {
			PlayerLoop.levelToLoad = index;
		}

		public static void LoadLevel (string name) {
			if(name == "Main Menu")
			{
				LoadLevel(1);
			}
			else
			{
				Debug.Log("Scene '" + name + "' is not in the build");
			}
		}

		public static void Quit () {
			if(quitting != null)
			{
				quitting();
			}
		}

		// There is no browser or network here.
		public static void OpenURL (string url) {
			Debug.Log("OpenURL " + url);
		}
	}

	/// <summary>
	/// The engine's frame loop, driven by the host: Frame runs one frame, Load builds a scene by
	/// its build index through buildScene.
	/// </summary>
	public static class PlayerLoop {
		public static Action<int> buildScene;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static int levelToLoad = -1;

		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			List<MonoBehaviour> scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach(MonoBehaviour script in scripts)
			{
				if(script.gameObject.activeSelf && !script.started)
				{
					script.started = true;
					script.Message("Start");
				}
			}
			foreach(MonoBehaviour script in scripts)
			{
				if(script.gameObject.activeSelf && script.started)
				{
					script.Message("Update");
				}
			}
			Input.released.Clear();
			if(levelToLoad >= 0)
			{
				Load(levelToLoad);
			}
		}

		public static void Load (int index) {
			foreach(GameObject o in objects.ToList())
			{
				o.SetActive(false);
			}
			objects.Clear();
			levelToLoad = -1;
			Application.loadedLevel = index;
			buildScene(index);
		}
	}
}
