// Stand-in for the Unity engine's static services: time, input, screen, physics raycasts,
// resources, player prefs, the log, the application, the immediate-mode GUI and the phone's Java
// activity. The host sets input and runs frames through Engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float timeScale = 1f;
		public static float deltaTime { get { return Engine.FrameSeconds * timeScale; } }
	}

	public enum KeyCode { None = 0, Escape = 27 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, Landscape = 3, LandscapeRight = 4 }
	public enum RuntimePlatform { Android = 11 }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		public static bool multiTouchEnabled = true;
		/// <summary>
		/// This is always Unknown here, whereas Unity reports the device's real orientation.
		/// </summary>
		public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.Unknown; } }
		public static Vector3 mousePosition { get { return Engine.mouse; } }
		public static Touch[] touches { get { return Engine.touches.ToArray(); } }
		public static int touchCount { get { return Engine.touches.Count; } }
		/// <summary>
		/// Only button 0 is ever pressed here; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseHeld && !Engine.mouseWasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !Engine.mouseHeld && Engine.mouseWasHeld; }
		public static bool GetKey(KeyCode key) { return Engine.keysHeld.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !Engine.keysHeld.Contains(key) && Engine.keysWereHeld.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static ScreenOrientation orientation = ScreenOrientation.Landscape;
	}

	public static class Physics
	{
		/// <summary>Tests the enabled colliders on the mask's layers, nearest hit first.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject go in Engine.scene.ToArray())
			{
				if (go.destroyed || (layerMask & (1 << go.layer)) == 0 || !(go.Find(typeof(Collider)) is Collider c) || !c.enabled) continue;
				float t = c.Hit(ray);
				if (t >= 0f && t <= distance && t < best)
				{
					best = t;
					hitInfo = new RaycastHit { collider = c, distance = t };
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>No art ships: every resource is a blank material of that name.</summary>
	public static class Resources
	{
		public static Object Load(string path) { return new Material { objectName = path }; }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }

		/// <summary>Writes the prefs to the host's prefs file: a line per key, "type\tkey\tvalue".</summary>
		public static void Save()
		{
			if (Engine.PrefsPath == null) return;
			var lines = new List<string>();
			foreach (var pair in values)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				lines.Add(type + "\t" + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(Engine.PrefsPath, lines);
		}

		internal static void Read(string path)
		{
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] part = line.Split('\t');
				if (part.Length < 3) continue;
				string text = string.Join("\t", part, 2, part.Length - 2);
				values[part[1]] = part[0] == "i" ? int.Parse(text, CultureInfo.InvariantCulture)
					: part[0] == "f" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Write(Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void LogError(object message) { Engine.Write("Error: " + message); }
	}

	/// <summary>The stand-in plays the phone's player. Level loads, quits and URLs are recorded for the host.</summary>
	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static void LoadLevel(string name) { Engine.LoadedLevel = name; Engine.Write("Application.LoadLevel " + name); }
		public static void Quit() { Engine.QuitRequested = true; Engine.Write("Application.Quit"); }
		public static void OpenURL(string url) { Engine.OpenedUrls.Add(url); Engine.Write("Application.OpenURL " + url); }
	}

	public static class GUI
	{
		public static bool enabled = true;
		public static Color contentColor = Color.white;

		/// <summary>True, while enabled, in the frame whose mouse-up lies inside the rect (y from the top of the screen).</summary>
		public static bool Button(Rect position, string text)
		{
			return enabled && Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Engine.mouse.x, Screen.height - Engine.mouse.y));
		}
	}

	/// <summary>The phone's Java side: every call is recorded and logged; nothing answers.</summary>
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName, params object[] args)
		{
			string call = methodName + "(" + string.Join(", ", args) + ")";
			Engine.AndroidCalls.Add(call);
			Engine.Write("Android " + className + "." + call);
		}
		/// <summary>
		/// Disposing does nothing here; Unity releases the Java reference.
		/// </summary>
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(className + "." + fieldName);
		}
		public T CallStatic<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return default(T);
		}
	}
}
