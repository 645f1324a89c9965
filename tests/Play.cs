// Runs the game as the host does: a first scene, then script commands; keeps what the engine printed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static List<string> Output = new List<string>();

	public static void Start(string scene, bool clearPrefs = true)
	{
		Engine.Reset();
		PlayerPrefs.FilePath = null;
		if (clearPrefs) PlayerPrefs.DeleteAll();
		Output.Clear();
		Engine.Output = Output.Add;
		Program.Start(scene);
	}

	public static void Do(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line.Split(' '));
	}

	public static IEnumerable<string> Errors { get { return Output.Where(l => l.StartsWith("error:")); } }

	// Taps the centre of the first texture or button drawn under that name.
	public static void Tap(string name)
	{
		GUI.Record r = GUI.Drawn.First(d => d.text == name || d.text.EndsWith("/" + name));
		Do($"tap {r.rect.x + r.rect.width / 2} {Screen.height - (r.rect.y + r.rect.height / 2)}");
	}
}
