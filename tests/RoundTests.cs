using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests
{
	/// <summary>
	/// Screens are recognised by the texture names GUI.Drawn records.
	/// </summary>
	static bool Drawn(string name) { return GUI.Drawn.Any(d => d.text == name); }

	// Waits for a result or ranking screen and closes it with a tap once it has slid in.
	static void Close(string screen)
	{
		Play.Until(() => Drawn(screen));
		// The 10 frames let the screen slide in; 480 320 is the middle of a 960x640 screen.
		Play.Do("wait 10", "tap 480 320");
	}

	// The world tour's first stage (grade C, race in JP, top three go on), entered from the game-entry screen.
	static readonly string[] race = { "CHAR_SET=0", "CLASS_TYPE=2", "WHICH_WT=0", "STAGE_SET=0", "ENTER_SET=0" };
	/// <summary>
	/// Started straight at a game scene, the mode and course must be given too.
	/// </summary>
	static readonly string[] raceScene = race.Concat(new[] { "GAME_MODE=3", "GAME_COURSE=jp" }).ToArray();

	// The next-stage screen's two choices (next or retry, exit), as its touch rectangles lie on a 960x640 screen.
	const string first = "tap 480 432", second = "tap 480 272";

	[Fact]
	public void WorldTourStageFromTheMenuCountsDownAndPlays()
	{
		Play.StartAt("menu_stage", race);
		Play.Do("wait 30", "tap 464 32", "wait 90");
		Assert.Equal("game_jp_course", Engine.LoadedLevel);
		Assert.Equal(GameDefine.STATUS_START, Play.Game.status);
		// The camera's intro has to reach state 3 before the countdown is waited out.
		Play.Until(() => Play.Game.smoothFollow.introState == 3);
		Play.Until(() => Play.Game.status == GameDefine.STATUS_ONPLAY, 200);
		Assert.Equal(4, Play.Game._player.Length);
		Assert.Equal(0f, GameObject.Find("guieffect").GetComponent<SpriteEffect>().alpha);	// faded in from white
		Assert.Empty(Play.Errors);
	}

	[Fact]
	public void PauseResumesRetriesAndExitsAndWritesTheSoundToggles()
	{
		Play.StartAt("game_jp_course", raceScene);
		Play.Until(() => Play.Game.status == GameDefine.STATUS_ONPLAY);
		// Escape pauses as the pause button does; one frame lets the pause take hold.
		Play.Do("key Escape", "wait 1");
		Assert.True(GameDefine.IsPaused);
		Play.Tap("sound_on");
		Play.Tap("bgm_on");
		// Each toggle writes its pref at once, while still paused.
		Assert.Equal("OFF", PlayerPrefs.GetString("SOUND_ENABLE"));
		Assert.Equal("OFF", PlayerPrefs.GetString("BGM_ENABLE"));
		Play.Tap("resume");
		Play.Tap("resume_on");
		Assert.False(GameDefine.IsPaused);
		// Resuming must give time back its full scale.
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Drawn("img/pause/bg"));
		Rect pause = GameObject.Find("guifront").GetComponent<SpriteOverlay>().pauseButton;
		// pauseButton is measured from the top of the screen and the tap from the bottom, so y is
		// flipped about Screen.height.
		Play.Do($"tap {pause.x + pause.width / 2} {Screen.height - pause.y - pause.height / 2}");
		Play.Do("wait 1");
		Play.Tap("retry");
		Play.Tap("retry_on");
		Assert.Equal(GameDefine.STATUS_START, Play.Game.status);
		Assert.False(GameDefine.IsPaused);
		Play.Until(() => Play.Game.status == GameDefine.STATUS_ONPLAY);
		Play.Do("key Escape", "wait 1");
		Play.Tap("exit");
		Play.Tap("exit_on");
		Assert.Equal("StartMenu", Engine.LoadedLevel);
		Assert.Empty(Play.Errors);
	}

	// The start grid is drawn at random: seed 9 puts the user in front; riding straight on for 10 s it stays ahead, so the finish key leaves the user first.
	[Fact]
	public void RaceFinishedWithTheKeyShowsResultRankCeremonyAndGoesOnToTheNextStage()
	{
		UnityEngine.Random.seed = 9;
		Play.StartAt("game_jp_course", raceScene);
		// An owned board with a board level set, so its wear is counted at the end (checked
		// below).
		PlayerPrefs.SetInt("SHOP_BRD_00_01", 2);
		PlayerPrefs.SetString("BDLVL_TYPE", "1");
		Play.Until(() => Play.Game.status == GameDefine.STATUS_ONPLAY);
		// 300 frames is 10 s of riding straight on; C then finishes the race.
		Play.Do("wait 300", "key C");
		Play.Until(() => Drawn("img/bg/cps_bggree_0"));
		Play.Do("wait 10");
		// cp_rankp counts from 0: 0 is first, 3 is fourth.
		Assert.Equal(0, Play.Game.cp_rankp[0]);
		Assert.True(Drawn("img/char/tchar_5"));	// first place: 15000 points
		Close("img/bg/cps_bggree_0");
		Close("img/bg/rnm_bg0_0");
		Assert.Equal(0, Play.Game.ranking);
		// The user's CHAR_SET=0 is written into the first ranking entry.
		Assert.Equal(0, PlayerPrefs.GetInt("RANK_eb_00__CHR_1"));
		Play.Do("wait 10");
		Assert.Equal(GameDefine.STATUS_COMMENDATION, Play.Game.status);
		Play.Until(() => Drawn("img/wtresult/wts_bg"));
		Assert.Single(GameObject.Find("guiback").GetComponentsInChildren<SpriteManager>());	// the HUD cleaned once, not every frame
		Assert.Single(GameObject.Find("guifront").GetComponentsInChildren<SpriteManager>());
		Assert.Equal(1, PlayerPrefs.GetInt("AWARD_1_0"));	// won with Slash
		Assert.Equal(20, PlayerPrefs.GetInt("SHOP_BRD_LIMIT_00_01"));	// the board's wear counted
		Assert.Equal(1, PlayerPrefs.GetInt("WT_RESULT"));
		// The first choice takes two taps; the menu loads within 40 frames.
		Play.Do("wait 10", first, first, "wait 40");
		Assert.Equal("menu_stage", Engine.LoadedLevel);
		// Passing stage 0 moves STAGE_SET and PASS_STAGE on to 1.
		Assert.Equal("1", PlayerPrefs.GetString("STAGE_SET"));
		Assert.Equal(1, PlayerPrefs.GetInt("PASS_STAGE"));
		Assert.Empty(Play.Errors);
	}

	// Seed 9 again: first place pays the user's points and the 15000 bonus into the SK points once the result closes; the shop spends them.
	[Fact]
	public void RacePlacedFirstPaysItsTakingsWhichTheShopSpends()
	{
		UnityEngine.Random.seed = 9;
		Play.StartAt("game_jp_course", raceScene);
		PlayerPrefs.SetInt("PLAYER_INIT", 1);	// a player the menu has set up before
		PlayerPrefs.SetInt("PLAYER_MONEY", 40000);
		Play.Until(() => Play.Game.status == GameDefine.STATUS_ONPLAY);
		Play.Do("wait 300", "key C");
		Play.Until(() => Drawn("img/bg/cps_bggree_0"));
		// Nothing is paid while the result screen is still up.
		Assert.Equal(40000, PlayerPrefs.GetInt("PLAYER_MONEY"));
		Close("img/bg/cps_bggree_0");
		Play.Until(() => Drawn("img/bg/rnm_bg0_0"));
		int points = Play.Game.cp_point[0];
		// 40000 + 15000 bonus + the run's points.
		Assert.Equal(55000 + points, PlayerPrefs.GetInt("PLAYER_MONEY"));
		Engine.LoadScene("StartMenu");
		Play.Do("wait 50", "tap 480 320", "wait 120");
		Play.Steps("shop_off", "shop", "ck_off", "ck_on", "st_off", "st_on", "st_bazooka_off", "st_bazooka", "sys_buy", "ok_image");
		Assert.Equal(2, PlayerPrefs.GetInt("STORE_SHOT_01"));
		// The bazooka costs 50000: 55000 + points - 50000.
		Assert.Equal(5000 + points, PlayerPrefs.GetInt("PLAYER_MONEY"));
		Assert.Empty(Play.Errors);
	}

	// Grade C stage 3: slalom in HK, 15 s on the clock and 3000 points to clear.
	[Fact]
	public void SlalomOutOfTimeFailsAndOffersRetryAndExit()
	{
		Play.StartAt("game_hk_slalom", "CHAR_SET=2", "CLASS_TYPE=2", "WHICH_WT=0", "STAGE_SET=2", "ENTER_SET=0", "GAME_MODE=1", "GAME_COURSE=hk");
		Play.Until(() => Play.Game.status == GameDefine.STATUS_ONPLAY);
		// With nothing pressed, the 15 s run out.
		Play.Until(() => Play.Game.result != GameDefine.RESULT_YET);
		Assert.Equal(GameDefine.RESULT_FAILED, Play.Game.result);
		Assert.Equal(0f, Play.Game.cp_timeleft);
		Close("img/bg/cps_bgsl_0");
		Close("img/bg/rnm_bg0_0");
		// A failed run gets no ranking place.
		Assert.Equal(-1, Play.Game.ranking);
		Play.Until(() => Drawn("img/lang/jp/wtresult/retry_off"));
		Assert.True(Drawn("img/lang/jp/wtresult/exit_off"));
		Play.Do(first, first, "wait 40");
		Assert.Equal("game_hk_slalom", Engine.LoadedLevel);
		Assert.Equal(GameDefine.STATUS_START, Play.Game.status);
		Assert.Empty(Play.Errors);
	}

	// Grade B stage 2 (boss battle in JP) and grade C stage 5 (trick match in CH), ended with the finish key;
	// only the trick match pays its result's total in SK points.
	[Theory]
	[InlineData("game_jp_boss", "CLASS_TYPE=1", "STAGE_SET=1", "GAME_MODE=2", "img/bg/cps_bgbb_0", false)]
	[InlineData("game_ch_trickm", "CLASS_TYPE=2", "STAGE_SET=4", "GAME_MODE=4", "img/bg/cps_bggree_0", true)]
	public void BossBattleAndTrickMatchEndThroughTheirOwnResultScreens(string scene, string grade, string stage, string mode, string screen, bool pays)
	{
		Play.StartAt(scene, "CHAR_SET=1", "WHICH_WT=0", "ENTER_SET=0", grade, stage, mode);
		Play.Until(() => Play.Game.status == GameDefine.STATUS_ONPLAY);
		Play.Do("key C");
		Close(screen);
		Close("img/bg/rnm_bg0_0");
		// No money is set, so the pref starts from GetInt's default of 0 and holds the whole
		// payout.
		Assert.Equal(pays ? Play.Game.cp_point[0] + Play.Game.CalcRankPts() : 0, PlayerPrefs.GetInt("PLAYER_MONEY"));
		Play.Until(() => Drawn("img/lang/jp/wtresult/retry_off"));
		// The second choice, exit, also takes two taps.
		Play.Do(second, second, "wait 40");
		Assert.Equal("StartMenu", Engine.LoadedLevel);
		Assert.Empty(Play.Errors);
	}

	[Fact]
	public void EndingShowsTheCreditsAndReturnsToTheTitle()
	{
		Play.StartAt("Ending", "CHAR_SET=3");
		Play.Do("wait 60");
		Assert.True(Drawn("img/wtour/end/ed_bg3"));
		Assert.Contains(GUI.Drawn, d => d.text.StartsWith("img/char/char_") && d.rect.x < Screen.width);
		// A tap in the first 30 frames leaves the credits running; one after 120 more frames goes
		// to the title.
		Play.Do("tap 480 320", "wait 30");
		Assert.Equal("Ending", Engine.LoadedLevel);
		Play.Do("wait 120", "tap 480 320", "wait 60");
		Assert.Equal("StartMenu", Engine.LoadedLevel);
		Assert.Empty(Play.Errors);
	}

	// Seed 6 puts the user at the back of the grid: fourth misses the stage's top three.
	[Fact]
	public void RaceBelowTheStageRankOffersRetryInsteadOfNext()
	{
		UnityEngine.Random.seed = 6;
		Play.StartAt("game_jp_course", raceScene);
		Play.Until(() => Play.Game.status == GameDefine.STATUS_ONPLAY);
		Play.Do("key C");
		Close("img/bg/cps_bggree_0");
		Assert.Equal(3, Play.Game.cp_rankp[0]);
		Close("img/bg/rnm_bg0_0");
		Play.Until(() => Drawn("img/lang/jp/wtresult/retry_off"));
		Assert.Equal(0, PlayerPrefs.GetInt("WT_RESULT"));
		Assert.Equal(0, PlayerPrefs.GetInt("AWARD_1_0"));
		Assert.Equal("0", PlayerPrefs.GetString("STAGE_SET"));
	}

	// The race ranking keeps the four best times: a run of about 0.1 s goes in second, the slowest drops out.
	[Fact]
	public void RankingPutsTheRunInPlaceAndKeepsFour()
	{
		Play.StartAt("game_jp_course", raceScene);
		// The run finished by the key at the start gets a time between 5 and 500, so it goes in
		// second and 3000 drops out.
		int[] times = { 5, 500, 1000, 3000 };
		for (int i = 0; i < 4; i++) {
			// Character 5 in every entry makes the user's character 0 stand out in the slot it
			// takes.
			PlayerPrefs.SetInt("RANK_eb_00__CHR_" + (i + 1), 5);
			PlayerPrefs.SetInt("RANK_eb_00__TIME_" + (i + 1), times[i]);
		}
		Play.Until(() => Play.Game.status == GameDefine.STATUS_ONPLAY);
		Play.Do("key C");
		Close("img/bg/cps_bggree_0");
		Play.Until(() => Drawn("img/bg/rnm_bg0_0"));
		Assert.Equal(1, Play.Game.ranking);
		Assert.Equal(0, PlayerPrefs.GetInt("RANK_eb_00__CHR_2"));
		Assert.InRange(PlayerPrefs.GetInt("RANK_eb_00__TIME_2"), 6, 499);
		// The rest move down one: 500 to third, 1000 to fourth.
		Assert.Equal(new[] { 5, 500, 1000 }, new[] { 1, 3, 4 }.Select(i => PlayerPrefs.GetInt("RANK_eb_00__TIME_" + i)));
	}

	// FieldMan with fog turned off (nothing in the menus writes SETTING_FOG, but FieldMan reads it)
	[Fact]
	public void FogTurnedOffPlaysWithoutErrors()
	{
		Play.StartAt("game_jp_course", raceScene.Concat(new[] { "SETTING_FOG=OFF" }).ToArray());
		Play.Until(() => Play.Game.status == GameDefine.STATUS_ONPLAY);
		Play.Do("wait 30");
		Assert.False(RenderSettings.fog);
		Assert.Empty(Play.Errors);
	}
}
