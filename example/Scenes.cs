/*
 * Builds every scene in code and registers each builder under its scene name; Engine.LoadLevel
 * later clears the old objects, runs the builder and wakes what it made. The helpers all start
 * from make, which creates a named object, parents it and sets its active flag; tweened, label, at
 * and prefab add to that. Builders wire what they create into the public fields of the scene's
 * controllers, and objects passed to prefab leave the scene to serve as templates for Instantiate.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene in code, as the engine builds it from its scene file on the device, and
/// registers it under the name that the scripts load. Art that is missing is a blank placeholder.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Must run before the first scene loads, as Engine.LoadLevel indexes its dictionary and an
	/// unregistered name throws. The five gameplay names share one builder, so every stage gets the
	/// same layout.
	/// </summary>
	public static void register()
	{
		Engine.Register("Menu", menu);
		foreach (string name in new[] { "GamePlayforest10", "GamePlayRegion09", "GamePlayRegion08", "GamePlayRegion04", "GamePlayRegion05" })
			Engine.Register(name, gamePlay);
		Engine.Register("Loading", () => make("LoadingController").AddComponent<LoadingController>());
		Engine.Register("GameOver", gameOver);
	}

	/// <summary>
	/// The GameObject constructor already puts the object in the scene. One made inactive, or under
	/// an inactive parent, is skipped by GameObject.Find and Engine.Active and gets no Awake when
	/// the scene loads.
	/// </summary>
	static GameObject make(string name, GameObject parent = null, bool active = true)
	{
		GameObject made = new GameObject(name);
		if (parent != null)
			made.transform.parent = parent.transform;
		made.SetActive(active);
		return made;
	}

	// A panel, logo or button that the scripts tween.
	static GameObject tweened(string name, GameObject parent = null, bool active = true)
	{
		GameObject made = make(name, parent, active);
		made.AddComponent<TweenPosition>();
		made.AddComponent<TweenAlpha>();
		made.AddComponent<TweenScale>();
		return made;
	}

	static UILabel label(string name, string text, GameObject parent = null, bool active = true)
	{
		UILabel made = make(name, parent, active).AddComponent<UILabel>();
		made.text = text;
		return made;
	}

	/// <summary>
	/// Sets a world position with y 0; every call here passes an unparented object, whose position
	/// and local position are the same.
	/// </summary>
	static GameObject at(GameObject made, float x, float z)
	{
		made.transform.position = new Vector3(x, 0, z);
		return made;
	}

	static GameObject prefab(GameObject made)
	{
		Engine.Prefab(made);
		return made;
	}

	static void menu()
	{
		GameObject sound = make("SoundController");
		SoundController soundController = sound.AddComponent<SoundController>();
		sound.AddComponent<AudioSource>();
		sound.AddComponent<AudioListener>();
		soundController.menuClip = new AudioClip { name = "MenuMusic" };
		soundController.gamePlayClip = new AudioClip { name = "GamePlayMusic" };
		soundController.buttonClip = new AudioClip { name = "ButtonClick" };
		soundController.buttonBulletClip = new AudioClip { name = "ButtonBullet" };

		MenuController menu = make("MenuController").AddComponent<MenuController>();
		menu.soundController = sound;
		menu.cameraUI = make("UICamera");
		menu.pointsLabel = label("PointsLabel", "");
		menu.menuPanel = make("MenuPanel");
		menu.logo = tweened("Logo", menu.menuPanel);
		menu.playButton = tweened("PlayButton", menu.menuPanel);
		menu.quitPanel = make("QuitPanel", null, false);
		menu.loadingPanel = make("LoadingPanel", null, false);

		// The settings panel starts inactive, so GameObject.Find does not see RotationSlider under
		// it until the panel is activated; the example's slide command relies on that.
		menu.settingsPanel = tweened("SettingsPanel", null, false);
		menu.map01On = make("Map01On", menu.settingsPanel);
		menu.map01Off = make("Map01Off", menu.settingsPanel);
		menu.map02On = make("Map02On", menu.settingsPanel);
		menu.map02Off = make("Map02Off", menu.settingsPanel);
		menu.crossSettings = make("CrossSettings", menu.settingsPanel);
		menu.rotationSenstivitySlider = make("RotationSlider", menu.settingsPanel).AddComponent<UISlider>();

		menu.levelsBG = tweened("LevelsBG");
		menu.levelsPanel = tweened("LevelsPanel", null, false);
		menu.levelsScrollView = make("LevelsScrollView", menu.levelsPanel).AddComponent<UIScrollView>();
		menu.levelsScrollView.gameObject.AddComponent<SpringPanel>().target = new Vector3(-357f, 0, 0);
		menu.nextButton = make("NextButton", menu.levelsPanel);
		menu.previousButton = make("PreviousButton", menu.levelsPanel);
		menu.missionLabel = make("MissionLabel", menu.levelsPanel);
		// The script tweens the missions panels in and out of view; all three stand active in the
		// levels panel, as a scene holds them.
		menu.MissionsPanels = Enumerable.Range(1, 3).Select(stage => tweened("MissionsPanel" + stage, menu.levelsPanel)).ToArray();
		// Lock sprite i covers level i + 2 of its stage: level 1 is always open.
		GameObject[] locks(int stage) => Enumerable.Range(2, 4).Select(level => make("Lock" + level, menu.MissionsPanels[stage - 1])).ToArray();
		// Range(2, 4) yields 2, 3, 4 and 5, so each stage gets Lock2 to Lock5 under
		// MissionsPanels[stage - 1]; locks(1) fills the first missions panel.
		menu.lockSpritesLevels01 = locks(1);
		menu.lockSpritesLevels02 = locks(2);
		menu.lockSpritesLevels03 = locks(3);

		menu.storeBG = tweened("StoreBG");
		menu.storePanel = make("StorePanel", null, false);
		menu.storeWeaponsPanel = tweened("StoreWeaponsPanel", menu.storePanel);
		menu.storeMedicPanel = tweened("StoreMedicPanel", menu.storePanel);
		menu.getCoinsButton = tweened("GetCoinsButton", menu.storePanel);
		menu.removeAdsButton = make("RemoveAdsButton", menu.storePanel);
		menu.purchaseCoinsPanel = tweened("PurchaseCoinsPanel", menu.storePanel, false);
		menu.popUp = label("PopUp", "Not enough points", menu.storePanel, false).gameObject;
		string[] weapons = { "Rapture", "M16", "ShotGun", "Grenade" }, prices = { "1500", "2500", "3500", "4000" };
		menu.weaponButtons = Enumerable.Range(2, 4).Select(button => make(button.ToString(), menu.storeWeaponsPanel)).ToArray();
		// weapon indexes weapons, prices and weaponButtons together and returns the hidden
		// UNLOCKED label first, then the visible price: labels(1) gives M16Unlocked and M16Price
		// with text 2500, both under the button named 3.
		GameObject[] labels(int weapon) => new[] {
			label(weapons[weapon] + "Unlocked", "UNLOCKED", menu.weaponButtons[weapon], false).gameObject,
			label(weapons[weapon] + "Price", prices[weapon], menu.weaponButtons[weapon]).gameObject };
		menu.weapon01Labels = labels(0);
		menu.weapon02Labels = labels(1);
		menu.weapon03Labels = labels(2);
		menu.weapon04Labels = labels(3);
	}

	static void gamePlay()
	{
		GameController game = make("GameController").AddComponent<GameController>();
		game.pauseButton = make("PauseButton");
		game.pausePanel = make("PausePanel", null, false);
		game.scoreLabel = label("ScoreLabel", "0");
		game.scorePrefab = prefab(make("ScorePopUp"));
		game.player = make("PlayerController");
		game.player.AddComponent<vp_FPPlayerDamageHandler>();
		// The child has no offset, so its collider is a sphere of radius 1 centred on the player's
		// position that moves with it.
		make("Player", game.player).AddComponent<Collider>().radius = 1f;
		make("RadarCameraMasked");
		label("EnemiesCountLabel", "");
		make("PlayerHealthBar").AddComponent<UISprite>().width = 250;
		// Levels 1 to 11 start at positions 0 to 10.
		game.playerPosition = Enumerable.Range(0, 11).Select(i => at(make("PlayerPosition" + i), i, 0)).ToArray();
		// The enemies' destinations, a few seconds' walk from where they come in and within 30 units
		// of every player position.
		GameObject[] targets = { at(make("Target1"), 5, 5), at(make("Target2"), -5, 5), at(make("Target3"), 5, -5), at(make("Target4"), -5, -5) };
		// Thirteen enemies a pack at x = 2i - 12 and z = 16, so they run from x -12 to 12, two
		// units apart. At speed 6 and 1/30 s frames an agent moves 0.2 units a frame, so the 13
		// units from (-12, 16) to Target2 take about 65 frames. All share one targets array;
		// Instantiate clones it but keeps entries outside the copy, so copies still aim at these
		// scene targets.
		GameObject[] pack(string name) => Enumerable.Range(0, 13).Select(i => {
			GameObject enemy = at(make(name + i), 2 * i - 12, 16);
			enemy.AddComponent<NavMeshAgent>().speed = 6f;
			EnemyController controller = enemy.AddComponent<EnemyController>();
			controller.enemyMesh = make("EnemyMesh", enemy);
			controller.enemyMesh.AddComponent<Animation>().clip = "IDLE";
			controller.gunAI = make("GunAI", enemy);
			controller.agentDesitnationTarget = targets;
			controller.health = 3f;
			return prefab(enemy);
		}).ToArray();
		game.enemyPackToInstantiate01 = pack("Soldier");
		game.enemyPackToInstantiate02 = pack("Commando");
		game.weapons = new[] { "StarterWeapon", "Rapture", "M16", "ShotGun", "Grenade" }.Select(weapon => prefab(make(weapon))).ToArray();
	}

	/// <summary>
	/// The mission, high score and achievement objects start hidden, while the next button and
	/// score value are shown; each achievement label is itself active but sits under an inactive
	/// parent, so it appears only once that parent is activated.
	/// </summary>
	static void gameOver()
	{
		GameOverController over = make("GameOverController").AddComponent<GameOverController>();
		over.missionCompleteLabel = label("MissionCompleteLabel", "MISSION COMPLETE", null, false).gameObject;
		over.missionFailedLabel = label("MissionFailedLabel", "MISSION FAILED", null, false).gameObject;
		over.nextButton = make("NextButton");
		over.highScoreLabe = label("HighScoreLabel", "NEW HIGH SCORE", null, false).gameObject;
		over.scoreValue = label("ScoreValue", "");
		over.acheivmentScore = make("ScoreAchievement", null, false);
		over.acheivmentScoreLabel = label("ScoreAchievementLabel", "", over.acheivmentScore);
		over.acheivmentLevel = make("LevelAchievement", null, false);
		over.acheivmentLevelLabel = label("LevelAchievementLabel", "", over.acheivmentLevel);
	}
}
