// Stand-in for Unity's object tree: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform. A destroyed object equals null and is false; Destroy takes effect at the end of the
// frame; messages (Awake, Start, Update, ...) are found by name on any access level.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && destroyed); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static void Destroy(Object obj) { if (obj) Player.destroyQueue.Add(obj); }

		/// <summary>
		/// Only a GameObject can be copied: passing a component fails the cast with
		/// InvalidCastException, while Unity clones that component's object and returns the copied
		/// component.
		/// </summary>
		public static Object Instantiate(Object original) { return View.Copy((GameObject)original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = View.Copy((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>The first component of that type on an active object of the scene.</summary>
		public static Object FindObjectOfType(Type type)
		{
			return Player.ActiveObjects().SelectMany(go => go.components).FirstOrDefault(c => type.IsInstanceOfType(c));
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene) Player.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { Transform t = transform; while (t.parent != null) t = t.parent; return Player.roots.Contains(t.gameObject); } }

		public void SetActive(bool value)
		{
			// Activating sends only Awake, and deactivating sends nothing, unlike Unity, which
			// also sends OnEnable and OnDisable to the behaviours.
			activeSelf = value;
			if (value) Player.Awaken(this);
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(c => !(c as Object).destroyed); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy && inScene) Player.Awaken(this);
			return c;
		}

		/// <summary>
		/// Names are compared whole, so "A/B" finds only an object named exactly that, while
		/// Unity's GameObject.Find reads a name containing '/' as a path.
		/// </summary>
		public static GameObject Find(string name) { return Player.ActiveObjects().FirstOrDefault(go => go.name == name); }

		/// <summary>Calls the method on every component that has it, with the value or without one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no component has is ignored without a word, while Unity's SendMessage
			// by default logs an error when there is no receiver.
			foreach (Component c in components.ToArray())
				if (!c.destroyed) Player.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			var found = new List<T>();
			Collect(transform, found, includeInactive);
			return found.ToArray();
		}
		static void Collect<T>(Transform t, List<T> found, bool includeInactive) where T : class
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			found.AddRange(t.gameObject.components.Where(c => !c.destroyed).OfType<T>());
			foreach (Transform child in t.children) Collect(child, found, includeInactive);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Player.FindMethod(GetType(), methodName);
			return StartCoroutine((IEnumerator)m.Invoke(this, new[] { value }));
		}
		public void Invoke(string methodName, float time) { Player.invokes.Add(new Player.Invocation { owner = this, method = methodName, time = Player.time + time }); }
		public void CancelInvoke(string methodName) { Player.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
	}

	/// <summary>Positions with the parents' scale applied; rotations are kept but not applied.</summary>
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform mParent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return mParent; }
			// The local position is kept, so the world position moves with the new parent, while
			// Unity's parent setter keeps the world position and recomputes the local one.
			set
			{
				if (mParent != null) mParent.children.Remove(this); else Player.roots.Remove(gameObject);
				mParent = value;
				if (value != null) value.children.Add(this); else Player.roots.Add(gameObject);
				if (value != null && gameObject.activeInHierarchy && gameObject.inScene) Player.Awaken(gameObject);
			}
		}

		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

		Vector3 lossyScale
		{
			get
			{
				Vector3 s = mParent == null ? Vector3.one : mParent.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		public Vector3 position
		{
			get
			{
				if (mParent == null) return localPosition;
				Vector3 s = mParent.lossyScale, p = mParent.position;
				return new Vector3(p.x + localPosition.x * s.x, p.y + localPosition.y * s.y, p.z + localPosition.z * s.z);
			}
			set
			{
				if (mParent == null) { localPosition = value; return; }
				Vector3 s = mParent.lossyScale, p = mParent.position;
				localPosition = new Vector3((value.x - p.x) / s.x, (value.y - p.y) / s.y, (value.z - p.z) / s.z);
			}
		}

		public Matrix4x4 worldToLocalMatrix
		{
			get
			{
				Vector3 s = lossyScale, p = position;
				return new Matrix4x4 { scale = new Vector3(1f / s.x, 1f / s.y, 1f / s.z), offset = new Vector3(-p.x / s.x, -p.y / s.y, -p.z / s.z) };
			}
		}

		public Transform FindChild(string childName) { return children.FirstOrDefault(c => !c.gameObject.destroyed && c.gameObject.name == childName); }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}
}
