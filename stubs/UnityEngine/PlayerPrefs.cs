// Plain stand-in of the Unity engine: PlayerPrefs (in memory, and in FilePath when set: one "<i|s> key value" line per key, tab-separated)
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string filePath;

		public static string FilePath
		{
			get { return filePath; }
			set {
				filePath = value;
				prefs.Clear();
				if (value == null || !File.Exists(value)) return;
				foreach (string line in File.ReadAllLines(value)) {
					string[] p = line.Split('\t');
					if (p.Length != 3) continue;
					string key = Regex.Unescape(p[1]), v = Regex.Unescape(p[2]);
					prefs[key] = p[0] == "i" ? int.Parse(v) : (object)v;
				}
			}
		}

		static void Save()
		{
			if (filePath == null) return;
			File.WriteAllLines(filePath, prefs.Select(kv => (kv.Value is int ? "i" : "s") + "\t" + Escape(kv.Key) + "\t" + Escape(kv.Value.ToString())));
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n"); }
		/// <summary>
		/// When FilePath is set, every change rewrites the whole file here, whereas Unity keeps
		/// changes in memory until PlayerPrefs.Save is called or the application quits normally.
		/// </summary>
		static void Set(string key, object value) { prefs[key] = value; Save(); }
		static T Get<T>(string key, T defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }

		// Every key with its value as text, for the host to print.
		public static IEnumerable<KeyValuePair<string, string>> All() { return prefs.Select(kv => new KeyValuePair<string, string>(kv.Key, kv.Value.ToString())).ToArray(); }

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static void DeleteKey(string key) { prefs.Remove(key); Save(); }
		public static void DeleteAll() { prefs.Clear(); Save(); }
	}
}
