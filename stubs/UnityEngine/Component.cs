// Plain stand-in of the Unity engine: Component, Behaviour, MonoBehaviour and coroutine yields
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		internal virtual void Attach(GameObject g) { go = g; awoken = started = destroyed = false; }
		internal override bool Dead { get { return destroyed || ReferenceEquals(go, null) || go.destroyed; } }

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public Renderer renderer { get { return go.renderer; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return go.GetComponentsInChildren(type); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so changing it calls no OnEnable or OnDisable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal Coroutine waitFor;
		internal float wakeAt;
		internal int frame;
		internal bool done;
	}
}
