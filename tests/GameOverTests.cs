/*
 * Checks the GameOver scene, either after a real stage-1 mission or after gameOver stores a
 * mission result and loads the scene directly. The tests then check stored progress in PlayerPrefs
 * and which labels and buttons are shown. They also follow the restart, next and main-menu clicks
 * into the scenes those clicks load.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
	/// <summary>Ends a stage-1 mission as GameController does: the result is stored and GameOver loads.</summary>
	static void gameOver(int complete, int level, int score)
	{
		PlayerPrefs.SetInt("isFromStage01", 1);
		PlayerPrefs.SetInt("missionComplete", complete);
		PlayerPrefs.SetInt("currentLevel", level);
		PlayerPrefs.SetInt("Score", score);
		Application.LoadLevel("GameOver");
		// The short wait lets the loaded scene run before the caller checks labels or stored
		// values.
		run("wait 0.1");
	}

	[Fact]
	public void aWonMissionUnlocksAndScoresThenNextPlaysTheNextLevel()
	{
		play(1, 1);
		// Twelve kills at three shots each score 12 × 100 = 1200. The 2.1 s wait covers the delay
		// before GameOver loads.
		kill(12);
		run("wait 2.1");
		Assert.True(active("MissionCompleteLabel") && active("NextButton") && active("HighScoreLabel"));
		Assert.Equal("1200", text("ScoreValue"));
		Assert.Equal(2, PlayerPrefs.GetInt("unloackedLevelsStage01CTS"));
		Assert.Equal(2, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal(1200, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(1200, PlayerPrefs.GetInt("Points"));
		Assert.Contains("Leaderboard: no player signed in, score 1200", printed);

		// Next replays stage 1 at the stored currentLevel of 2. Left alone for 20 s, that mission
		// fails and leaves Points and currentLevel unchanged.
		run("click nexttMethod", "wait 0.1");
		Assert.Equal("GamePlayforest10", Application.loadedLevelName);
		Assert.Equal("0 / 14", text("EnemiesCountLabel"));
		run("wait 20");
		Assert.True(active("MissionFailedLabel") && !active("NextButton") && !active("HighScoreLabel"));
		Assert.Equal("0", text("ScoreValue"));
		Assert.Equal(1200, PlayerPrefs.GetInt("Points"));
		Assert.Equal(2, PlayerPrefs.GetInt("currentLevel"));
	}

	[Fact]
	public void aLevelUnlocksOnlyWhenThePlayedLevelWasTheStagesHighest()
	{
		PlayerPrefs.SetInt("unloackedLevelsStage01CTS", 3);
		// Level 2 is below the stored 3 and level 3 fails, so neither call changes the count. Only
		// a win on level 3 raises it to 4.
		gameOver(1, 2, 0);
		gameOver(0, 3, 0);
		Assert.Equal(3, PlayerPrefs.GetInt("unloackedLevelsStage01CTS"));
		gameOver(1, 3, 0);
		Assert.Equal(4, PlayerPrefs.GetInt("unloackedLevelsStage01CTS"));
	}

	[Fact]
	public void theNextButtonShowsOnlyUnderLevel5()
	{
		gameOver(1, 4, 0);
		Assert.True(active("NextButton"));
		gameOver(1, 5, 0);
		Assert.False(active("NextButton"));
	}

	[Fact]
	public void eachAchievementShowsOnce()
	{
		PlayerPrefs.SetInt("unloackedLevelsStage01CTS", 4);
		// A win on level 4 with 4 unlocked raises the count to 5. A repeated 2000 shows no
		// achievement and no high score. A score of 3500 shows again even on a failed mission, and
		// Points add up every score: 2000 + 2000 + 3500 = 7500.
		gameOver(1, 4, 2000);
		Assert.Equal("2000", text("ScoreAchievementLabel"));
		Assert.Equal("5", text("LevelAchievementLabel"));
		gameOver(1, 5, 2000);
		Assert.False(active("ScoreAchievement") || active("LevelAchievement") || active("HighScoreLabel"));
		gameOver(0, 6, 3500);
		Assert.Equal("3500", text("ScoreAchievementLabel"));
		Assert.Equal(7500, PlayerPrefs.GetInt("Points"));
	}

	[Fact]
	public void restartGoesThroughLoadingAndMainMenuToTheMenu()
	{
		gameOver(0, 1, 0);
		run("click restartMethod", "wait 0.1");
		Assert.Equal("GamePlayforest10", Application.loadedLevelName);
		// Restarting after a won level starts a fresh mission, so the kill count reads zero.
		gameOver(1, 4, 0);
		run("click restartMethod", "wait 0.1");
		Assert.Equal("0 / 18", text("EnemiesCountLabel"));
		gameOver(0, 1, 0);
		run("click mainMenuMethod");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Single(Engine.Active<SoundController>());
	}

	[Fact]
	public void oneSoundControllerPlaysTheMusicOfEachSceneAndTheTaps()
	{
		AudioSource music = GameObject.Find("SoundController").GetComponent<AudioSource>();
		Assert.True(music.clip.name == "MenuMusic" && music.isPlaying && music.loop);
		run("click settingMethod");
		Assert.Contains("Sound: ButtonClick", printed);
		play(1, 1);
		Assert.Contains("Sound: ButtonBullet", printed);
		// The same AudioSource carries over between scenes and only its clip changes. Its
		// AudioListener is absent in gameplay and present again on GameOver.
		Assert.Same(music, GameObject.Find("SoundController").GetComponent<AudioSource>());
		Assert.Equal("GamePlayMusic", music.clip.name);
		Assert.Null(music.GetComponent<AudioListener>());
		gameOver(0, 1, 0);
		Assert.Same(music, GameObject.Find("SoundController").GetComponent<AudioSource>());
		Assert.Equal("MenuMusic", music.clip.name);
		Assert.NotNull(music.GetComponent<AudioListener>());
	}
}
