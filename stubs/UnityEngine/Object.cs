// Plain stand-in of the Unity engine: Object (null-on-destroy, Instantiate with reference remapping, Destroy)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;

		/// <summary>
		/// A destroyed object still returns its name here, while Unity throws on it.
		/// </summary>
		public virtual string name { get { return _name; } set { _name = value; } }

		internal virtual bool Dead { get { return destroyed; } }

		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && Dead; }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives only the name here, while Unity adds the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.Dead; }

		public static void Destroy(Object obj) { if (obj) Engine.destroyQueue.Add(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			if (go) go.transform.Root().gameObject.keep = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate(original, t => { t.position = position; t.rotation = rotation; }); }
		public static Object Instantiate(Object original) { return Instantiate(original, null); }

		static Object Instantiate(Object original, Action<Transform> place)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (src == null) {
				// Copied field by field here, so reference fields stay shared with the original,
				// while Unity makes a full copy.
				Object asset = (Object)original.MemberwiseClone();
				asset.name = original.name + "(Clone)";
				return asset;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = Copy(src.transform, null, map);
			root.name = src.name + "(Clone)";
			if (place != null) place(root.transform);
			foreach (object o in map.Values)
				if (o is Component && !(o is Transform)) RemapFields(o, map, 0);
			Engine.AddToScene(root);
			return original is Component ? (Object)map[original] : root;
		}

		static GameObject Copy(Transform src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name, false);
			go.tag = src.gameObject.tag; go.layer = src.gameObject.layer; go.isActive = src.gameObject.isActive;
			map[src.gameObject] = go;
			map[src] = go.transform;
			go.transform.localPosition = parent ? src.localPosition : src.position;
			go.transform.localRotation = parent ? src.localRotation : src.rotation;
			go.transform.localScale = src.localScale;
			if (parent) go.transform.SetParentLocal(parent);
			foreach (Component c in src.gameObject.components) {
				if (c is Transform) continue;
				Component n = (Component)c.MemberwiseClone();
				n.Attach(go);
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.children) Copy(child, go.transform, map);
			return go;
		}

		// Field values as Unity's serializer copies them: arrays, lists and [Serializable] objects deep, references into the copy remapped.
		static void RemapFields(object obj, Dictionary<object, object> map, int depth)
		{
			for (Type t = obj.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.FieldType.IsValueType && f.FieldType != typeof(string)) f.SetValue(obj, Remap(f.GetValue(obj), map, depth));
		}

		static object Remap(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null) return null;
			object m;
			if (map.TryGetValue(v, out m)) return m;
			if (v is Object || depth > 7) return v;
			Type t = v.GetType();
			if (v is Array) {
				Array a = (Array)((Array)v).Clone();
				if (!t.GetElementType().IsValueType && t.GetElementType() != typeof(string))
					for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map, depth + 1), i);
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				IList l = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) l.Add(Remap(e, map, depth + 1));
				return l;
			}
			if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System")) {
				object c = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
				RemapFields(c, map, depth + 1);
				return c;
			}
			return v;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		/// <summary>
		/// Takes one type here, while Unity also has two- and three-type forms.
		/// </summary>
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
