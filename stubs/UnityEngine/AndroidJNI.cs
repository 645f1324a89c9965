// Plain stand-in of the Unity engine: the Java native interface, with no Java device behind it (nothing is found, calls answer zero/null/false)
using System;
#pragma warning disable CS8981 // jvalue is Unity's name

namespace UnityEngine
{
	/// <summary>
	/// Unity's jvalue overlays its fields like a C union and also has b, c, s, f and d; these four
	/// are separate.
	/// </summary>
	public struct jvalue
	{
		public bool z;
		public int i;
		public long j;
		public IntPtr l;
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread() => 0;
		public static IntPtr FindClass(string name) => IntPtr.Zero;
		public static IntPtr GetMethodID(IntPtr clazz, string name, string sig) => IntPtr.Zero;
		public static IntPtr GetStaticMethodID(IntPtr clazz, string name, string sig) => IntPtr.Zero;
		public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) => IntPtr.Zero;
		public static IntPtr GetStaticObjectField(IntPtr clazz, IntPtr fieldID) => IntPtr.Zero;
		public static IntPtr NewGlobalRef(IntPtr obj) => IntPtr.Zero;
		public static IntPtr NewStringUTF(string bytes) => IntPtr.Zero;
		public static string GetStringUTFChars(IntPtr str) => null;
		public static int GetIntArrayElement(IntPtr array, int index) => 0;
		public static IntPtr CallObjectMethod(IntPtr obj, IntPtr methodID, jvalue[] args) => IntPtr.Zero;
		public static bool CallBooleanMethod(IntPtr obj, IntPtr methodID, jvalue[] args) => false;
		public static int CallIntMethod(IntPtr obj, IntPtr methodID, jvalue[] args) => 0;
		public static long CallLongMethod(IntPtr obj, IntPtr methodID, jvalue[] args) => 0L;
		public static void CallVoidMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { }
		public static void DeleteLocalRef(IntPtr obj) { }
	}
}
