using System.Linq;
using UnityEngine;
using Xunit;

public class CoursePickerTests
{
	[Fact]
	public void PickedSlalomOpensItsEntryScreenWhoseStartLoadsTheStage()
	{
		Play.Start("DemoCourseSelect");
		Play.Do("wait 5");
		Play.Tap("Hong Kong", 1);
		Play.Do("wait 30");
		Assert.Equal("menu_stage", Engine.LoadedLevel);
		Assert.Equal(new[] { "1", "hk", "2", "2" }, new[] { "GAME_MODE", "GAME_COURSE", "STAGE_SET", "CLASS_TYPE" }.Select(k => PlayerPrefs.GetString(k)));
		Play.Steps("start_on");
		Play.Do("wait 60");
		Assert.Equal("game_hk_slalom", Engine.LoadedLevel);
		Assert.Empty(Play.Errors);
	}

	// Outside a world tour the user's rider is set up as the character whose prefab was loaded (CHAR_SET).
	[Fact]
	public void SuperpipeWithNancyStartsTheTrickEvent()
	{
		Play.Start("DemoCourseSelect");
		PlayerPrefs.SetString("CHAR_SET", "2");
		Play.Do("wait 5");
		Play.Tap("Superpipe");
		Assert.Equal("game_sp_event", Engine.LoadedLevel);
		Play.Until(() => Play.Game.status == GameDefine.STATUS_ONPLAY, 400);
		Assert.Equal(2, Play.Game.chr[0]);
		Assert.Empty(Play.Errors);
	}

	[Fact]
	public void EscapeGoesBackToTheTitle()
	{
		Play.Start("DemoCourseSelect");
		Play.Do("wait 5", "key Escape");
		Assert.Equal("StartMenu", Engine.LoadedLevel);
	}
}
