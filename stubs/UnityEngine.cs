// Stand-in for the Unity engine (Unity 3 rules), not Unity itself: only the members that src/ and
// the example call. Engine is the host's side: it loads the scene and runs frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }

	public class GameObject
	{
		public string name;
		internal GameObject parent;
		internal List<GameObject> children = new List<GameObject>();
		internal List<MonoBehaviour> components = new List<MonoBehaviour>();
		public bool active { get; private set; }

		public GameObject(string name, GameObject parent, bool active)
		{
			this.name = name;
			this.parent = parent;
			this.active = active;
			if (parent != null)
				parent.children.Add(this);
		}

		// The flags change at once; then each behaviour of an object that changed state hears of it.
		public void SetActiveRecursively(bool state)
		{
			List<GameObject> all = new List<GameObject>();
			Collect(all);
			List<GameObject> changed = all.FindAll(o => o.active != state);
			changed.ForEach(o => o.active = state);
			foreach (GameObject o in changed)
				foreach (MonoBehaviour b in o.components.ToArray())
					Engine.Call(b, state ? "OnEnable" : "OnDisable", null);
		}

		void Collect(List<GameObject> all)
		{
			all.Add(this);
			foreach (GameObject child in children)
				child.Collect(all);
		}

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T b = new T();
			b.gameObject = this;
			components.Add(b);
			Engine.unstarted.Add(b);
			if (active)
				Engine.Call(b, "OnEnable", null);
			return b;
		}

		public T GetComponent<T>() where T : MonoBehaviour
		{
			return (T)components.Find(b => b is T);
		}

		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			List<GameObject> all = new List<GameObject>();
			Collect(all);
			Engine.Send(all, methodName, value, options);
		}
	}

	public class MonoBehaviour
	{
		public GameObject gameObject;
		public bool enabled = true;

		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			List<GameObject> line = new List<GameObject>();
			for (GameObject o = gameObject; o != null; o = o.parent)
				line.Add(o);
			Engine.Send(line, methodName, value, options);
		}

		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.BroadcastMessage(methodName, value, options);
		}
	}

	public static class Engine
	{
		internal static List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
		static Action build;

		// Starts the player: fresh engine settings, the scene built, and its first frame.
		public static void Load(Action scene)
		{
			Time.timeScale = 1;
			Application.platform = RuntimePlatform.WindowsEditor;
			build = scene;
			Application.LoadLevel(0);
			Frame();
		}

		// A level asked for is built first (the old scene dropped); then every behaviour that has
		// not started and whose object is active gets Start, until none is left.
		public static void Frame()
		{
			if (Application.levelToLoad >= 0)
			{
				Application.loadedLevel = Application.levelToLoad;
				Application.levelToLoad = -1;
				unstarted.Clear();
				build();
			}
			for (MonoBehaviour b; (b = unstarted.Find(u => u.gameObject.active)) != null; )
			{
				unstarted.Remove(b);
				Call(b, "Start", null);
			}
		}

		internal static void Send(List<GameObject> objects, string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject o in objects)
				if (o.active)
					foreach (MonoBehaviour b in o.components.ToArray())
						received |= Call(b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		// Calls the method by name, private or not, with the value when it takes one. What the
		// script throws is printed and the run goes on.
		internal static bool Call(MonoBehaviour b, string methodName, object value)
		{
			MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
			}
			return true;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }

		public override string ToString()
		{
			return Equals(red) ? "red" : Equals(white) ? "white" : "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform;
		public static int loadedLevel;
		internal static int levelToLoad = -1;

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void LoadLevel(int index)
		{
			levelToLoad = index;
		}
	}
}
