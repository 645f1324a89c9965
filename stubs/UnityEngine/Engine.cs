// Plain stand-in of the Unity engine: the player loop (not Unity API; the host's handle on scenes and frames)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<string> SceneLoader;
		public static Action<string> Output;
		public static string LoadedLevel;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static string levelRequest;
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Component> pending = new List<Component>();
		static int deferred;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static IEnumerable<GameObject> Roots { get { return objects.Where(g => (object)g.transform._parent == null).ToArray(); } }

		internal static void Print(string line) { if (Output != null) Output(line); }

		public static void LoadScene(string name)
		{
			foreach (GameObject g in Roots) if (!g.keep) Kill(g);
			LoadedLevel = name;
			Print("scene: " + name);
			Build(() => { if (SceneLoader != null) SceneLoader(name); });
		}

		public static void Build(Action make)
		{
			deferred++;
			try { make(); }
			finally { deferred--; }
			if (deferred > 0) return;
			Component[] list = pending.ToArray();
			pending.Clear();
			foreach (Component c in list) Awaken(c);
			Flush();
		}

		public static void Frame(float dt)
		{
			Time.Advance(dt);
			Each("Start");
			// FixedUpdate runs exactly once per frame here, right after Start, whereas Unity runs
			// it zero or more times per fixed time step.
			Each("FixedUpdate");
			Each("Update");
			// A coroutine stops here only when its owner is destroyed; Unity also stops it when
			// the owner's GameObject is deactivated.
			foreach (Coroutine c in coroutines.ToArray()) if (!c.done && (c.owner.Dead || c.frame != Time.frameCount && (c.waitFor == null || c.waitFor.done) && Time.time >= c.wakeAt)) Step(c);
			coroutines.RemoveAll(c => c.done);
			// Trigger messages come after Update and coroutines here, while Unity sends them in
			// its physics step, right after FixedUpdate.
			Physics.Triggers();
			Each("LateUpdate");
			GUI.Clear();
			Each("OnGUI");
			Flush();
			if (levelRequest != null) { string level = levelRequest; levelRequest = null; LoadScene(level); }
			Input.NextFrame();
		}

		public static void Reset()
		{
			foreach (GameObject g in Roots) Kill(g);
			objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); pending.Clear();
			deferred = 0; levelRequest = null; LoadedLevel = null;
			Time.Reset(); Input.Clear(); GUI.Clear(); Application.Reset(); Resources.Clear();
		}

		internal static void AddToScene(GameObject root)
		{
			var list = new List<GameObject>();
			Collect(root.transform, list);
			foreach (GameObject g in list) { g.inScene = true; objects.Add(g); }
			foreach (GameObject g in list) Activated(g);
		}
		static void Collect(Transform t, List<GameObject> list) { list.Add(t.gameObject); foreach (Transform c in t.children) Collect(c, list); }

		internal static void Activated(GameObject g) { foreach (Component c in g.components.ToArray()) Awaken(c); }

		internal static void Awaken(Component c)
		{
			if (deferred > 0) { pending.Add(c); return; }
			if (c.awoken || c.Dead || !c.go.isActive || !c.go.inScene) return;
			c.awoken = true;
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			Call(b, "Awake");
			if (b.enabled) Call(b, "OnEnable");
		}

		static void Flush()
		{
			Object[] dead = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object o in dead) Kill(o);
		}

		internal static void Kill(Object o)
		{
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (g != null) { g.transform.SetParentLocal(null); KillTree(g); }
			else if (c != null && !(c is Transform)) { if ((object)c.go != null) c.go.components.Remove(c); c.destroyed = true; }
			else if (c == null) o.destroyed = true;
		}
		static void KillTree(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			foreach (Transform t in g.transform.children) KillTree(t.gameObject);
		}

		internal static GameObject Find(string path)
		{
			string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (GameObject g in objects) {
				if (!g.isActive) continue;
				Transform t = g.transform;
				for (int i = parts.Length - 1; i >= 0 && (object)t != null && t.name == parts[i]; i--, t = t._parent)
					if (i == 0 && (!path.StartsWith("/") || (object)t._parent == null)) return g;
			}
			return null;
		}

		// Messages: the most derived method of that name with no parameter or else one, private ones included.
		static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m)) return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsAbstract).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}

		static object Invoke(MethodInfo m, Component c, object value)
		{
			return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		internal static void Send(Component c, string name, object value)
		{
			MethodInfo m = c is MonoBehaviour ? Method(c.GetType(), name) : null;
			if (m != null) Invoke(m, c, value);
		}

		// Physics messages go to every script of the object, enabled or not; errors are reported as below.
		internal static void Notify(GameObject g, string name, object value)
		{
			foreach (Component c in g.components.ToArray())
				try { Send(c, name, value); }
				catch (Exception e) { Error(e, c.GetType().Name + "." + name); }
		}

		// As in Unity, an exception in a message is reported and the loop goes on.
		static object Call(MonoBehaviour b, string name)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return null;
			try { return Invoke(m, b, null); }
			catch (Exception e) { Error(e, b.GetType().Name + "." + name); return null; }
		}
		static void Error(Exception e, string where)
		{
			string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
			Print("error: " + e.GetType().Name + ": " + e.Message + " in " + where + " " + at);
		}

		static void Each(string message)
		{
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components.ToArray()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || !b.awoken || b.Dead || !b.enabled || !g.isActive || b.started != (message != "Start")) continue;
					if (message == "Start") b.started = true;
					IEnumerator r = Call(b, message) as IEnumerator;
					if (r != null) b.StartCoroutine(r);
				}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.frame = Time.frameCount;
			bool more = false;
			if (!c.owner.Dead)
				try { more = c.routine.MoveNext(); }
				catch (Exception e) { Error(e, c.owner.GetType().Name + " coroutine"); }
			if (!more) { c.done = true; return; }
			object y = c.routine.Current;
			c.wakeAt = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : 0;
			c.waitFor = y as Coroutine;
		}
	}
}
