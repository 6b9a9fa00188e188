// Stand-in for the Unity engine: only the members of its API that the game's scripts call. Objects
// live in memory, messages are found by name, and time passes only through Clock.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// The cast makes a component throw here, unlike Unity, which keeps the component's whole
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		/// <summary>
		/// Destroys at once and only GameObjects; Unity defers destruction to the end of the frame
		/// and also accepts components.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject target = (GameObject)obj;
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>())
			{
				if (target.activeInHierarchy) script.Send("OnDisable");
				script.Send("OnDestroy");
			}
			foreach (Component part in target.components)
				part.destroyed = true;
			target.destroyed = true;
			Clock.objects.Remove(target);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Clock.invokes.Add(new Clock.Call { script = this, method = methodName, due = Clock.time + time });
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		internal void Send(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) method.Invoke(this, null);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Clock.objects.Add(this);
		}

		public bool activeInHierarchy { get { return active; } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			MonoBehaviour script = component as MonoBehaviour;
			if (script != null)
			{
				// As Unity's serializer does, public array fields start empty rather than null.
				foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType.IsArray && !f.IsStatic))
					field.SetValue(script, Array.CreateInstance(field.FieldType.GetElementType(), 0));
				script.Send("Awake");
				if (active) script.Send("OnEnable");
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			if (value == active) return;
			active = value;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				script.Send(value ? "OnEnable" : "OnDisable");
		}

		public static GameObject Find(string name)
		{
			return Clock.objects.FirstOrDefault(o => o.name == name && o.active);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, object> store = new SortedDictionary<string, object>();

		public static bool HasKey(string key) { return store.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object value; return store.TryGetValue(key, out value) && value is int ? (int)value : defaultValue; }
		public static void SetInt(string key, int value) { store[key] = value; }
		public static string GetString(string key) { object value; return store.TryGetValue(key, out value) && value is string ? (string)value : ""; }
		public static void SetString(string key, string value) { store[key] = value; }
		/// <summary>
		/// Does nothing, as prefs live only in memory; Unity writes them to disk.
		/// </summary>
		public static void Save() { }
		public static void DeleteAll() { store.Clear(); }
	}

	public enum RuntimePlatform { Android, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName = "Menu";

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL(" + url + ")");
		}

		/// <summary>
		/// Only destroys objects not kept and renames the level; Unity also loads the new scene's
		/// objects, completing in the next frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			foreach (GameObject obj in Clock.objects.Where(o => !o.kept).ToList())
				Object.Destroy(obj);
			loadedLevelName = name;
		}
	}

	public class AndroidJavaClass : IDisposable
	{
		string className;

		public AndroidJavaClass(string className)
		{
			this.className = className;
		}

		/// <summary>
		/// Only logs; Unity calls the Java static method.
		/// </summary>
		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaClass(" + className + ").CallStatic(" + methodName + ", " + string.Join(", ", args) + ")");
		}

		public void Dispose() { }
	}
}
