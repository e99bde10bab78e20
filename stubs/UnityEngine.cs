// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: only the types and members
// that the scripts call, doing the work they rely on. Engine, at the bottom, is not Unity's API: it
// is what the example program uses to play the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool gone;
		internal virtual bool Gone => gone;

		/// <summary>
		/// Only GameObjects can be copied here: a component throws InvalidCastException, while
		/// Unity clones the component's GameObject and returns the new component.
		/// </summary>
		public static Object Instantiate(Object original) => ((GameObject)original).Copy(null, "(Clone)");
		/// <summary>
		/// Removal waits for the first frame at or past the delay; passing a component throws here,
		/// while Unity removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Engine.timers.Add((Time.now + (decimal)t, (GameObject)obj));

		static bool Alive(Object o) => !(o is null) && !o.Gone;
		public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any tag string is accepted here, unlike Unity, which throws when a tag isn't defined.
		/// </summary>
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		internal GameObject Copy(Transform parent, string suffix = "")
		{
			var g = new GameObject(name + suffix) { tag = tag, active = active };
			// Skipping the Transform leaves a copy's position and eulerAngles at zero, while
			// Unity's Instantiate keeps the original's pose.
			foreach (var c in components.Skip(1))
				g.components.Add(c.CopyTo(g));
			g.transform.SetParent(parent, false);
			foreach (var child in transform.children.ToArray())
				child.gameObject.Copy(g.transform);
			return g;
		}

		internal void Remove()
		{
			gone = true;
			Engine.scene.Remove(this);
			transform.SetParent(null, false);
			foreach (var child in transform.children.ToArray())
				child.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal override bool Gone => gameObject.Gone;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component CopyTo(GameObject g)
		{
			// A shallow copy: fields that point at objects inside the original still point there,
			// while Unity remaps them to the clone's own objects.
			var c = (Component)MemberwiseClone();
			c.gameObject = g;
			return c;
		}
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		public Transform parent { get; private set; }
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// worldPositionStays is ignored; Unity recomputes local values to keep the world pose when
		/// it is true.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		public Transform GetChild(int i) => children[i];
		public int GetChildCount() => children.Count;
	}

	public record struct Vector3(float x, float y, float z);

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		internal static decimal now;
		public static float time => (float)now;
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.key == key;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(string name) => Engine.pending = name;
		public static void LoadLevel(int index) => Engine.pending = Engine.scenes[index];
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

		public static void Quit()
		{
			Console.WriteLine("Quit");
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.json";
		static readonly Dictionary<string, int> ints = File.Exists(file)
			? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(file))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
		/// <summary>
		/// Values stay in memory until Save writes the file; Unity also saves them when the
		/// application quits.
		/// </summary>
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void Save() => File.WriteAllText(file, JsonSerializer.Serialize(ints));
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Handheld
	{
		public static void Vibrate() => Console.WriteLine("Vibrate");
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound " + clip?.name);
		public void Play() => Console.WriteLine("Play " + gameObject.name);
		public void Stop() => Console.WriteLine("Stop " + gameObject.name);
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Collider : Component { }

	/// <summary>Plays the scenes: lays one out, runs frames, presses keys and calls scripts' methods.</summary>
	public static class Engine
	{
		public static string[] scenes;
		public static Action<string> layOut;
		public static bool quit;
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static string pending;
		internal static KeyCode key;
		internal static readonly List<(decimal at, GameObject obj)> timers = new List<(decimal, GameObject)>();
		static readonly List<(decimal at, MonoBehaviour owner, IEnumerator routine)> routines = new List<(decimal, MonoBehaviour, IEnumerator)>();

		public static void Load(string name)
		{
			foreach (var o in scene.ToArray())
				o.Remove();
			pending = null;
			timers.Clear();
			routines.Clear();
			Application.loadedLevel = Array.IndexOf(scenes, name);
			Console.WriteLine("Scene " + name);
			layOut(name);
		}

		public static void Press(KeyCode k) => key = k;

		/// <summary>Calls the method on every active script that has it: Start only on scripts not yet started, any other only on started ones.</summary>
		public static void Send(string method, params object[] args)
		{
			var scripts = scene.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>());
			foreach (var s in scripts.Where(s => s.started != (method == "Start")))
			{
				s.started = true;
				s.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(s, args);
			}
		}

		public static void Frame(float length)
		{
			Time.now += (decimal)(length * Time.timeScale);
			Send("Start");
			Send("Update");
			foreach (var r in routines.ToArray().Where(r => r.at <= Time.now))
			{
				routines.Remove(r);
				Resume(r.owner, r.routine);
			}
			foreach (var t in timers.ToArray().Where(t => t.at <= Time.now))
			{
				timers.Remove(t);
				t.obj.Remove();
			}
			key = KeyCode.None;
			if (pending != null)
				Load(pending);
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (owner != null && routine.MoveNext())
				routines.Add((Time.now + (decimal)((routine.Current as WaitForSeconds)?.seconds ?? 0), owner, routine));
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}

	public class Text : Component
	{
		public string text;
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName) => Console.WriteLine("Analytics " + customEventName);
	}
}
