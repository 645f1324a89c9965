// Plain stand-in of the Unity engine: immediate-mode GUI (draws are recorded; a button answers a mouse release inside it)
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUI
	{
		public class Record
		{
			public string kind;
			public Rect rect;
			public string text;
		}

		public static List<Record> Drawn = new List<Record>();
		public static Color color = Color.white;
		public static int depth;
		public static GUISkin skin = new GUISkin();
		static Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;

		internal static void Clear() { Drawn.Clear(); groups.Clear(); offset = Vector2.zero; color = Color.white; depth = 0; }

		static Rect Add(string kind, Rect r, string text)
		{
			r.x += offset.x; r.y += offset.y;
			Drawn.Add(new Record { kind = kind, rect = r, text = text });
			return r;
		}

		public static void DrawTexture(Rect position, Texture image) { Add("texture", position, image ? image.name : null); }
		/// <summary>
		/// The style is ignored here, while Unity draws labels and buttons with it.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Add("label", position, text); }
		/// <summary>
		/// Any left release inside counts as a click here, even without a press inside, unlike
		/// Unity.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Add("button", position, text);
			return Input.GetMouseButtonUp(0) && r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static void BeginGroup(Rect position) { groups.Push(offset); offset += new Vector2(position.x, position.y); }
		public static void EndGroup() { offset = groups.Pop(); }
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object { }

	public class GUIUtility
	{
		// GUI scaling is not modelled: rects are recorded unscaled.
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint) { }
	}
}
