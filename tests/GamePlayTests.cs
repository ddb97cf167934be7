using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests : GameTest
{
	/// <summary>Starts a mission from the level selection, as a player does.</summary>
	static void play(int stage, int level)
	{
		run("click playMethod", "wait 1", "click levelMissionsMethod0" + stage + " " + level, "wait 1.1");
	}

	static void kill(int enemies)
	{
		for (int i = 0; i < enemies * 3; i++)
			run("shoot");
	}

	static string countLabel => GameObject.Find("EnemiesCountLabel").GetComponent<UILabel>().text;

	[Fact]
	public void enemiesRunToTargetsIdleWhenThePlayerIsFarAndFireWhenNear()
	{
		play(1, 1);
		EnemyController enemy = Engine.Active<EnemyController>().First();
		Transform player = GameObject.Find("PlayerController").transform;
		player.position = new Vector3(500, 0, 0);
		run("wait 0.5");
		Assert.True(enemy.enemyMesh.animation.IsPlaying("Fire_Runing"));
		run("wait 5");
		Assert.True(enemy.enemyMesh.animation.IsPlaying("IDLE"));
		Assert.Equal(250f, GameController.playerHealthBarWidth);

		player.position = new Vector3(0, 0, 0);
		run("wait 1");
		Assert.True(enemy.enemyMesh.animation.IsPlaying("Fire_squat"));
		Assert.InRange(GameController.playerHealthBarWidth, 3f, 249f);
		Assert.Equal((int)GameController.playerHealthBarWidth, GameObject.Find("PlayerHealthBar").GetComponent<UISprite>().width);
	}

	[Fact]
	public void aKillCountsOnceAndScores100()
	{
		play(1, 1);
		kill(1);
		Assert.Equal("1 / 12", countLabel);
		Assert.Equal("100", GameObject.Find("GameController").GetComponent<GameController>().scoreLabel.text);
		Assert.True(active("ScorePopUp"));
		Assert.Equal(11, Engine.Active<EnemyController>().Count());

		EnemyController enemy = Engine.Active<EnemyController>().First();
		enemy.SendMessage("Damage", 5f);
		enemy.SendMessage("Damage", 5f);
		run("wait 0.1");
		Assert.Equal("2 / 12", countLabel);
		Assert.Equal(200, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void theSecondWaveBringsOnlyTheEnemiesStillNeeded()
	{
		PlayerPrefs.SetInt("unloackedLevelsStage01CTS", 2);
		restart();
		play(1, 2);
		Assert.Equal(13, Engine.Active<EnemyController>().Count());
		kill(13);
		Assert.Single(Engine.Active<EnemyController>());
		Assert.Equal("13 / 14", countLabel);
	}

	[Fact]
	public void allKillsCompleteTheMissionAndGameOverLoads2sLater()
	{
		play(1, 1);
		kill(12);
		run("wait 1.9");
		Assert.Equal("GamePlayforest10", Application.loadedLevelName);
		run("wait 0.2");
		Assert.Equal("GameOver", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("missionComplete"));
	}

	[Fact]
	public void leftAloneThePlayerFailsTheMissionAtABarOf2()
	{
		play(1, 1);
		run("wait 20");
		Assert.Equal("GameOver", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("missionComplete"));
		Assert.Equal(2f, GameController.playerHealthBarWidth);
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
