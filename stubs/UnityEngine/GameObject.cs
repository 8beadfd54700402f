// Stand-in for Unity's GameObject: components, active state through the hierarchy, tag, layer, Find, SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true;
		internal bool inScene;
		internal bool keepOnLoad;
		internal bool wasActive;
		Transform trans;
		string goTag = "Untagged";

		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool scene)
		{
			this.name = name;
			inScene = scene;
			trans = new Transform();
			Attach(trans);
			if (scene)
			{
				PlayerLoop.Register(this);
				wasActive = true;
			}
		}

		public Transform transform
		{
			get { return trans; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag
		{
			get { return goTag; }
			set { goTag = value; }
		}

		public bool CompareTag(string t)
		{
			return goTag == t;
		}

		public bool activeSelf
		{
			get { return selfActive; }
		}

		public bool activeInHierarchy
		{
			get { return inScene && !destroyed && ChainActive; }
		}

		internal bool ChainActive
		{
			get
			{
				for (Transform t = trans; t != null; t = t.parentTrans)
					if (!t.gameObject.selfActive)
						return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (selfActive == value)
				return;
			selfActive = value;
			PlayerLoop.RefreshActive(this);
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		// A plain Transform becomes a RectTransform when a UI component comes (as Unity's RequireComponent does).
		internal void MakeRect()
		{
			if (trans is RectTransform)
				return;
			RectTransform rt = new RectTransform();
			rt.go = this;
			rt.TakeOver(trans);
			components[components.IndexOf(trans)] = rt;
			trans.destroyed = true;
			trans = rt;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(string className)
		{
			Type t = TypeFinder.Find(className);
			if (t == null)
			{
				Debug.LogError("AddComponent asking for invalid class name '" + className + "'");
				return null;
			}
			return AddComponent(t);
		}

		public Component AddComponent(Type componentType)
		{
			Component c = AddRaw(componentType);
			if (c != null)
				PlayerLoop.ComponentAdded(c);
			return c;
		}

		// Adds without lifecycle calls (prefab loading and cloning).
		internal Component AddRaw(Type componentType)
		{
			if (componentType == typeof(Transform))
				return trans;
			if (typeof(RectTransform).IsAssignableFrom(componentType))
			{
				MakeRect();
				return trans;
			}
			if (componentType.IsAbstract)
			{
				Debug.LogError("Cannot add component of abstract type " + componentType.Name);
				return null;
			}
			foreach (RequireComponent rq in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type r in new[] { rq.m_Type0, rq.m_Type1, rq.m_Type2 })
					if (r != null && GetComponent(r) == null && !r.IsAbstract)
						AddRaw(r);
			if (TypeFinder.IsUI(componentType))
				MakeRect();
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (!c.destroyed && TypeFinder.NameMatches(c.GetType(), type))
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			Collect(this, typeof(T), false, true, list);
			return list.ToArray();
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			Collect(this, type, false, true, list);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T), false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		}

		public Component GetComponentInChildren(Type type)
		{
			return GetComponentInChildren(type, false);
		}

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			Collect(this, type, true, includeInactive, list);
			return list.Count > 0 ? list[0] : null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(this, typeof(T), true, includeInactive, list);
			return list.ToArray();
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			List<Component> list = new List<Component>();
			Collect(this, type, true, includeInactive, list);
			return list.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			return (T)(object)GetComponentInParent(typeof(T));
		}

		public Component GetComponentInParent(Type type)
		{
			for (Transform t = trans; t != null; t = t.parentTrans)
			{
				if (!t.gameObject.ChainActive)
					continue;
				Component c = t.gameObject.GetComponent(type);
				if (c != null)
					return c;
			}
			return null;
		}

		// Unity skips inactive objects in the *InChildren searches unless asked.
		static void Collect<T>(GameObject go, Type type, bool deep, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.ChainActive)
				return;
			foreach (Component c in go.components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					list.Add((T)(object)c);
			if (deep)
				foreach (Transform ch in go.trans.children)
					Collect(ch.gameObject, type, true, includeInactive, list);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		// Unity sends no message to an inactive object.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					received |= Messages.Send((MonoBehaviour)c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return PlayerLoop.FindGameObject(name, true);
		}
	}
}
