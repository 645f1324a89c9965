// Runs the game as the host does: a first scene, then script commands; keeps what the engine printed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static List<string> Output = new List<string>();

	public static void Start(string scene)
	{
		Engine.Reset();
		PlayerPrefs.FilePath = null;	// in memory, empty
		Output.Clear();
		Engine.Output = Output.Add;
		Program.Start(scene);
	}

	// The host started at the title, these prefs set (KEY=VALUE, strings) as the menu leaves them, then the scene loaded.
	public static void StartAt(string scene, params string[] prefs)
	{
		Start("StartMenu");
		GameDefine.IsPaused = false;
		foreach (string kv in prefs) PlayerPrefs.SetString(kv.Split('=')[0], kv.Split('=')[1]);
		Engine.LoadScene(scene);
	}

	public static GameDefine Game { get { return GameObject.Find("level").GetComponent<GameDefine>(); } }

	public static void Until(Func<bool> done, int frames = 3000)
	{
		for (int i = 0; i < frames && !done(); i++) Do("wait 1");
		Assert.True(done());
	}

	// The mouse held on a HUD button box (screen pixels from the top) for n frames, then released.
	public static void Press(Rect box, int n) { Do($"press {box.x + box.width / 2} {Screen.height - box.y - box.height / 2} {n}"); }

	public static void Do(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line.Split(' '));
	}

	public static IEnumerable<string> Errors { get { return Output.Where(l => l.StartsWith("error:")); } }

	// Taps the first (or nth) texture or button drawn under that name, at its centre or, where other
	// drawings overlap it (placeholder art), at the point of it on screen that the fewest others cover.
	public static void Tap(string name, int nth = 0)
	{
		GUI.Record r = GUI.Drawn.Where(d => d.text == name || d.text.EndsWith("/" + name)).ElementAt(nth);
		float cx = r.rect.x + r.rect.width / 2, cy = r.rect.y + r.rect.height / 2;
		Vector2 p = Enumerable.Range(0, 81)
			.Select(i => new Vector2(r.rect.x + r.rect.width * (i % 9 + 0.5f) / 9, r.rect.y + r.rect.height * (i / 9 + 0.5f) / 9))
			.Where(q => q.x < Screen.width && q.y < Screen.height)
			.OrderBy(q => GUI.Drawn.Count(d => d != r && d.rect.Contains(q)))
			.ThenBy(q => System.Math.Abs(q.x - cx) + System.Math.Abs(q.y - cy)).First();
		Do($"tap {p.x} {Screen.height - p.y}");
	}

	// Taps each item by name and waits out its blink, the confirm delay or the next screen's slide-in.
	public static void Steps(params string[] names)
	{
		foreach (string name in names) { Tap(name); Do("wait 45"); }
	}

	public static bool Drawn(string name) { return GUI.Drawn.Any(d => d.text != null && d.text.EndsWith("/" + name)); }
}
