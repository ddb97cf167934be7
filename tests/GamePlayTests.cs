using UnityEngine;
using Xunit;

public class GamePlayTests : GameTest
{
	/// <summary>Starts a mission from the level selection, as a player does.</summary>
	static void play(int stage, int level)
	{
		run("click playMethod", "wait 1", "click levelMissionsMethod0" + stage + " " + level, "wait 1.1");
	}

	[Fact]
	public void restartGoesThroughLoadingToTheStagePlayedLast()
	{
		play(2, 1);
		run("click pauseMethod", "click restartMethod");
		Assert.Equal("Loading", Application.loadedLevelName);
		run("wait 0.1");
		Assert.Equal("GamePlayRegion09", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}
}
