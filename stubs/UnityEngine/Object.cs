// Stand-in for the Unity engine (UnityEngine): objects, components, behaviours and transforms, with
// Unity's rules for a destroyed object (it compares equal to null). Nothing here is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(b, null)) return !a;
			if (ReferenceEquals(a, null)) return !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		/// <summary>
		/// A destroyed object is == null but not Equals(null) here; Unity gives true for both.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object o)
		{
			// Other objects, such as a Material, are left as they are, and a Component goes at
			// once; Unity destroys any object, at frame end.
			if (o is GameObject) Engine.DestroyObject((GameObject)o);
			else if (o is Component && o) { o.destroyed = true; ((Component)o).gameObject.components.Remove((Component)o); }
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			go.keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>The live components of that type on active objects.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.objects.ToArray())
				if (go && go.active)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) found.Add(c);
			return found.ToArray();
		}

		public static Object Instantiate(Object original)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Engine.Copy(source, null, copies);
			foreach (Object o in copies.Values)
				if (o is Component && !(o is Transform)) Engine.Remap((Component)o, copies);
			Engine.Added(copy);
			return copies[original];
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool keepOnLoad;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			Transform t = new Transform();
			t.gameObject = this;
			components.Add(t);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public bool active
		{
			get { return activeSelf; }
			set
			{
				if (activeSelf == value) return;
				activeSelf = value;
				if (!value) Engine.StopCoroutines(this);
				foreach (Component c in components.ToArray())
					if (c is Behaviour && ((Behaviour)c).awoken) Engine.Send(c, value ? "OnEnable" : "OnDisable");
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.SetActiveRecursively(state);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		/// <summary>
		/// On a destroyed component these members still answer, unlike Unity, which throws
		/// MissingReferenceException.
		/// </summary>
		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Collider collider { get { return owner.collider; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting it sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
		internal bool awoken;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName) { Engine.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// localPosition is kept, so the world position moves, unlike Unity, which keeps
				// the world position.
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 position
		{
			// Parent rotation and scale are ignored, unlike Unity.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }

		public void RotateAroundLocal(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle * 57.29578f, axis); }
	}
}
