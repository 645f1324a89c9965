// Plain stand-in of Unity's UnityScript/Boo script runtime: the helpers the converted scripts call
using System;
using System.Collections;

namespace Boo.Lang
{
	internal static class Placeholder { }
}

namespace Boo.Lang.PatternMatching
{
	internal static class Placeholder { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == rhs) return true;
			if (lhs == null || rhs == null) return (lhs ?? rhs).Equals(null);
			if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}
		static bool IsNumber(object o) => o is int || o is long || o is short || o is byte || o is float || o is double || o is decimal || o is uint || o is ulong || o is ushort || o is sbyte;

		public static int UnboxInt32(object value) => value is int i ? i : Convert.ToInt32(value);

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, toType);
		}

		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
		public static string op_Addition(object lhs, string rhs) => lhs + rhs;
	}
}

namespace UnityScript.Lang
{
	public class Array
	{
		readonly ArrayList items;
		public Array(params object[] items) { this.items = new ArrayList(items); }
		public object this[int index] { get => items[index]; set => items[index] = value; }
	}

	public static class UnityBuiltins
	{
		// Parses the leading integer of the text (optional sign, then digits); 0 when there is none.
		public static int parseInt(string value)
		{
			if (value == null) return 0;
			string s = value.Trim();
			int n = s.Length > 0 && (s[0] == '-' || s[0] == '+') ? 1 : 0;
			while (n < s.Length && char.IsAsciiDigit(s[n])) n++;
			return int.TryParse(s.AsSpan(0, n), out int r) ? r : 0;
		}
		public static int parseInt(float value) => (int)value;
		public static int parseInt(int value) => value;
		public static float parseFloat(float value) => value;
		public static float parseFloat(int value) => value;
	}

	public static class UnityRuntimeServices
	{
		// Over an IEnumerable, or over anything with a public GetEnumerator() (Transform's children, Animation's states).
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj is IEnumerable e) return e.GetEnumerator();
			return (IEnumerator)obj.GetType().GetMethod("GetEnumerator", Type.EmptyTypes).Invoke(obj, null);
		}
		public static void Update(IEnumerator e, object newValue) { }
	}
}
