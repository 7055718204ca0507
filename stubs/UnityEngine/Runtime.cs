// Stand-in for Unity's runtime: PlayerPrefs in memory, Resources, Application with level loading
// through a scene builder the host registers, Debug, Input pressed by the host, and the player loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android }

	public enum KeyCode { Escape }

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) { return assets.TryGetValue(path, out var o) ? o : null; }
		/// <summary>Stand-in only: what Unity's Assets/Resources folder would hold under path.</summary>
		public static void Register(string path, Object asset) { assets[path] = asset; }
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isEditor { get { return false; } }
		/// <summary>Stand-in only: builds the named level, as Unity would load its scene.</summary>
		public static Action<string> sceneBuilder;
		/// <summary>Stand-in only: raised by Quit for the host.</summary>
		public static bool quitRequested;
		internal static string pendingLevel;

		public static void LoadLevel(string name) { pendingLevel = name; }
		public static void Quit() { quitRequested = true; }
		public static void OpenURL(string url) { Debug.Log("Open URL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Input
	{
		internal static KeyCode? pressed, down;

		public static bool GetKeyDown(KeyCode key) { return down == key; }
		/// <summary>Stand-in only: the key is down during the next frame.</summary>
		public static void Press(KeyCode key) { pressed = key; }
	}

	/// <summary>Stand-in only: runs one frame in Unity's order on the live objects active in the hierarchy.</summary>
	public static class PlayerLoop
	{
		internal static float now;
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<(float due, Action run)> delayed = new List<(float, Action)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void RunFrame(float step)
		{
			Time.deltaTime = step * Time.timeScale;
			now += Time.deltaTime;
			Input.down = Input.pressed;
			Input.pressed = null;
			var frame = GameObject.scene.ToList();
			foreach (var g in frame)
				foreach (var b in g.components.OfType<Behaviour>().ToList())
					if (!g.activeInHierarchy)
						b.enabledCalled = false;
					else if (!b.awoken)
					{
						b.awoken = true;
						Send(b, "Awake");
					}
			foreach (var g in frame)
				foreach (var b in g.components.OfType<Behaviour>().ToList())
					if (Live(b) && !b.enabledCalled)
					{
						b.enabledCalled = true;
						Send(b, "OnEnable");
					}
			foreach (var g in frame)
				foreach (var b in g.components.OfType<Behaviour>().ToList())
					if (Live(b) && b.awoken && !b.started && !destroyQueue.Contains(g))
					{
						b.started = true;
						Send(b, "Start");
					}
			foreach (var message in new[] { "Update", "LateUpdate" })
				foreach (var g in frame)
					foreach (var b in g.components.OfType<Behaviour>().ToList())
						if (Live(b) && b.started)
							Send(b, message);
			foreach (var d in delayed.Where(d => d.due <= now).ToList())
			{
				delayed.Remove(d);
				d.run();
			}
			Input.down = null;
			foreach (var o in destroyQueue.ToList())
				DestroyNow(o);
			destroyQueue.Clear();
			if (Application.pendingLevel != null)
			{
				var level = Application.pendingLevel;
				Application.pendingLevel = null;
				foreach (var root in GameObject.scene.Where(g => g.transform.parent is null && !g.keptOnLoad).ToList())
					DestroyNow(root);
				Application.sceneBuilder(level);
			}
		}

		static bool Live(Behaviour b) { return b != null && b.gameObject.activeInHierarchy; }

		/// <summary>Calls the named method of the most derived class that declares it, private ones included.</summary>
		internal static void Send(Behaviour b, string message)
		{
			var key = (b.GetType(), message);
			if (!methods.TryGetValue(key, out var method))
			{
				for (var t = b.GetType(); method == null && t != typeof(object); t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = method;
			}
			try
			{
				method?.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform)
					DestroyNow(child.gameObject);
				g.transform.parentTransform?.children.Remove(g.transform);
				GameObject.scene.Remove(g);
			}
			obj.destroyed = true;
		}
	}
}
