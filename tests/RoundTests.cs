using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests
{
	static GameDefine Game { get { return GameObject.Find("level").GetComponent<GameDefine>(); } }
	static GameSystem Sys { get { return GameObject.Find("level").GetComponent<GameSystem>(); } }
	static bool Drawn(string name) { return GUI.Drawn.Any(d => d.text == name); }

	// The host started at a scene with these prefs (KEY=VALUE, strings), as after the menu set them.
	static void StartAt(string scene, params string[] prefs)
	{
		Play.Start("StartMenu");
		foreach (string kv in prefs) PlayerPrefs.SetString(kv.Split('=')[0], kv.Split('=')[1]);
		Engine.LoadScene(scene);
	}

	static void Until(Func<bool> done, int frames = 3000)
	{
		for (int i = 0; i < frames && !done(); i++) Play.Do("wait 1");
		Assert.True(done());
	}

	// The world tour's first stage (grade C, race in JP), entered from the game-entry screen.
	static readonly string[] race = { "CHAR_SET=0", "CLASS_TYPE=2", "WHICH_WT=0", "STAGE_SET=0", "ENTER_SET=0" };

	[Fact]
	public void WorldTourStageFromTheMenuCountsDownAndPlays()
	{
		StartAt("menu_stage", race);
		Play.Do("wait 30", "tap 464 32", "wait 90");
		Assert.Equal("game_jp_course", Engine.LoadedLevel);
		Assert.Equal(GameDefine.STATUS_START, Game.status);
		Until(() => Game.smoothFollow.introState == 3);
		Until(() => Game.status == GameDefine.STATUS_ONPLAY, 200);
		Assert.Equal(4, Game._player.Length);
		Assert.Empty(Play.Errors);
	}
}
