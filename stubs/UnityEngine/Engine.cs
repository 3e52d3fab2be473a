// The host-facing side of the engine stand-in: what the player program (the example, a test)
// does that the real engine would do for it - load a scene, make prefabs, set input and run
// frames - and what it records (the log, level loads, quits, calls to the phone's activity).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string name, double due, float rate)> invokes = new List<(MonoBehaviour, string, double, float)>();
		static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		static List<MonoBehaviour> loading;
		static string prefsPath;

		internal static Vector3 mouse;
		internal static bool mouseHeld, mouseWasHeld;
		internal static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysWereHeld = new HashSet<KeyCode>();
		internal static List<Touch> touches = new List<Touch>();

		/// <summary>The length of a frame: 60 frames a second unless the host says otherwise.</summary>
		public static float FrameSeconds = 1f / 60f;
		public static int FrameCount { get; private set; }
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> AndroidCalls = new List<string>();
		public static readonly List<string> OpenedUrls = new List<string>();
		public static string LoadedLevel;
		public static bool QuitRequested;
		/// <summary>Where each log line is echoed as it is written (the example prints it).</summary>
		public static TextWriter Echo;

		/// <summary>The prefs file: setting it reads the prefs from it; PlayerPrefs.Save writes there.</summary>
		public static string PrefsPath
		{
			get { return prefsPath; }
			set { prefsPath = value; PlayerPrefs.Read(value); }
		}

		/// <summary>Empties the scene and the engine's state, for a new run.</summary>
		public static void Clear()
		{
			scene.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
			Log.Clear(); AndroidCalls.Clear(); OpenedUrls.Clear();
			LoadedLevel = null; QuitRequested = false;
			Time.now = 0; Time.timeScale = 1f; FrameCount = 0;
			mouse = Vector3.zero; mouseHeld = mouseWasHeld = false;
			keysHeld.Clear(); keysWereHeld.Clear(); touches.Clear();
			GUI.enabled = true;
			FrameSeconds = 1f / 60f;
			Random.source = new System.Random(Seed);
		}

		/// <summary>The seed Random starts from at each Clear, so that a run can be repeated.</summary>
		public static int Seed = Environment.TickCount;

		/// <summary>Builds a scene as a scene load does: every script's Awake runs once all its objects and fields are set.</summary>
		public static void LoadScene(Action build)
		{
			loading = new List<MonoBehaviour>();
			try { build(); }
			finally
			{
				List<MonoBehaviour> pending = loading;
				loading = null;
				Write("Scene loaded: " + scene.Count + " objects");
				foreach (MonoBehaviour mb in pending) Awake(mb);
			}
		}

		/// <summary>A prefab: an asset outside the scene, never found nor updated.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		public static void SetMouse(float x, float y, bool held)
		{
			mouse = new Vector3(x, y, 0);
			mouseHeld = held;
		}

		public static void SetKey(KeyCode key, bool held)
		{
			if (held) keysHeld.Add(key); else keysHeld.Remove(key);
		}

		public static void SetTouch(TouchPhase phase, Vector2 delta)
		{
			touches.Clear();
			touches.Add(new Touch { phase = phase, deltaPosition = delta });
		}

		/// <summary>One frame: Start for new scripts, Update, due Invokes, coroutines, OnGUI, then destroys.</summary>
		public static void Frame()
		{
			FrameCount++;
			Time.now += FrameSeconds * Time.timeScale;
			foreach (MonoBehaviour mb in Scripts())
				if (mb.awoken && !mb.started && mb.enabled && !mb.destroyed) { mb.started = true; Message(mb, "Start"); }
			foreach (MonoBehaviour mb in Scripts())
				if (mb.started && mb.enabled && !mb.destroyed) Message(mb, "Update");
			RunInvokes();
			RunCoroutines();
			foreach (MonoBehaviour mb in Scripts())
				if (mb.started && mb.enabled && !mb.destroyed) Message(mb, "OnGUI");
			RunDestroys();
			mouseWasHeld = mouseHeld;
			keysWereHeld = new HashSet<KeyCode>(keysHeld);
		}

		/// <summary>Runs the frames of that many seconds, at 60 a second.</summary>
		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / FrameSeconds); frames > 0; frames--) Frame();
		}

		internal static void Write(string line)
		{
			Log.Add(line);
			Echo?.WriteLine(line);
		}

		static List<MonoBehaviour> Scripts()
		{
			return scene.Where(go => !go.destroyed).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static void AddToScene(GameObject go)
		{
			go.inScene = true;
			scene.Add(go);
		}

		internal static void Awake(MonoBehaviour mb)
		{
			if (loading != null) { loading.Add(mb); return; }
			mb.awoken = true;
			Message(mb, "Awake");
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length <= 1);
				if (m != null) return m;
			}
			return null;
		}

		/// <summary>Calls a method found by name; an exception comes out as the method threw it.</summary>
		internal static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			if (m.GetParameters().Length == 0) args = new object[0];
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		// The engine's own calls: an exception is logged and the frame goes on, as in the engine.
		static void Message(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) return;
			try { Call(mb, m, args); }
			catch (Exception e) { LogException(e); }
		}

		/// <summary>Sends an engine event (OnTriggerEnter, OnParticleCollision, ...) to every script of the object, as the engine would.</summary>
		public static void Send(GameObject target, string name, object arg)
		{
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour mb && !c.destroyed) Message(mb, name, arg);
		}

		static void LogException(Exception e)
		{
			Write("Error: " + e.GetType().Name + ": " + e.Message + Environment.NewLine + (e.StackTrace ?? "").Split('\n')[0].TrimEnd());
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + name + "' couldn't be started!");
				return null;
			}
			if (!(Call(mb, m, new object[0]) is IEnumerator routine)) return null;
			var co = new Coroutine { owner = mb, methodName = name, routine = routine };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		// Runs the coroutine to its next yield: null waits a frame, WaitForSeconds game time.
		static void Step(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
			}
			catch (Exception e)
			{
				co.done = true;
				LogException(e);
				return;
			}
			co.resumeFrame = FrameCount + 1;
			co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.owner.destroyed || co.owner.owner.destroyed) { co.done = true; continue; }
				if (FrameCount >= co.resumeFrame && Time.now >= co.resumeAt - 1e-6) Step(co);
			}
			coroutines.RemoveAll(co => co.done);
		}

		internal static void StopCoroutines(MonoBehaviour mb, string name)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)mb && (name == null || co.methodName == name)) co.done = true;
		}

		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
		{
			invokes.Add((mb, name, Time.now + time, rate));
		}

		internal static void CancelInvokes(MonoBehaviour mb, string name)
		{
			invokes.RemoveAll(i => i.owner == (object)mb && (name == null || i.name == name));
		}

		static void RunInvokes()
		{
			foreach (var invoke in invokes.ToArray())
			{
				int index = invokes.IndexOf(invoke);
				if (index < 0) continue;
				if (invoke.owner.destroyed || invoke.owner.owner.destroyed) { invokes.RemoveAt(index); continue; }
				if (Time.now < invoke.due - 1e-6) continue;
				if (invoke.rate < 0) invokes.RemoveAt(index);
				else invokes[index] = (invoke.owner, invoke.name, invoke.due + invoke.rate, invoke.rate);
				Message(invoke.owner, invoke.name);
			}
		}

		internal static void QueueDestroy(Object obj, double due) { destroys.Add((obj, due)); }

		static void RunDestroys()
		{
			foreach (var d in destroys.ToArray())
			{
				if (Time.now < d.due - 1e-6) continue;
				destroys.Remove(d);
				if (d.obj is GameObject go) DestroyTree(go, true);
				else if (d.obj is Component c && !c.destroyed)
				{
					c.destroyed = true;
					c.owner.components.Remove(c);
				}
			}
		}

		static void DestroyTree(GameObject go, bool top)
		{
			if (go.destroyed) return;
			Transform t = go.transform;
			if (top && t.parent != null) t.parent.children.Remove(t);
			foreach (Transform child in t.children.ToArray()) DestroyTree(child.owner, false);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			scene.Remove(go);
		}
	}
}
