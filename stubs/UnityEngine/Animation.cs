// Plain stand-in of the Unity engine: legacy Animation (states advance with Time; a clip of length 0 ends at once)
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class TrackedReference
	{
		public static implicit operator bool(TrackedReference r) { return (object)r != null; }
	}

	[Serializable]
	public class AnimationState : TrackedReference
	{
		public AnimationClip clip;
		public string name;
		public WrapMode wrapMode;
		public float speed = 1f, weight, length;
		public int layer;
		bool on;
		float t, at;

		public bool enabled { get { Sync(); return on; } set { Sync(); on = value; } }
		public float time { get { Sync(); return t; } set { Sync(); t = value; } }
		internal bool Running { get { return enabled && length > 0; } }

		// Time runs while enabled; a Once/Default state stops and rewinds at its end.
		void Sync()
		{
			if (on) {
				t += (Time.time - at) * speed;
				if (t >= length && (wrapMode == WrapMode.Once || wrapMode == WrapMode.Default)) { on = false; t = 0; }
			}
			at = Time.time;
		}
	}

	public class Animation : Behaviour, System.Collections.IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		public System.Collections.IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }
		WrapMode mode;

		public WrapMode wrapMode { get { return mode; } set { mode = value; foreach (AnimationState s in states) s.wrapMode = value; } }
		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public bool isPlaying { get { return states.Exists(s => s.Running); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { clip = clip, name = newName, wrapMode = mode, length = clip ? clip.length : 0 });
		}

		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			foreach (AnimationState o in states)
				if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.enabled = false; o.time = 0; }
			s.enabled = true;
			s.weight = 1f;
			return true;
		}
		// Fading is not modelled: a cross-fade plays at once.
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name, mode); }
		/// <summary>
		/// The weight is set at once here, whereas Unity fades it to targetWeight over fadeLength.
		/// </summary>
		public void Blend(string name, float targetWeight, float fadeLength)
		{
			AnimationState s = this[name];
			if (s != null) { s.enabled = true; s.weight = targetWeight; }
		}
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }
		/// <summary>
		/// Empty here: nothing is posed, while Unity's Sample applies the animations' current state
		/// to the object.
		/// </summary>
		public void Sample() { }
	}
}
