// Plain stand-in of the Unity engine: Input (state fed by the host, edges against the previous frame)
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Input
	{
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
		static bool mouse0, lastMouse0;
		static Vector3 mouse;
		static Touch[] touches = new Touch[0];
		public static Vector3 acceleration { get; set; }

		public static void SetMouse(Vector3 position, bool button0Down) { mouse = position; mouse0 = button0Down; }
		public static void SetKey(KeyCode key, bool down) { if (down) keys.Add(key); else keys.Remove(key); }
		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }
		public static void NextFrame() { lastKeys = new HashSet<KeyCode>(keys); lastMouse0 = mouse0; }
		internal static void Clear() { keys.Clear(); lastKeys.Clear(); mouse0 = lastMouse0 = false; mouse = Vector3.zero; touches = new Touch[0]; acceleration = Vector3.zero; }

		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only button 0 is fed here, so other buttons always read false, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouse0; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouse0 && lastMouse0; }

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !keys.Contains(key) && lastKeys.Contains(key); }
		public static bool GetKey(string name) { KeyCode k; return Key(name, out k) && GetKey(k); }
		public static bool GetKeyUp(string name) { KeyCode k; return Key(name, out k) && GetKeyUp(k); }

		// Unity's key names: "c", "escape", "up", "joystick button 0", ...
		static bool Key(string name, out KeyCode key)
		{
			name = name.Replace(" ", "");
			if (name == "up" || name == "down" || name == "left" || name == "right") name += "arrow";
			return Enum.TryParse(name, true, out key);
		}

		/// <summary>
		/// Arrow keys only and unsmoothed, so it jumps between -1, 0 and 1; Unity's default axes
		/// ease in and also read WASD.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			if (axisName == "Horizontal") return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
			if (axisName == "Vertical") return (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
			return 0;
		}
	}
}
