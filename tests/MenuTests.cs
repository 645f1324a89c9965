using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static menu_control_script Ctrl { get { return GameObject.Find("controller").GetComponent<menu_control_script>(); } }

	// A menu item: the first tap selects it (drawn with its on texture), the second runs it.
	static void Pick(string off, string on, int wait = 40)
	{
		Play.Tap(off);
		Play.Tap(on);
		Play.Do("wait " + wait);
	}

	static void MainMenu()
	{
		Play.Start("menu_main");
		Play.Do("wait 20");
	}

	[Theory]
	[InlineData("singlegame", 6)]
	[InlineData("shop", 103)]
	[InlineData("training", 40)]
	[InlineData("option", 30)]
	public void MainMenuButtonOpensItsScreenAndBackReturns(string button, int screen)
	{
		MainMenu();
		if (button != "singlegame") Play.Tap(button + "_off");	// the single player item starts selected
		Play.Tap(button);
		Play.Do("wait 40");
		Assert.Equal(screen, Ctrl.now_menu);
		Play.Do("key Escape", "wait 20");
		Assert.Equal(0, Ctrl.now_menu);
		Assert.Empty(Play.Errors);
	}

	[Fact]
	public void TrialMainMenuOpensTheStoreKeepsTheSkShopLockedAndEscapeGoesToTheTitle()
	{
		MainMenu();
		Play.Tap("bfull");
		Assert.Contains("url: " + GameDefine._APPURL_, Play.Output);
		GUI.Record sk = GUI.Drawn.First(d => d.text.EndsWith("/sk_shop_off"));
		string corner = $"tap {sk.rect.x + 4} {Screen.height - sk.rect.yMax + 4}";	// clear of the OK icon the placeholders overlap
		Play.Do(corner, corner, "wait 40");
		Assert.Equal(0, Ctrl.now_menu);
		Assert.True(Play.Drawn("sk_shop_off") && Play.Drawn("locked"));
		Play.Do("key Escape", "wait 5");
		Assert.Equal("StartMenu", Engine.LoadedLevel);
		Assert.Empty(Play.Errors);
	}

	static void Options()
	{
		MainMenu();
		Pick("option_off", "option");
	}

	[Fact]
	public void SoundTogglesAndControllerModeAreSavedAndShownWhenTheScreenReopens()
	{
		Options();
		Pick("ss_set_off", "ss_set_on");
		Assert.Equal(31, Ctrl.now_menu);
		foreach (string t in new[] { "btm_bgm_on", "btm_sound_on", "btm_voice_on", "accel_on" }) Pick(t, t, 2);
		Play.Do("key Escape", "wait 20");
		Pick("ss_set_off", "ss_set_on");
		Assert.Equal(new[] { "OFF", "OFF", "OFF" }, new[] { "BGM_ENABLE", "SOUND_ENABLE", "VOICE_ENABLE" }.Select(k => PlayerPrefs.GetString(k)));
		Assert.Equal(0, PlayerPrefs.GetInt("CONTROLLER_MODE"));
		Assert.True(Play.Drawn("btm_bgm_off") && Play.Drawn("btm_sound_off") && Play.Drawn("btm_voice_off") && Play.Drawn("cpad_on"));
		Assert.Empty(Play.Errors);
	}

	[Fact]
	public void CheatScreenShowsOnlyTheCheatsBoughtAndTogglesThem()
	{
		MainMenu();
		PlayerPrefs.SetInt("SHOP_CHEAT_02", 2);
		PlayerPrefs.SetInt("SHOP_CHEAT_04", 1);
		Pick("option_off", "option");
		Pick("c_set_off", "c_set_on");
		Assert.Equal(new[] { "c3_off_e" }, GUI.Drawn.Select(d => d.text.Split('/').Last()).Where(n => n.EndsWith("_e")));
		Assert.Equal(6, GUI.Drawn.Count(d => d.text.EndsWith("/chr_9_off")));
		Pick("c3_off_e", "c3_off_e", 2);
		Assert.Equal(1, PlayerPrefs.GetInt("CHEAT_2"));
		Assert.True(Play.Drawn("c3_on_e"));
		Play.Tap("c3_on_e");
		Assert.Equal(0, PlayerPrefs.GetInt("CHEAT_2"));
		Pick("chr_9_off", "chr_9", 40);	// a cheat not bought: a beep, and no jump to the shop in the trial
		Assert.False(PlayerPrefs.HasKey("CHEAT_0") || Play.Drawn("shop_jump"));
		Assert.Equal(32, Ctrl.now_menu);
		Assert.Empty(Play.Errors);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void DeleteDataAsksAndOnYesClearsAndReinitialisesThePrefs(bool yes)
	{
		Options();
		PlayerPrefs.SetInt("PLAYER_MONEY", 500);
		PlayerPrefs.SetInt("CHEAT_2", 1);
		Pick("data_del_off", "data_del_on", 25);
		Assert.True(Play.Drawn("erasedata"));
		Play.Tap(yes ? "ok_image" : "no_image");
		Play.Do("wait 10");
		Assert.Equal(yes ? 0 : 500, PlayerPrefs.GetInt("PLAYER_MONEY"));
		Assert.Equal(!yes, PlayerPrefs.HasKey("CHEAT_2"));
		Assert.Equal("ON", PlayerPrefs.GetString("SOUND_ENABLE"));
		Assert.Equal(yes ? 33 : 30, Ctrl.now_menu);
		if (yes) Assert.True(Play.Drawn("del_did") && PlayerPrefs.GetInt("IS_MEMCLEAR") == 1);
		Assert.Empty(Play.Errors);
	}

	[Fact]
	public void AwardPagesShowTheirAwardsAndTheCreditsScrollBackToTheSoundScreen()
	{
		Options();
		PlayerPrefs.SetInt("PLAYER_MONEY", 200000);
		Pick("ss_set_off", "ss_set_on");
		Pick("awards", "awards");
		Assert.Equal(34, Ctrl.now_menu);
		Assert.True(Play.Drawn("title_0_7") && !Play.Drawn("title_4_0"));
		Play.Tap("page4_off");
		Assert.True(Play.Drawn("title_4_1") && !Play.Drawn("title_0_7"));
		Assert.Equal(1, PlayerPrefs.GetInt("AWARD_4_0"));
		Assert.Equal(new[] { "current", "locked" }, GUI.Drawn.Select(d => d.text.Split('/').Last()).Where(n => n == "current" || n == "locked"));
		Play.Do("key Escape", "wait 20");
		Pick("credit", "credit", 60);
		Assert.Equal(36, Ctrl.now_menu);
		Assert.Contains(GUI.Drawn, d => d.kind == "label" && CreditString.credits_all.Contains(d.text) && d.text != "");
		Play.Do("wait 300");
		Assert.Equal(31, Ctrl.now_menu);
		Assert.Empty(Play.Errors);
	}

	[Fact]
	public void TrainingTopicsRunThroughTheirPagesAndBack()
	{
		MainMenu();
		Pick("training_off", "training");
		Pick("about_basis_off", "about_basis_on");
		foreach (string page in new[] { "trs_10a", "trs_10b", "trs_10c" }) {
			Assert.True(Play.Drawn(page));
			Play.Do("tap 10 10", "wait 40");
		}
		Assert.Equal(40, Ctrl.now_menu);
		Pick("about_trick_off", "about_trick_on");
		Pick("ts_trick_off", "ts_trick_on");
		Assert.True(Play.Drawn("trs_2ba"));
		Play.Do("tap 10 10", "wait 40", "tap 10 10", "wait 40", "tap 10 10", "wait 40");
		Pick("about_SI_off", "about_SI_on");
		Pick("about_shot_off", "about_shot_on");
		Play.Tap("trs1_off");
		Assert.True(Play.Drawn("tris_01"));
		Play.Do("key Escape", "wait 20", "key Escape", "wait 20");
		Assert.Equal(40, Ctrl.now_menu);
		Assert.Empty(Play.Errors);
	}

	// Screens opened as goToMenu does (the 3-D preview screens belong to the shop and setup jobs); back is the Android back key.
	[Theory]
	[InlineData(0, 6)] [InlineData(6, 15)] [InlineData(0, 7)] [InlineData(7, 20)] [InlineData(20, 22)] [InlineData(7, 70)]
	[InlineData(0, 30)] [InlineData(30, 31)] [InlineData(30, 32)] [InlineData(0, 33)] [InlineData(31, 34)] [InlineData(30, 31, 36)]
	[InlineData(0, 40)] [InlineData(40, 41)] [InlineData(40, 42)] [InlineData(42, 43)] [InlineData(42, 44)] [InlineData(40, 48)]
	[InlineData(0, 100)] [InlineData(100, 103)] [InlineData(100, 120)] [InlineData(103, 121)] [InlineData(103, 122)] [InlineData(103, 123)]
	[InlineData(122, 124)] [InlineData(121, 125)] [InlineData(103, 126)] [InlineData(125, 131)] [InlineData(121, 132)] [InlineData(126, 135)]
	[InlineData(123, 136)] [InlineData(100, 140)]
	public void BackGoesWhereTheScreenSetsItsBackMenu(int back, params int[] path)
	{
		MainMenu();
		PlayerPrefs.SetString("STAGE_SET", "0");
		foreach (int screen in path) { Ctrl.next_menu = screen; Ctrl.SetWhichMenu(); Play.Do("wait 20"); }
		Assert.Equal(path.Last(), Ctrl.now_menu);
		Play.Do("key Escape", "wait 20");
		Assert.Equal(back, Ctrl.now_menu);
		Assert.Empty(Play.Errors);
	}
}
