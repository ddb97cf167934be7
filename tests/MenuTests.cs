/*
 * Checks the Menu scene on a first run and after saved progress is written to PlayerPrefs and the
 * game is restarted. The tests also drive the escape key, the level and mission panels, the
 * settings and the store. Panel visibility is read through GameObject.Find or through whether a
 * panel's TweenPosition last played forward. Waits give the panel tweens time to finish before
 * each check.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void menuStartShowsFirstRunThenSavedProgress()
	{
		Assert.Equal("0", menu.pointsLabel.text);
		Assert.Equal(0.2f, menu.rotationSenstivitySlider.value, 4);
		Assert.True(menu.map01On.activeSelf && menu.map02Off.activeSelf && !menu.map01Off.activeSelf && !menu.map02On.activeSelf);
		Assert.True(menu.lockSpritesLevels01[0].activeSelf);
		Assert.False(menu.weapon01Labels[0].activeSelf);
		// A first run creates the MedicKits key even though nothing was bought.
		Assert.True(PlayerPrefs.HasKey("MedicKits"));
		Assert.Contains("Music: MenuMusic", printed);

		// These values are stored and then read by the menu on restart. A sensitivity of 5 shows
		// on the slider as 0.5, so the slider shows one tenth of the stored value.
		PlayerPrefs.SetInt("Points", 3000);
		PlayerPrefs.SetFloat("RotationSenstibity", 5);
		PlayerPrefs.SetInt("MapOn", 0);
		PlayerPrefs.SetInt("unloackedLevelsStage02CTS", 3);
		PlayerPrefs.SetInt("unlockedM16", 1);
		restart();
		Assert.Equal("3000", menu.pointsLabel.text);
		Assert.Equal(0.5f, menu.rotationSenstivitySlider.value, 4);
		Assert.True(menu.map01Off.activeSelf && menu.map02On.activeSelf && !menu.map01On.activeSelf);
		// With 3 levels stored for stage 2, the first two lock sprites of that stage hide and the
		// third stays. Stage 1 is untouched, so its first lock stays shown.
		Assert.False(menu.lockSpritesLevels02[0].activeSelf || menu.lockSpritesLevels02[1].activeSelf);
		Assert.True(menu.lockSpritesLevels02[2].activeSelf && menu.lockSpritesLevels01[0].activeSelf);
		Assert.True(menu.weapon02Labels[0].activeSelf && !menu.weapon02Labels[1].activeSelf);
	}

	/// <summary>
	/// This tells whether a panel's tween last played forward. The panel can stay active while it
	/// tweens back, so this is checked rather than activeSelf.
	/// </summary>
	static bool forward(GameObject panel) => panel.GetComponent<TweenPosition>().playedForward;

	[Fact]
	public void escapeBacksOutOfEachScreen()
	{
		run("key escape");
		Assert.True(active("QuitPanel") && !active("MenuPanel"));
		run("click noMethon");
		Assert.True(!active("QuitPanel") && active("MenuPanel"));
		// Escape from the levels screen needs the 1.1 s wait before LevelsPanel is gone, and
		// escape from the store needs 0.6 s.
		run("click playMethod", "wait 1", "key escape", "wait 1.1");
		Assert.False(active("LevelsPanel"));
		run("click storeButtonMethod", "wait 1", "key escape", "wait 0.6");
		Assert.False(active("StorePanel"));
		// Escape on the main panel opens the quit panel, and yesMethod sets Engine.quitting.
		run("key escape", "click yesMethod");
		Assert.True(Engine.quitting);
	}

	[Fact]
	public void levelSelectionSwapsTheMissionsPanelsAndScrollStops()
	{
		run("click playMethod", "wait 1");
		Assert.True(active("LevelsPanel") && forward(menu.MissionsPanels[0]));
		// Choosing level 3 plays MissionsPanels[0] back and plays MissionsPanels[2] forward.
		run("click levelmethod 3", "wait 1");
		Assert.True(!forward(menu.MissionsPanels[0]) && forward(menu.MissionsPanels[2]));
		SpringPanel spring = menu.levelsScrollView.GetComponent<SpringPanel>();
		// The previous and next buttons scroll the levels view. Each asserted spring target
		// matches the missions panel that plays forward.
		run("click previousMethod", "click nextMethod", "wait 1");
		Assert.Equal(-697f, spring.target.x);
		Assert.True(forward(menu.MissionsPanels[1]) && !forward(menu.MissionsPanels[2]));
		run("click nextMethod", "click previousMethod", "click previousMethod", "wait 1");
		Assert.Equal(-357f, spring.target.x);
		Assert.True(forward(menu.MissionsPanels[0]) && !forward(menu.MissionsPanels[1]));
		run("click backToLevels", "wait 1");
		Assert.True(active("LevelsPanel") && !active("MissionsPanel1"));
		run("click levelmethod 1", "wait 1");
		Assert.True(active("MissionsPanel1"));
		run("click backToMenuMethod", "wait 1.1");
		Assert.True(!active("LevelsPanel") && !forward(menu.playButton));
	}

	[Fact]
	public void aMissionStartsOnlyOnAnUnlockedLevel()
	{
		// Level 2 of stage 1 and level 1 of stage 4 are still locked on a first run, so neither
		// click loads a scene or stores currentLevel.
		run("click playMethod", "wait 1", "click levelMissionsMethod01 2", "click levelMissionsMethod04 1", "wait 1.1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(PlayerPrefs.HasKey("currentLevel"));
		// Level 1 of stage 3 is open. Starting it stores currentLevel and sets isFromStage03 while
		// leaving the other stage flags at 0.
		run("click levelMissionsMethod03 1", "wait 1.1");
		Assert.Equal("GamePlayRegion08", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("isFromStage03"));
		Assert.Equal(0, PlayerPrefs.GetInt("isFromStage01") + PlayerPrefs.GetInt("isFromStage02") + PlayerPrefs.GetInt("isFromStage04") + PlayerPrefs.GetInt("isFromStage05"));
	}

	[Fact]
	public void settingsToggleTheMapAndStoreTheSensitivity()
	{
		run("click settingMethod", "wait 0.6");
		Assert.True(active("SettingsPanel"));
		run("click mapSettingMethod");
		Assert.Equal(0, PlayerPrefs.GetInt("MapOn"));
		Assert.True(active("Map01Off") && active("Map02On") && !active("Map01On"));
		run("click mapSettingMethod");
		Assert.Equal(1, PlayerPrefs.GetInt("MapOn"));
		// The slider value is stored times ten, so 0.3 gives 3. At 0.03 the stored value is 1
		// rather than 0.3.
		run("slide 0.3");
		Assert.Equal(3f, PlayerPrefs.GetFloat("RotationSenstibity"), 4);
		run("slide 0.03");
		Assert.Equal(1f, PlayerPrefs.GetFloat("RotationSenstibity"));
		run("click settingMethod", "wait 0.9");
		Assert.False(active("SettingsPanel"));
	}

	[Fact]
	public void theStoreChargesAWeaponOnceAndShowsThePopUpWhenPointsAreShort()
	{
		PlayerPrefs.SetInt("Points", 5000);
		restart();
		run("click storeButtonMethod", "wait 0.6");
		Assert.True(active("StorePanel"));
		// The second click on the bought weapon charges nothing, so 5000 drops only once, to 3500.
		run("click weaponsStoreMethod 2", "click weaponsStoreMethod 2");
		Assert.Equal(3500, PlayerPrefs.GetInt("Points"));
		Assert.Equal("3500", menu.pointsLabel.text);
		Assert.True(active("RaptureUnlocked") && !active("RapturePrice"));
		// With 3500 points, weapon 5 is not bought and the pop-up opens instead.
		run("click weaponsStoreMethod 5");
		Assert.True(active("PopUp"));
		Assert.Equal(0, PlayerPrefs.GetInt("unlockedGrenade"));
		// One medic kit takes 3500 down to 1000. A second kit is then short of points and opens
		// the pop-up.
		run("click closePopUp", "click medicKitMethod 1");
		Assert.False(active("PopUp"));
		Assert.Equal(1, PlayerPrefs.GetInt("MedicKits"));
		Assert.Equal("1000", menu.pointsLabel.text);
		run("click medicKitMethod 1");
		Assert.True(active("PopUp"));
		// Get coins closes the pop-up and opens the coin purchase panel.
		run("click getCoinsMethod", "wait 0.6");
		Assert.True(active("PurchaseCoinsPanel") && !active("PopUp"));
		run("click backToStoreFromPurchase", "wait 0.6");
		Assert.True(!active("PurchaseCoinsPanel") && active("GetCoinsButton"));
	}

	[Fact]
	public void linksOpenTheStorePages()
	{
		// Each link click prints the store page it opens.
		run("click moreGamesMethod", "click rateUsMethod");
		Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=ExampleStudio", printed);
		Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.examplestudio.counterterrorist.combat", printed);
	}
}
