/*
 * Checks the title: a tap after 20 frames is ignored, a later tap opens menu_main, and Escape
 * requests quit and prints "quit".
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void TitleGoesToMainMenuWhenTappedAfterOneAndAHalfSeconds()
	{
		Play.Start("StartMenu");
		Play.Do("wait 20", "tap 480 320", "wait 60");
		Assert.Equal("StartMenu", Engine.LoadedLevel);
		Play.Do("tap 480 320", "wait 90");
		Assert.Equal("menu_main", Engine.LoadedLevel);
		Assert.Empty(Play.Errors);
	}

	[Fact]
	public void EscapeOnTheTitleQuits()
	{
		Play.Start("StartMenu");
		Play.Do("wait 5", "key Escape");
		Assert.True(Application.QuitRequested);
		Assert.Contains("quit", Play.Output);
	}
}
