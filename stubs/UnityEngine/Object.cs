// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour): the scene list, placeholders for content no code created, deferred Destroy,
// Instantiate of prefabs and messages by name. No rendering, no physics simulation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Unity's Find returns null when no active object has the name, but this stub always hands
	/// back an object: a blank new one when no live scene object matches.
	/// </summary>
	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class Object
	{
		internal string objectName = "";
		internal bool destroyed;

		public string name
		{
			get { Alive(); return objectName; }
			set { Alive(); objectName = value; }
		}

		internal void Alive()
		{
			if (destroyed)
				throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
		}

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object x, Object y)
		{
			if (IsNull(x) || IsNull(y)) return IsNull(x) && IsNull(y);
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return objectName + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = go.CopyTree(null, map);
			copy.objectName = go.objectName + "(Clone)";
			Debug.Log("Instantiate " + copy.objectName);
			foreach (var pair in map)
				if (pair.Value is Component c && !(c is Transform)) c.CopyFieldsFrom((Component)pair.Key, map);
			var added = new List<GameObject>();
			copy.AddToScene(added);
			foreach (GameObject o in added)
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour mb) Engine.Awake(mb);
			return original is GameObject ? copy : map[original];
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Engine.QueueDestroy(obj, Time.time + t);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		Transform ownTransform;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			objectName = name;
			ownTransform = new Transform();
			Attach(ownTransform);
			if (inScene) Engine.AddToScene(this);
		}

		void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public GameObject gameObject { get { Alive(); return this; } }
		public Transform transform { get { Alive(); return ownTransform; } }

		/// <summary>Finds the live scene object of that name; scene content that no code made is a blank placeholder.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.scene)
				if (!go.destroyed && go.objectName == name) return go;
			return new GameObject(name);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Alive();
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is MonoBehaviour mb && inScene) Engine.Awake(mb);
			return c;
		}

		internal Component Find(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		// Engine components missing from the object are added blank, as scene content that ships no art.
		internal Component Get(Type type)
		{
			Alive();
			Component found = Find(type);
			// A missing engine component is added on request here, where Unity's GetComponent
			// returns null. A missing script type still gives null.
			if (found == null && type.Assembly == typeof(GameObject).Assembly && !type.IsAbstract && type != typeof(Component))
				found = AddComponent(type);
			return found;
		}

		public T GetComponent<T>() where T : Component { return (T)Get(typeof(T)); }

		public T GetComponentInChildren<T>() where T : Component
		{
			Alive();
			var found = ownTransform.GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : GetComponent<T>();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ConstantForce constantForce { get { return GetComponent<ConstantForce>(); } }

		/// <summary>Calls the named method on every script of the object; with no receiver it logs an error.</summary>
		public void SendMessage(string methodName) { SendMessage(methodName, null, false); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, true); }
		void SendMessage(string methodName, object value, bool hasValue)
		{
			Alive();
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || c.destroyed) continue;
				MethodInfo m = Engine.FindMethod(mb.GetType(), methodName);
				if (m == null) continue;
				received = true;
				Engine.Call(mb, m, hasValue ? new[] { value } : new object[0]);
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(objectName, false) { tag = tag, layer = layer };
			map[this] = copy;
			map[ownTransform] = copy.ownTransform;
			foreach (Component c in components)
			{
				if (c is Transform || c.destroyed) continue;
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(cc);
				map[c] = cc;
			}
			copy.ownTransform.CopyFrom(ownTransform, parent);
			foreach (Transform child in ownTransform.children.ToArray())
				child.owner.CopyTree(copy.ownTransform, map);
			return copy;
		}

		internal void AddToScene(List<GameObject> added)
		{
			Engine.AddToScene(this);
			added.Add(this);
			foreach (Transform child in ownTransform.children.ToArray())
				child.owner.AddToScene(added);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { Alive(); return owner; } }
		public Transform transform { get { Alive(); return owner.transform; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Collider collider { get { return gameObject.collider; } }
		public ConstantForce constantForce { get { return gameObject.constantForce; } }

		// Copies the fields the engine serializes (a script's public fields; all of an engine
		// component's), pointing references into the copied hierarchy at their copies.
		internal void CopyFieldsFrom(Component source, Dictionary<Object, Object> map)
		{
			bool script = this is MonoBehaviour;
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (script && !f.IsPublic) continue;
					object value = f.GetValue(source);
					if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
					f.SetValue(this, value);
				}
			}
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Here this is a plain field, so changing it calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(string methodName) { Alive(); return Engine.StartCoroutine(this, methodName); }
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.CancelInvokes(this, null); }
		public void CancelInvoke(string methodName) { Engine.CancelInvokes(this, methodName); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int resumeFrame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation { }
}
