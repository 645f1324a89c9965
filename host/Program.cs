// The host: does Unity's part for the game on the stand-in engine, driven by an input script.
// dotnet run --project host -- [script.txt] [--scene NAME] [--screen WxH] [--prefs FILE]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Every frame advances time by a fixed 1/30 s, so "wait 30" is one second of game time.
	/// </summary>
	const float FrameTime = 1f / 30f;
	static bool stopped;

	public static int Main(string[] args)
	{
		string script = null, scene = "StartMenu", prefs = "player.prefs";
		// Defaults to 960x640; "--screen 480x320" sets width 480 and height 320.
		Screen.width = 960; Screen.height = 640;
		for (int i = 0; i < args.Length; i++) {
			// Each option takes the following argument through ++i; any other argument is the
			// script path, and the last one given wins.
			if (args[i] == "--scene") scene = args[++i];
			else if (args[i] == "--prefs") prefs = args[++i];
			else if (args[i] == "--screen") {
				string[] wh = args[++i].Split('x');
				Screen.width = int.Parse(wh[0]); Screen.height = int.Parse(wh[1]);
			}
			else script = args[i];
		}
		PlayerPrefs.FilePath = Path.GetFullPath(prefs);
		Console.WriteLine("prefs: " + PlayerPrefs.FilePath);
		Engine.Output = Console.WriteLine;
		Start(scene);
		// Without a script path, commands are read from standard input.
		string[] lines = script == null ? Console.In.ReadToEnd().Split('\n') : File.ReadAllLines(script);
		foreach (string raw in lines) {
			if (stopped) break;
			// Text after # is ignored, blank lines are skipped, and words split on any whitespace.
			string line = raw.Split('#')[0].Trim();
			if (line.Length == 0) continue;
			Run(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
		}
		Console.WriteLine("end");
		return 0;
	}

	// Loads the first scene; a scene the host does not have stops the run.
	public static void Start(string scene)
	{
		stopped = false;
		// Every later scene change, including those the game requests, goes through this loader;
		// an unknown name sets stopped, which ends Frames and the command loop.
		Engine.SceneLoader = name => {
			if (!Scenes.Build(name)) { Console.WriteLine("no scene in host: " + name); stopped = true; }
		};
		Engine.LoadScene(scene);
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n && !stopped; i++) {
			Engine.Frame(FrameTime);
			// A quit request from the game also stops the run.
			if (Application.QuitRequested) stopped = true;
		}
	}

	public static void Run(string[] cmd)
	{
		switch (cmd[0]) {
		case "wait":
			Frames(int.Parse(cmd[1]));
			break;
		case "tap":
		case "press":
			Vector3 at = new Vector3(float.Parse(cmd[1]), float.Parse(cmd[2]), 0);
			// The button stays down for one frame (tap) or N frames (press), then one more frame
			// runs with it released so the release is seen.
			Input.SetMouse(at, true);
			Frames(cmd[0] == "press" ? int.Parse(cmd[3]) : 1);
			Input.SetMouse(at, false);
			Frames(1);
			break;
		case "key":
		case "hold":
			// Key names match KeyCode ignoring case, for example "key space" or "hold LeftArrow
			// 10".
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), cmd[1], true);
			Input.SetKey(key, true);
			Frames(cmd[0] == "hold" ? int.Parse(cmd[2]) : 1);
			Input.SetKey(key, false);
			Frames(1);
			break;
		case "screen":
			foreach (GUI.Record r in GUI.Drawn)
				Console.WriteLine($"  {r.kind} {r.text} at ({r.rect.x:0},{r.rect.y:0},{r.rect.width:0},{r.rect.height:0})");
			break;
		case "show":
			Show(cmd[1], cmd[2], cmd[3]);
			break;
		case "prefs":
			foreach (KeyValuePair<string, string> kv in PlayerPrefs.All())
				Console.WriteLine($"  {kv.Key} = {kv.Value}");
			break;
		default:
			Console.WriteLine("unknown command: " + string.Join(" ", cmd));
			break;
		}
	}

	// show OBJECT COMPONENT FIELD: a public field as the inspector shows it, arrays element by element.
	static void Show(string obj, string component, string field)
	{
		GameObject go = GameObject.Find(obj);
		// Each step gives null when the one before failed, so a missing object, component or field
		// all end in the same "no" line.
		Component c = go ? go.GetComponent(component) : null;
		System.Reflection.FieldInfo f = c ? c.GetType().GetField(field) : null;
		if (f == null) { Console.WriteLine($"  no {obj} {component}.{field}"); return; }
		object v = f.GetValue(c);
		if (v is Array a) for (int i = 0; i < a.Length; i++) Console.WriteLine($"  {obj} {component}.{field}[{i}] = {a.GetValue(i)}");
		else Console.WriteLine($"  {obj} {component}.{field} = {v}");
	}
}
