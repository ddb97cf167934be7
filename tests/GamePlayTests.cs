/*
 * Plays stage missions from the level selection and checks what the mission scene sets up from
 * stored progress. The tests also cover pausing, enemy behaviour near and far from the player,
 * kill counting and the second wave. The mission ends in GameOver either when every enemy is
 * killed or when the player is left alone. Each test starts from the Menu scene that GameTest
 * prepares.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests : GameTest
{

	[Fact]
	public void missionSetupFollowsTheLevelMedicKitsMapAndBoughtWeapons()
	{
		PlayerPrefs.SetInt("unloackedLevelsStage01CTS", 2);
		PlayerPrefs.SetInt("MedicKits", 2);
		PlayerPrefs.SetInt("MapOn", 0);
		PlayerPrefs.SetInt("unlockedM16", 1);
		// The restart lets the menu read the stored values written above before the mission
		// starts.
		restart();
		play(1, 2);
		Assert.Equal("0 / 14", text("EnemiesCountLabel"));
		// Level 2 needs 14 kills, but only 13 enemies are active at the start.
		Assert.Equal(13, Engine.Active<EnemyController>().Count(e => e.name.StartsWith("Commando")));
		Assert.False(active("RadarCameraMasked"));
		Assert.Equal(1f, GameObject.Find("PlayerController").transform.position.x);
		Assert.True(active("StarterWeapon") && active("M16") && !active("Rapture"));
		Assert.Contains("Music: GamePlayMusic", printed);
		// PlayerPosition0 is active at 4.8 s and gone 0.3 s later.
		run("wait 4.8");
		Assert.True(active("PlayerPosition0"));
		run("wait 0.3");
		Assert.False(active("PlayerPosition0"));

		run("click pauseMethod", "click restartMethod", "wait 0.1");
		// Restarting from the pause panel goes through the restart path and reloads the mission,
		// whose player then reports a MaxHealth of 30.
		Assert.Equal(30f, GameObject.Find("PlayerController").GetComponent<vp_FPPlayerDamageHandler>().MaxHealth);
	}

	[Fact]
	public void pauseStopsTimeAndMainMenuBringsAFreshSoundController()
	{
		play(1, 1);
		GameObject sound = GameObject.Find("SoundController");
		run("click pauseMethod");
		// Pausing prints an ad request.
		Assert.Contains("Ads: an ad was asked for", printed);
		Assert.True(active("PausePanel") && !active("PauseButton"));
		float time = Time.time;
		run("wait 1");
		// Time.time does not move during the wait while paused, and it moves again after resume.
		Assert.Equal(time, Time.time);
		run("click resumeMethod");
		Assert.True(!active("PausePanel") && active("PauseButton") && Time.time > time);

		run("click pauseMethod", "click mainMenuMethod");
		Assert.Equal("Menu", Application.loadedLevelName);
		// A destroyed Unity object compares as false, so this shows that the gameplay
		// SoundController is gone and the Menu brings one new controller.
		Assert.False(sound);
		Assert.Single(Engine.Active<SoundController>());
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void enemiesRunToTargetsIdleWhenThePlayerIsFarAndFireWhenNear()
	{
		play(1, 1);
		EnemyController enemy = Engine.Active<EnemyController>().First();
		Transform player = GameObject.Find("PlayerController").transform;
		// At 500 units away the enemy runs and then idles without hurting the player, so the bar
		// keeps its full width of 250.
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
		// The sprite width is the bar width cut to an int.
		Assert.Equal((int)GameController.playerHealthBarWidth, GameObject.Find("PlayerHealthBar").GetComponent<UISprite>().width);
	}

	[Fact]
	public void aKillCountsOnceAndScores100()
	{
		play(1, 1);
		Assert.Equal(12, Engine.Active<EnemyController>().Count(e => e.name.StartsWith("Soldier")));
		// One kill takes three shots and scores 100. A second enemy killed by two Damage messages
		// is counted once, which brings Score to 200.
		kill(1);
		Assert.Equal("1 / 12", text("EnemiesCountLabel"));
		Assert.Equal("100", text("ScoreLabel"));
		Assert.True(active("ScorePopUp"));
		Assert.Equal(11, Engine.Active<EnemyController>().Count());

		EnemyController enemy = Engine.Active<EnemyController>().First();
		enemy.SendMessage("Damage", 5f);
		enemy.SendMessage("Damage", 5f);
		run("wait 0.1");
		Assert.Equal("2 / 12", text("EnemiesCountLabel"));
		Assert.Equal(200, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void theSecondWaveBringsOnlyTheEnemiesStillNeeded()
	{
		PlayerPrefs.SetInt("unloackedLevelsStage01CTS", 2);
		restart();
		play(1, 2);
		Assert.Equal(13, Engine.Active<EnemyController>().Count());
		// Killing 13 of the 14 brings just one more enemy, the one still needed.
		kill(13);
		Assert.Single(Engine.Active<EnemyController>());
		Assert.Equal("13 / 14", text("EnemiesCountLabel"));
	}

	[Fact]
	public void allKillsCompleteTheMissionAndGameOverLoads2sLater()
	{
		play(1, 1);
		kill(12);
		// GameOver loads between 1.9 s and 2.1 s after the last kill.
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
		// After 20 s alone, the mission has failed with the health bar at 2.
		Assert.Equal(2f, GameController.playerHealthBarWidth);
	}

	[Fact]
	public void restartGoesThroughLoadingToTheStagePlayedLast()
	{
		play(2, 1);
		run("click pauseMethod", "click restartMethod");
		// Restart passes through the Loading scene and then reloads stage 2's scene with time
		// running again.
		Assert.Equal("Loading", Application.loadedLevelName);
		run("wait 0.1");
		Assert.Equal("GamePlayRegion09", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}
}
