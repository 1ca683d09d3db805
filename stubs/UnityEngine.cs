// Stand-in for the Unity engine: not the engine, only the members that src/ and the host call.
// Each effect that a player would see or hear writes one line through Debug.Log.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public GUITexture guiTexture { get { return (GUITexture)gameObject.GetComponent(typeof(GUITexture)); } }
		public AudioSource audio { get { return (AudioSource)gameObject.GetComponent(typeof(AudioSource)); } }
	}

	public class MonoBehaviour : Component { }

	public class GameObject : Object
	{
		static List<GameObject> all = new List<GameObject>();
		List<Component> components = new List<Component>();
		// Left as a field, so the host can make a scene object inactive without a log line.
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
		}

		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		/// <summary>
		/// Creates the component with its constructor alone and calls no Awake, unlike Unity, which
		/// calls Awake on a script added to an active object.
		/// </summary>
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject o in all)
				if (o.activeSelf && o.name == name)
					return o;
			return null;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Debug.Log(name + " SetActive " + value);
		}

		// Calls the method on every script of this object; a returned IEnumerator is run to its
		// end, each WaitForSeconds waited out.
		public void SendMessage(string method)
		{
			bool received = false;
			foreach (Component c in components)
			{
				// Only public parameterless methods are found, unlike Unity's SendMessage, which
				// also reaches private methods.
				var m = c.GetType().GetMethod(method, Type.EmptyTypes);
				if (m == null)
					continue;
				received = true;
				IEnumerator e = m.Invoke(c, null) as IEnumerator;
				// The coroutine runs to its end inside this call, and each wait blocks the thread,
				// unlike Unity, which resumes a coroutine on later frames.
				while (e != null && e.MoveNext())
					if (e.Current is WaitForSeconds)
						System.Threading.Thread.Sleep((int)(((WaitForSeconds)e.Current).seconds * 1000));
			}
			if (!received)
				Debug.Log("SendMessage " + method + " has no receiver: " + name);
		}
	}

	public class Texture2D : Object { }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;
		public Texture2D texture { set { Debug.Log(name + " texture " + (value == null ? "none" : value.name)); } }

		public bool HitTest(Vector2 p)
		{
			return p.x >= pixelInset.x && p.x < pixelInset.x + pixelInset.width && p.y >= pixelInset.y && p.y < pixelInset.y + pixelInset.height;
		}
	}

	public class GUIText : Component
	{
		public string text { set { Debug.Log(name + " text " + value); } }
	}

	public class AudioSource : Component
	{
		public void Play() { Debug.Log(name + " Play"); }
		public void Stop() { Debug.Log(name + " Stop"); }
	}

	public class Animation : Component
	{
		public void Play(string clip) { Debug.Log(name + " Play " + clip); }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static void SetInt(string key, int value) { ints[key] = value; Debug.Log("PlayerPrefs " + key + " = " + value); }
		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static void DeleteAll() { ints.Clear(); }
	}

	public enum TouchPhase { Began, Ended }

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// The host sets touches and key for one frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static KeyCode key;
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int i) { return touches[i]; }
		public static bool GetKeyDown(KeyCode k) { return k == key; }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static string loadedLevelName, url;
		public static bool quit;
		public static void LoadLevel(string level) { loadedLevelName = level; Debug.Log("LoadLevel " + level); }
		public static void OpenURL(string address) { url = address; Debug.Log("OpenURL " + address); }
		public static void Quit() { quit = true; Debug.Log("Quit"); }
	}

	public static class Time
	{
		static float scale = 1;
		public static float timeScale { get { return scale; } set { scale = value; Debug.Log("timeScale " + value); } }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		// Like the engine's, the maximum is excluded.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
