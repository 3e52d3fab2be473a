// Stand-in for the Unity engine's Transform: a child's world position follows its parent's
// (translation only: rotation and scale are kept, not applied to children). Children that the
// scripts look up and that no code created are blank placeholders made on first use.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting the parent keeps the world position, as in the engine.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }
		public int GetChildCount() { return children.Count; }

		public Transform GetChild(int index)
		{
			while (children.Count <= index)
				MakeChild("child" + children.Count);
			return children[index];
		}

		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
				if (child.owner.objectName == name) return child;
			return MakeChild(name);
		}

		Transform MakeChild(string name)
		{
			var child = new GameObject(name, owner.inScene);
			child.transform.parentTransform = this;
			children.Add(child.transform);
			return child.transform;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component
		{
			foreach (Component c in owner.components)
				if (c is T t && !c.destroyed) found.Add(t);
			foreach (Transform child in children)
				child.Collect(found);
		}

		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo) { position += translation; }
		public void Rotate(float x, float y, float z) { Rotate(x, y, z, Space.Self); }
		public void Rotate(float x, float y, float z, Space relativeTo) { localEulerAngles += new Vector3(x, y, z); }

		internal void CopyFrom(Transform source, Transform parent)
		{
			localPosition = source.localPosition;
			localScale = source.localScale;
			localEulerAngles = source.localEulerAngles;
			parentTransform = parent;
			if (parent != null) parent.children.Add(this);
		}
	}
}
