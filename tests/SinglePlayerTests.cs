/*
 * Walks the single-game menus through Play.Steps from the title or the stage-entry scene and
 * checks what they write to PlayerPrefs and which scene they load. Items are marked owned (value
 * 2) before the steps that choose them, and stage progress keys are set before the taps that read
 * them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SinglePlayerTests
{
	static void ToMainMenu() { Play.Do("wait 50", "tap 480 320", "wait 120"); }

	[Fact]
	public void FullSetupWritesEachChoiceAndLoadsTheStageScene()
	{
		Play.Start("StartMenu");
		ToMainMenu();
		// 2 is the value a purchase writes, so these character, color, shot, board and design
		// items are selectable.
		foreach (string key in new[] { "STORE_CHAR_03", "STORE_CCOL_03_0c", "STORE_SHOT_02", "SHOP_BRD_01_01", "SHOP_DESIGN_03_0b" }) PlayerPrefs.SetInt(key, 2);
		PlayerPrefs.SetInt("SHOP_BRD_LIMIT_01_01", 20);
		Play.Steps("singlegame", "ns_on", "chr_0", "0wtm_0", "g_c_on", "ttskip");
		Play.Steps("chen_off", "chen_on", "sc_off", "sc_on", "chr_3_off", "chr_3", "ok_image");
		Play.Steps("chen_off", "chen_on", "cc_off", "cc_on", "3wtm_2");
		// Checks the preview model's textures after the color is picked and before the second
		// 3wtm_2 and ok_image confirm it.
		Transform body = GameObject.Find("controller").GetComponent<menu_control_script>().obj3dcurrent.transform.Find("03a/model/body");
		Assert.Equal("char/body/body_tex_03_c", body.GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal("char/body/hand/hand_cmp2_03c", body.Find("hand_r").GetComponent<Renderer>().material.mainTexture.name);
		Play.Steps("3wtm_2", "ok_image");
		Play.Steps("sbc_off", "sbc_on", "sts_off", "sts_on", "st_rifle_off", "st_rifle", "ok_image");
		Play.Steps("sbc_off", "sbc_on", "bts_off", "bts_on", "allr_off", "allr_on", "l2b_off", "l2b_on", "ok_image");
		Play.Steps("sbc_off", "sbc_on", "dh_off", "dh_on");
		// Two taps on board_ol, 45 frames apart; BDLVL_TYPE reads "1" afterwards.
		Play.Tap("board_ol", 1);
		Play.Do("wait 45");
		Play.Tap("board_ol", 1);
		Play.Do("wait 45");
		Play.Steps("ok_image", "charinfo", "sys_back", "start_on");
		Play.Do("wait 60");

		Assert.Equal("game_jp_course", Engine.LoadedLevel);
		// Each setting is read as a string, e.g. CHAR_SET "3" from chr_3, GAME_MODE "3" with
		// course "jp".
		Assert.Equal(new[] { "3", "2", "2", "0", "0", "2", "1", "1", "jp", "3" },
			new[] { "CHAR_SET", "CHAR_COLOR", "CLASS_TYPE", "WHICH_WT", "STAGE_SET", "SHOT_TYPE", "BOARD_TYPE", "BDLVL_TYPE", "GAME_COURSE", "GAME_MODE" }.Select(k => PlayerPrefs.GetString(k)));
		Assert.Equal(1, PlayerPrefs.GetInt("BOARD_DSET"));
		Assert.Empty(Play.Errors);
	}

	[Fact]
	public void TrialOffersNoContinueKeepsLoadLockedAndLockedCharactersOnlyBeep()
	{
		Play.Start("StartMenu");
		ToMainMenu();
		PlayerPrefs.SetString("STAGE_SET", "1");
		// ld_off tapped twice stays drawn: loading remains locked, and no nexp_off appears.
		Play.Steps("singlegame", "ld_off", "ld_off");
		Assert.True(Play.Drawn("ns_on") && Play.Drawn("ld_off") && !Play.Drawn("nexp_off"));
		Play.Steps("ns_on", "chr_1_off", "chr_1");
		// A locked character only plays menu_se_5 and offers no shop_jump.
		Assert.Equal("scene/menu_se_5", GameObject.Find("controller").GetComponent<AudioSource>().clip.name);
		Assert.True(Play.Drawn("chr_1") && !Play.Drawn("shop_jump"));
		Assert.Empty(Play.Errors);
	}

	[Fact]
	public void TrialGameEntryStartsStagesZeroToTwoOnlyAndArrowsStayWithinPassedStages()
	{
		Play.Start("menu_stage");
		PlayerPrefs.SetString("STAGE_SET", "3");
		PlayerPrefs.SetInt("PASS_STAGE", 3);
		PlayerPrefs.SetString("CLASS_TYPE", "2");
		PlayerPrefs.SetString("WHICH_WT", "0");
		Play.Do("wait 30");
		// full_on leaves STAGE_SET at 3 and the scene unchanged; it only prints a "url: " line.
		Play.Steps("gort_off", "full_on");
		Assert.Equal("3", PlayerPrefs.GetString("STAGE_SET"));
		Assert.Contains(Play.Output, l => l.StartsWith("url: "));
		Assert.Equal("menu_stage", Engine.LoadedLevel);
		Play.Steps("golt", "start_on");
		Play.Do("wait 60");
		// golt then start_on loads stage 2, not the passed stage 3.
		Assert.Equal("2", PlayerPrefs.GetString("STAGE_SET"));
		Assert.StartsWith("game_" + PlayerPrefs.GetString("GAME_COURSE") + "_", Engine.LoadedLevel);
		Assert.Empty(Play.Errors);
	}
}
