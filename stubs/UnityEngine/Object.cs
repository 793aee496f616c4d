// Stand-in for the Unity engine (not the engine itself): its object model, GameObject, components
// and the life cycle, called by name as Unity does, so the game's scripts run without Unity.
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

		// A destroyed object compares equal to null and reads false, as in Unity.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return (a && b) ? ReferenceEquals(a, b) : (!a && !b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object obj)
		{
			// Destroys at once, unlike Unity, which defers destruction to the end of the frame.
			if (obj) obj.DestroyNow();
		}

		internal virtual void DestroyNow() { destroyed = true; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}

		/// <summary>A copy of the object with its components and children; references inside the copied
		/// hierarchy point at the copies.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			Component comp = original as Component;
			GameObject source = comp ? comp.gameObject : original as GameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, null, map);
			foreach (Object o in map.Values)
			{
				if (!(o is Component)) continue;
				for (System.Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(o) as Object;
						if (!ReferenceEquals(value, null) && map.ContainsKey(value))
							f.SetValue(o, map[value]);
					}
			}
			if (copy.activeInHierarchy) copy.Activation(true);
			return (T)map[original];
		}

		static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			// The copy keeps the source name, where Unity appends "(Clone)" to the root copy.
			var go = new GameObject(src.name);
			go.tag = src.tag;
			go.active = src.activeSelf;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			go.transform.parent = parent;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				// A shallow copy: lists and arrays stay shared with the original, where Unity
				// copies serialized collections.
				var copy = (Component)c.MemberwiseClone();
				copy.gameObject = go;
				if (copy is Behaviour b) b.awoken = b.started = false;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children.ToArray())
				Clone(child.gameObject, go.transform, map);
			return go;
		}

		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

		internal override void DestroyNow()
		{
			// Destroying a Transform destroys its whole object here, while Unity refuses to
			// destroy a Transform and logs an error.
			if (this is Transform) { Destroy(gameObject); return; }
			Behaviour b = this as Behaviour;
			if (b && b.awoken)
			{
				if (b.enabled && gameObject.activeInHierarchy) Host.Call(b, "OnDisable");
				Host.Call(b, "OnDestroy");
			}
			gameObject.components.Remove(this);
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy) Host.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Waiting { owner = this, name = methodName, due = Time.time + time });
		}

		public void StartCoroutine(string methodName)
		{
			Host.Start(this, methodName, (IEnumerator)Host.Call(this, methodName));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Host.Start(this, null, routine);
		}

		public void StopCoroutine(string methodName)
		{
			Host.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			all.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Activation(value);
		}

		// Awake (once) and OnEnable when the object comes on, OnDisable when it goes off, children too.
		internal void Activation(bool on)
		{
			foreach (Component c in components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (!b || !b.gameObject) continue;
				if (on)
				{
					if (!b.awoken) { b.awoken = true; Host.Call(b, "Awake"); }
					if (b.enabled && b) Host.Call(b, "OnEnable");
				}
				else
				{
					if (b.enabled && b.awoken) Host.Call(b, "OnDisable");
					Host.routines.RemoveAll(r => r.owner == b);
				}
			}
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.active) child.gameObject.Activation(on);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			Behaviour b = c as Behaviour;
			if (b && activeInHierarchy)
			{
				b.awoken = true;
				Host.Call(b, "Awake");
				Host.Call(b, "OnEnable");
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (Component c in components) if (c is T t) found.Add(t);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T own = GetComponent<T>();
			if (own != null) return own;
			// Inactive objects are searched too, while Unity's default returns only components on
			// active objects.
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty result here, unlike Unity, which throws.
			return all.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		/// <summary>Calls the named method, private ones too, on every script of this object.</summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Host.Call(c, methodName);
		}

		internal override void DestroyNow()
		{
			foreach (Transform child in transform.children.ToArray()) Destroy(child.gameObject);
			foreach (Component c in components.ToArray()) if (!(c is Transform)) Destroy(c);
			transform.parent = null;
			all.Remove(this);
			destroyed = true;
		}
	}
}
