// Stand-in for the Unity engine (UnityEngine), which cannot be had here: the object model with
// the lifecycle Unity gives (Awake on AddComponent, Start before the first Update, Destroy at the
// end of the frame, destroyed objects equal null), with only the members the project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;

		public virtual string name
		{
			get { return _name; }
			set { _name = value; }
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object o)
		{
			return o is Object ? this == (Object)o : (o == null && destroyed);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		/// <summary>Takes effect at the end of the current frame, as in Unity.</summary>
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj))
				PlayerLoop.destroyQueue.Add(obj);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}

		/// <summary>
		/// This stub does nothing, unlike Unity, which keeps the object alive when a new scene
		/// loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			if (go != null)
				return go.Clone(null);
			// Anything that is not a GameObject is returned as is in this stub, unlike Unity,
			// which makes a copy (a component is copied along with its whole GameObject).
			return original;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			// This stub searches only components, so asking for GameObject finds nothing, unlike
			// Unity, which can return GameObjects too.
			foreach (GameObject go in PlayerLoop.Objects())
				foreach (Component c in go.components)
					if (c is T)
						found.Add(c as T);
			return found.ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] all = FindObjectsOfType<T>();
			return all.Length > 0 ? all[0] : null;
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver,
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool isAsset;
		bool active = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			transform = new Transform();
			transform.Attach(this);
			components.Add(transform);
			if (!asset)
				PlayerLoop.Register(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			foreach (Behaviour b in GetComponentsInChildren<Behaviour>(true))
				if (!value && b.awoken && b.enabled)
					PlayerLoop.Call(b, "OnDisable");
				else if (value && b.gameObject.activeInHierarchy)
					b.Awaken();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.Attach(this);
			components.Add(c);
			if (activeInHierarchy && !isAsset)
				c.Awaken();
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (c && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> ls = new List<T>();
			foreach (Component c in components)
				if (c && c is T)
					ls.Add((T)(object)c);
			return ls.ToArray();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> ls = new List<T>();
			Collect(this, ls, includeInactive);
			return ls.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> ls, bool includeInactive)
		{
			if (!includeInactive && !go.activeSelf)
				return;
			ls.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, ls, includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null)
					return c;
			}
			return default(T);
		}

		/// <summary>
		/// Finds an active scene object by name, or by a path of names separated by "/".
		/// </summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject go in PlayerLoop.Objects())
			{
				if (!go.activeInHierarchy || go.name != path[path.Length - 1])
					continue;
				Transform t = go.transform;
				int i = path.Length - 2;
				for (; i >= 0 && t.parent != null && t.parent.name == path[i]; i--)
					t = t.parent;
				if (i < 0)
					return go;
			}
			return null;
		}

		/// <summary>
		/// Calls the named method, public or not, on every component of this object.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= c && c.Receive(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject go = new GameObject(parent == null ? name + "(Clone)" : name);
			go.transform.CopyFrom(transform);
			go.transform.parent = parent;
			// Components are added fresh by type in this stub, so their field values are not
			// copied, unlike Unity's Instantiate, which copies serialized fields.
			foreach (Component c in components)
				if (!(c is Transform))
					go.AddComponent(c.GetType());
			foreach (Transform child in transform.children)
				child.gameObject.Clone(go.transform);
			go.SetActive(active);
			return go;
		}

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.DestroyNow();
			foreach (Component c in components.ToArray())
				c.DestroyNow();
			transform.parent = null;
			PlayerLoop.Unregister(this);
			base.DestroyNow();
		}
	}

	public class Component : Object
	{
		GameObject owner;

		internal void Attach(GameObject go)
		{
			owner = go;
		}

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return owner.GetComponentsInChildren<T>(includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			return owner.GetComponentInParent<T>();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			owner.SendMessage(methodName, value, options);
		}

		internal virtual void Awaken()
		{
		}

		internal bool Receive(string methodName, object value)
		{
			MethodInfo m = PlayerLoop.FindMethod(GetType(), methodName, 1) ?? PlayerLoop.FindMethod(GetType(), methodName, 0);
			if (m == null)
				return false;
			try
			{
				m.Invoke(this, m.GetParameters().Length == 0 ? new object[0] : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return true;
		}

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			if (!(this is Behaviour) || ((Behaviour)this).awoken)
				PlayerLoop.Call(this, "OnDestroy");
			owner.components.Remove(this);
			base.DestroyNow();
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
					return;
				_enabled = value;
				if (awoken)
					PlayerLoop.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}

		internal bool awoken, started;

		/// <summary>Awake the first time, then OnEnable each time the object becomes active.</summary>
		internal override void Awaken()
		{
			if (!awoken)
			{
				awoken = true;
				PlayerLoop.Call(this, "Awake");
			}
			if (_enabled && !destroyed)
				PlayerLoop.Call(this, "OnEnable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return PlayerLoop.StartCoroutine(this, routine);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
				routine.Stop();
		}

	}

	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; }
		public Vector3 localEulerAngles { get; set; }

		public Transform()
		{
			localScale = Vector3.one;
		}

		public Vector3 position
		{
			// This stub adds only the parent's position and ignores its rotation and scale, unlike
			// Unity, where a child's world position follows both.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string n)
		{
			return children.Find(c => c.name == n);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		internal void CopyFrom(Transform t)
		{
			localPosition = t.localPosition;
			localScale = t.localScale;
			localEulerAngles = t.localEulerAngles;
		}
	}
}
