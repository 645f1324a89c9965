// Plain stand-in of the Unity engine: GameObject (components, Unity 3 active flag, Find, SendMessage)
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool isActive = true, inScene, keep;
		readonly Transform _transform;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool scene)
		{
			this.name = name;
			_transform = new Transform();
			_transform.Attach(this);
			components.Add(_transform);
			if (scene) Engine.AddToScene(this);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public bool active
		{
			get { return isActive; }
			set { if (value == isActive) return; isActive = value; if (value) Engine.Activated(this); }
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in _transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			return Add(type);
		}
		internal Component Add(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			components.Add(c);
			if (inScene) Engine.Awaken(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType) if (t.Name == type) return c;
			return null;
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			var found = new List<Component>();
			Collect(type, found);
			Array a = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) a.SetValue(found[i], i);
			return (Component[])a;
		}
		public T[] GetComponentsInChildren<T>() { return (T[])(object)GetComponentsInChildren(typeof(T)); }
		void Collect(Type type, List<Component> found)
		{
			if (isActive) found.AddRange(components.Where(c => type.IsInstanceOfType(c)));
			foreach (Transform child in _transform.children) child.gameObject.Collect(type, found);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray()) Engine.Send(c, methodName, value);
		}

		public static GameObject Find(string name) { return Engine.Find(name); }
		/// <summary>
		/// An undefined tag gives an empty array here, while Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(g => g.isActive && g.tag == tag).ToArray(); }
	}
}
