/*
 * Runs a main menu scene built on NGUI buttons, sliders and tweens. At start it restores points,
 * rotation sensitivity, the map toggle, weapon unlocks and level progress from PlayerPrefs,
 * creating any missing key with a default. It moves between the main menu, the level and mission
 * panels, settings and a store by playing tweens forward or in reverse inside coroutines, which
 * wait a fixed time before switching panels on or off. The sceneCounter field records which screen
 * is showing, so Update can send the Escape key to the matching back action. Many handlers read
 * the clicked button's name as a number through UIButton.current, so those names must parse as
 * integers.
 */
using UnityEngine;
using System.Collections;

public class MenuController : MonoBehaviour {

	public GameObject cameraUI, settingsPanel;
	public bool moveSettingsPanelDown;
	public GameObject soundController;
	/// <summary>
	/// Static flag set true in Start and cleared in OnDestroy; because it is static, code can read
	/// it without a reference to this component.
	/// </summary>
	public static bool setSoundSprites;
	public GameObject levelsPanel,quitPanel,menuPanel,storePanel,loadingPanel,logo,playButton,nextButton,previousButton,missionLabel,levelsBG,storeBG,storeWeaponsPanel,storeMedicPanel,purchaseCoinsPanel,getCoinsButton,popUp,removeAdsButton;
	public UIScrollView levelsScrollView;
	/// <summary>
	/// MissionsPanels is always indexed with currentActiveMissionsPanel-1, because that field
	/// counts from 1.
	/// </summary>
	public GameObject[] lockSpritesLevels01,lockSpritesLevels02,lockSpritesLevels03,MissionsPanels;
	/// <summary>
	/// sceneCounter picks the Escape action in Update: 1 is the main menu (opens the quit panel), 2
	/// returns to the menu, 3 returns to the levels panel and 4 leaves the store.
	/// </summary>
	int sceneCounter = 1,currentRegionClicked,levelCounter,currentActiveMissionsPanel = 1;
	string levelToLoad;
	public UISlider rotationSenstivitySlider;
	public GameObject map01On,map01Off,map02On,map02Off;
	/// <summary>
	/// Mirrors the "MapOn" PlayerPrefs int, where 1 means on and 0 means off.
	/// </summary>
	bool mapIsOn = true;
	/// <summary>
	/// callTheScene reads these flags in order, so the first one that is true picks the scene; only
	/// Start resets them to false.
	/// </summary>
	bool isFromStage01, isFromStage02, isFromStage03,isFromStage04,isFromStage05;
	public GameObject crossSettings;
	/// <summary>
	/// When true, levelmethod keeps the currentLevelClicked value that nextMethod or previousMethod
	/// already set, instead of parsing a button name.
	/// </summary>
	bool isNotFromNextPreviousButtons;
	int currentLevelClicked;
	/// <summary>
	/// In each weapon label array, element 0 is shown and element 1 hidden once that weapon is
	/// unlocked.
	/// </summary>
	public GameObject[] weaponButtons, weapon01Labels, weapon02Labels, weapon03Labels, weapon04Labels;
	public UILabel pointsLabel;
	/// <summary>
	/// Runs before Start. It needs a scene object named "SoundController" that carries a
	/// SoundController component, because GameObject.Find looks it up by that name here and in most
	/// handlers.
	/// </summary>
	void Awake(){
		if(PlayerPrefs.HasKey("Points")){
			// Writes back the value it just read, so the key stays as it was; the else branch
			// creates it as 0.
			pointsLabel.text = PlayerPrefs.GetInt("Points") .ToString();
			PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points"));
		}else{
			pointsLabel.text = "0";
			PlayerPrefs.SetInt("Points",0);

		}
		if(PlayerPrefs.HasKey("RotationSenstibity")){
			// The slider shows the stored sensitivity divided by 10, so the default of 2 appears
			// as 0.2; rotationSenstivitySliderMethod multiplies by 10 again when it saves.
			rotationSenstivitySlider.value = PlayerPrefs.GetFloat("RotationSenstibity")/10;
		}else{
			PlayerPrefs.SetFloat("RotationSenstibity",2);
			rotationSenstivitySlider.value = PlayerPrefs.GetFloat("RotationSenstibity")/10;
		}
		// The listener is added only when returning from gameplay, and the flag is cleared at once
		// so that later loads of the menu skip this step.
		if(GameController.isFromGamePlay){
			GameObject.Find("SoundController").AddComponent<AudioListener> ();
			GameController.isFromGamePlay = false;
		}
		GameObject.Find("SoundController").GetComponent<SoundController>().changeBGClipforMenus();
	}
	/// <summary>
	/// Resets all navigation state, so the menu always opens on the main panel with mission panel 1
	/// selected.
	/// </summary>
	void Start () {
		
		levelCounter = 0;
		sceneCounter = 1;
		moveSettingsPanelDown = true;
		currentRegionClicked = 0;
		currentLevelClicked = 0;
		setSoundSprites = true;
		currentActiveMissionsPanel = 1;
		isFromStage01 = false;
		isFromStage02 = false;
		isFromStage03 = false;
		isFromStage04 = false;
		isFromStage05 = false;
		isNotFromNextPreviousButtons = false;
		// Each stage 1–3 unlock counter keeps its saved value or starts at 1.
		PlayerPrefs.SetInt("unloackedLevelsStage01CTS",PlayerPrefs.HasKey("unloackedLevelsStage01CTS")?PlayerPrefs.GetInt("unloackedLevelsStage01CTS"):1);
		PlayerPrefs.SetInt("unloackedLevelsStage02CTS", PlayerPrefs.HasKey("unloackedLevelsStage02CTS")?PlayerPrefs.GetInt("unloackedLevelsStage02CTS"):1);
		PlayerPrefs.SetInt("unloackedLevelsStage03CTS", PlayerPrefs.HasKey("unloackedLevelsStage03CTS")?PlayerPrefs.GetInt("unloackedLevelsStage03CTS"):1);

		// Must run after the three writes above, because it reads those counters to decide which
		// lock sprites to show.
		lockLevelsMethod();
		// The two map pairs always show opposite states; a missing key is treated as on and then
		// saved as 1.
		if(PlayerPrefs.HasKey("MapOn")){
			if(PlayerPrefs.GetInt("MapOn")==0){
				map01On.SetActive(false);
				map01Off.SetActive(true);
				map02On.SetActive(true);
				map02Off.SetActive(false);
				mapIsOn = false;
				PlayerPrefs.SetInt("MapOn",0);
			}else{
				map01On.SetActive(true);
				map01Off.SetActive(false);
				map02On.SetActive(false);
				map02Off.SetActive(true);
				mapIsOn = true;
				PlayerPrefs.SetInt("MapOn",1);
			}
		}else{
			map01On.SetActive(true);
			map01Off.SetActive(false);
			map02On.SetActive(false);
			map02Off.SetActive(true);
			mapIsOn = true;
			PlayerPrefs.SetInt("MapOn",1);
		}
		// For each weapon, a saved value above 0 swaps its labels to the unlocked state, and a
		// missing key is created as 0 (locked).
		if (PlayerPrefs.HasKey ("unlockedRapture")) {
			PlayerPrefs.SetInt ("unlockedRapture", PlayerPrefs.GetInt ("unlockedRapture"));
			if (PlayerPrefs.GetInt ("unlockedRapture") > 0) {
				weapon01Labels [0].gameObject.SetActive (true);
				weapon01Labels [1].gameObject.SetActive (false);
			}
		} else {
			PlayerPrefs.SetInt ("unlockedRapture", 0);
		}
		if (PlayerPrefs.HasKey ("unlockedM16")) {
			PlayerPrefs.SetInt ("unlockedM16", PlayerPrefs.GetInt ("unlockedM16"));
			if (PlayerPrefs.GetInt ("unlockedM16") > 0) {
				weapon02Labels [0].gameObject.SetActive (true);
				weapon02Labels [1].gameObject.SetActive (false);
			}
		} else {
			PlayerPrefs.SetInt ("unlockedM16", 0);
		}
		if (PlayerPrefs.HasKey ("unlockedShotGun")) {
			PlayerPrefs.SetInt ("unlockedShotGun", PlayerPrefs.GetInt ("unlockedShotGun"));
			if (PlayerPrefs.GetInt ("unlockedShotGun") > 0) {
				weapon03Labels [0].gameObject.SetActive (true);
				weapon03Labels [1].gameObject.SetActive (false);
			}
		} else {
			PlayerPrefs.SetInt ("unlockedShotGun", 0);
		}
		if (PlayerPrefs.HasKey ("unlockedGrenade")) {
			PlayerPrefs.SetInt ("unlockedGrenade", PlayerPrefs.GetInt ("unlockedGrenade"));
			if (PlayerPrefs.GetInt ("unlockedGrenade") > 0) {
				weapon04Labels [0].gameObject.SetActive (true);
				weapon04Labels [1].gameObject.SetActive (false);
			}
		} else {
			PlayerPrefs.SetInt ("unlockedGrenade", 0);
		}
		// Ensures "MedicKits" exists, starting at 0, so the store can add to it later.
		if (PlayerPrefs.HasKey ("MedicKits")) {
			PlayerPrefs.SetInt ("MedicKits", PlayerPrefs.GetInt ("MedicKits"));
		} else {
			PlayerPrefs.SetInt ("MedicKits", 0);
		}
	}
	/// <summary>
	/// Only Escape is handled; a sceneCounter value outside 1–4 makes the key do nothing.
	/// </summary>
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			switch(sceneCounter){
			// On the main menu Escape does not quit right away; it opens the quit panel, and
			// yesMethod or noMethon decide.
			case 1:
				GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
				quitPanel.SetActive(true);
				menuPanel.SetActive(false);
				break;
			case 2:
				GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
				backToMenuMethod();
				break;
			case 3:
				GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
				backToLevels();
				break;
			case 4:
				GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
				backToMenuFromStore();
				break;
			}
			
		}
		
	}
	
	/// <summary>
	/// Application.Quit closes the built player and has no effect in the editor.
	/// </summary>
	public void yesMethod(){
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
		Application.Quit();
	}
	/// <summary>
	/// Hides the quit panel, brings back the main menu and sets the screen state back to 1.
	/// </summary>
	public void noMethon(){
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
		quitPanel.SetActive(false);
		menuPanel.SetActive(true);
		sceneCounter = 1;
	}
	/// <summary>
	/// sceneCounter changes at once, although the levels panel only appears after the coroutine's
	/// 0.5 s wait.
	/// </summary>
	public void playMethod(){
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
		StartCoroutine(waitaOnPlayButton());
		sceneCounter = 2;
	}
	/// <summary>
	/// Plays the logo and play button tweens out, waits 0.5 s for them, then activates the levels
	/// panel and the current mission panel and tweens them in.
	/// </summary>
	IEnumerator waitaOnPlayButton(){
		logo.GetComponent<TweenScale>().PlayForward();
		logo.GetComponent<TweenPosition>().PlayForward();
		playButton.GetComponent<TweenPosition>().PlayForward();
		playButton.GetComponent<TweenAlpha>().PlayForward();
		yield return new WaitForSeconds(0.5f);
		levelsPanel.SetActive(true);
		levelsPanel.GetComponent<TweenPosition>().PlayForward();
		levelsBG.GetComponent<TweenAlpha>().PlayForward();
		MissionsPanels[currentActiveMissionsPanel-1].SetActive(true);
		MissionsPanels[currentActiveMissionsPanel-1].GetComponent<TweenPosition>().PlayForward();
	}
	public void backToMenuMethod(){
		sceneCounter = 1;
		StartCoroutine(waitaOnBackToMenuButton());

	}
	/// <summary>
	/// Reverses the level tweens and waits 1 s for them to finish before turning the panels off and
	/// bringing back the logo and play button.
	/// </summary>
	IEnumerator waitaOnBackToMenuButton(){

		levelsPanel.GetComponent<TweenPosition>().PlayReverse();
		levelsBG.GetComponent<TweenAlpha>().PlayReverse();
		MissionsPanels[currentActiveMissionsPanel-1].GetComponent<TweenPosition>().PlayReverse();
		yield return new WaitForSeconds(1f);
		levelsPanel.SetActive(false);
		MissionsPanels[currentActiveMissionsPanel-1].SetActive(false);
		logo.GetComponent<TweenScale>().PlayReverse();
		logo.GetComponent<TweenPosition>().PlayReverse();
		playButton.GetComponent<TweenPosition>().PlayReverse();
		playButton.GetComponent<TweenAlpha>().PlayReverse();
	
	}
	public void backToLevels(){
		sceneCounter = 2;
		StartCoroutine(waitOnBackToLevels());
	}
	/// <summary>
	/// Slides the current mission panel out, waits 0.8 s, then deactivates it and brings the levels
	/// panel back in.
	/// </summary>
	IEnumerator waitOnBackToLevels(){
		MissionsPanels[currentActiveMissionsPanel-1].GetComponent<TweenPosition>().PlayReverse();
		yield return new WaitForSeconds(0.8f);
		MissionsPanels[currentActiveMissionsPanel-1].SetActive(false);
		levelsPanel.SetActive(true);
		levelsPanel.GetComponent<TweenPosition>().PlayForward();
	}

	/// <summary>
	/// moreSettingsPanelDown chooses the direction. The opening coroutine updates it only after its
	/// 0.5 s wait, while the closing one updates it before its wait.
	/// </summary>
	public void settingMethod(){
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		if(moveSettingsPanelDown){
			StartCoroutine(settingsMoveForward());
		}else{
			StartCoroutine(settingsMoveReverse());
		}
	}

	IEnumerator settingsMoveForward(){
		logo.GetComponent<TweenScale>().PlayForward();
		logo.GetComponent<TweenPosition>().PlayForward();
		playButton.GetComponent<TweenPosition>().PlayForward();
		yield return new WaitForSeconds(0.5f);
		settingsPanel.SetActive(true);
		settingsPanel.GetComponent<TweenScale>().PlayForward();
		settingsPanel.GetComponent<TweenAlpha>().PlayForward();
		moveSettingsPanelDown = false;
		playButton.GetComponent<TweenAlpha>().PlayForward();
	}
	IEnumerator settingsMoveReverse(){
		settingsPanel.GetComponent<TweenScale>().PlayReverse();
		settingsPanel.GetComponent<TweenAlpha>().PlayReverse();
		moveSettingsPanelDown = true;
		yield return new WaitForSeconds(0.8f);
		settingsPanel.SetActive(false);
		logo.GetComponent<TweenScale>().PlayReverse();
		logo.GetComponent<TweenPosition>().PlayReverse();
		playButton.GetComponent<TweenPosition>().PlayReverse();
		playButton.GetComponent<TweenAlpha>().PlayReverse();
	}
	/// <summary>
	/// Opens the developer's store page in the system browser.
	/// </summary>
	public void moreGamesMethod(){
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
	}

	/// <summary>
	/// Lock sprite i is hidden only when the stage's unlock counter is greater than i+1. With
	/// counter 3: i=0 (3&gt;1) hidden, i=1 (3&gt;2) hidden, i=2 (3&gt;3 false) shown. With the
	/// default of 1, every lock shows.
	/// </summary>
	void lockLevelsMethod(){
		for(int i=0;i<lockSpritesLevels01.Length;i++){
			lockSpritesLevels01[i].SetActive(PlayerPrefs.GetInt("unloackedLevelsStage01CTS")>(i+1)?false:true);
		}
		for(int i=0;i<lockSpritesLevels02.Length;i++){
			lockSpritesLevels02[i].SetActive(PlayerPrefs.GetInt("unloackedLevelsStage02CTS")>(i+1)?false:true);
		}
		for(int i=0;i<lockSpritesLevels03.Length;i++){
			lockSpritesLevels03[i].SetActive(PlayerPrefs.GetInt("unloackedLevelsStage03CTS")>(i+1)?false:true);
		}
	}
	/// <summary>
	/// Chooses a mission panel. If the chosen number differs from the active panel, it slides the
	/// active panel out first, then shows the new panel after 0.8 s through activeMissionsPanel.
	/// </summary>
	public void levelmethod(){
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		if(!isNotFromNextPreviousButtons)
		{
			// The button name must be a plain integer; otherwise int.Parse throws a
			// FormatException.
			currentLevelClicked = int.Parse(UIButton.current.name);
			
		}else{
			// The flag is used up here, so the next button click goes back to parsing names.
			isNotFromNextPreviousButtons = false;
		}
		// Picking the panel that is already active skips the reverse tween, but the panel is still
		// tweened forward again after the delay.
		if(currentActiveMissionsPanel!=currentLevelClicked){
			MissionsPanels[currentActiveMissionsPanel-1].GetComponent<TweenPosition>().PlayReverse();
		}
		currentActiveMissionsPanel = currentLevelClicked;
		StartCoroutine(activeMissionsPanel());
	}
	/// <summary>
	/// The 0.8 s wait gives the previous panel's reverse tween time to run before the new panel
	/// appears.
	/// </summary>
	IEnumerator activeMissionsPanel(){
		yield return new WaitForSeconds(0.8f);
		MissionsPanels[currentActiveMissionsPanel-1].SetActive(true);
		MissionsPanels[currentActiveMissionsPanel-1].GetComponent<TweenPosition>().PlayForward();
	}
	/// <summary>
	/// The button name is the level number, and the level starts only when it is at most the stage
	/// 1 unlock counter. For example, with counter 3, a button named "4" does nothing. The level
	/// and one-hot stage flags are saved to PlayerPrefs before the scene loads.
	/// </summary>
	public void levelMissionsMethod01(){
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		int CurrentLevelClicked = int.Parse(UIButton.current.name);
		if(CurrentLevelClicked<=PlayerPrefs.GetInt("unloackedLevelsStage01CTS")){
			Debug.Log("CheckedIN >>> ");
			PlayerPrefs.SetInt("currentLevel",CurrentLevelClicked);
			isFromStage01 = true;
			PlayerPrefs.SetInt("isFromStage01",1);
			PlayerPrefs.SetInt("isFromStage02",0);
			PlayerPrefs.SetInt("isFromStage03",0);
			PlayerPrefs.SetInt("isFromStage04",0);
			PlayerPrefs.SetInt("isFromStage05",0);
			StartCoroutine(callTheScene());
		}
	}
	/// <summary>
	/// Same flow as the stage 1 handler, checked against the stage 2 counter and marking stage 2 as
	/// the source.
	/// </summary>
	public void levelMissionsMethod02(){
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		int CurrentLevelClicked = int.Parse(UIButton.current.name);
		if(CurrentLevelClicked<=PlayerPrefs.GetInt("unloackedLevelsStage02CTS")){
			Debug.Log("clicked");
			PlayerPrefs.SetInt("currentLevel",CurrentLevelClicked);
			isFromStage02 = true;
			PlayerPrefs.SetInt("isFromStage01",0);
			PlayerPrefs.SetInt("isFromStage02",1);
			PlayerPrefs.SetInt("isFromStage03",0);
			PlayerPrefs.SetInt("isFromStage04",0);
			PlayerPrefs.SetInt("isFromStage05",0);
			StartCoroutine(callTheScene());
		}
	}
	/// <summary>
	/// Same flow for stage 3, with its own unlock counter and stage flag.
	/// </summary>
	public void levelMissionsMethod03(){
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		int CurrentLevelClicked = int.Parse(UIButton.current.name);
		if(CurrentLevelClicked<=PlayerPrefs.GetInt("unloackedLevelsStage03CTS")){
			PlayerPrefs.SetInt("currentLevel",CurrentLevelClicked);
			isFromStage03 = true;
			PlayerPrefs.SetInt("isFromStage01",0);
			PlayerPrefs.SetInt("isFromStage02",0);
			PlayerPrefs.SetInt("isFromStage03",1);
			PlayerPrefs.SetInt("isFromStage04",0);
			PlayerPrefs.SetInt("isFromStage05",0);
			StartCoroutine(callTheScene());
		}
	}
	public void levelMissionsMethod04(){
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		int CurrentLevelClicked = int.Parse(UIButton.current.name);
		// This key has no CTS suffix and Start does not create it. PlayerPrefs.GetInt returns 0
		// for a missing key, so while it is absent every level number of 1 or more fails this
		// check.
		if(CurrentLevelClicked<=PlayerPrefs.GetInt("unloackedLevelsStage04")){
			PlayerPrefs.SetInt("currentLevel",CurrentLevelClicked);
			isFromStage04 = true;
			PlayerPrefs.SetInt("isFromStage01",0);
			PlayerPrefs.SetInt("isFromStage02",0);
			PlayerPrefs.SetInt("isFromStage03",0);
			PlayerPrefs.SetInt("isFromStage04",1);
			PlayerPrefs.SetInt("isFromStage05",0);
			StartCoroutine(callTheScene());
		}
	}
	public void levelMissionsMethod05(){
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		int CurrentLevelClicked = int.Parse(UIButton.current.name);
		// Same rule as stage 4: while "unloackedLevelsStage05" is absent, GetInt returns 0 and no
		// level passes.
		if(CurrentLevelClicked<=PlayerPrefs.GetInt("unloackedLevelsStage05")){
			PlayerPrefs.SetInt("currentLevel",CurrentLevelClicked);
			isFromStage05 = true;
			PlayerPrefs.SetInt("isFromStage01",0);
			PlayerPrefs.SetInt("isFromStage02",0);
			PlayerPrefs.SetInt("isFromStage03",0);
			PlayerPrefs.SetInt("isFromStage04",0);
			PlayerPrefs.SetInt("isFromStage05",1);
			StartCoroutine(callTheScene());
		}
	}
	/// <summary>
	/// Reverses the level and mission tweens and waits 1 s. It then hides the menus, shows the
	/// loading panel and picks the scene from the first stage flag that is true.
	/// </summary>
	IEnumerator callTheScene(){
		
		levelsPanel.GetComponent<TweenPosition>().PlayReverse();
		levelsBG.GetComponent<TweenAlpha>().PlayReverse();
		MissionsPanels[currentActiveMissionsPanel-1].GetComponent<TweenPosition>().PlayReverse();
		yield return new WaitForSeconds(1f);
		levelsPanel.SetActive(false);
		menuPanel.SetActive(false);
		loadingPanel.SetActive(true);
		if(isFromStage01){
			levelToLoad = "GamePlayforest10";
		}else if(isFromStage02){
			levelToLoad = "GamePlayRegion09";
		}else if(isFromStage03){
			levelToLoad = "GamePlayRegion08";
		}else if(isFromStage04){
			levelToLoad = "GamePlayRegion04";
		}else if(isFromStage05){
			levelToLoad = "GamePlayRegion05";

		}
		// Yielding the AsyncOperation holds this coroutine until the scene load finishes, while
		// the loading panel stays on screen.
		AsyncOperation async = Application.LoadLevelAsync(levelToLoad);
		yield return async;
	}

	/// <summary>
	/// Works out the current page from the SpringPanel target x, with a margin of ±2. A target near
	/// -357 moves to -697 and selects panel 2; a target near -697 moves to -1037 and selects panel
	/// 3. Any other target, including the last page, does nothing.
	/// </summary>
	public void nextMethod(){
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
		if(levelsScrollView.GetComponent<SpringPanel>().target.x<=-355.0f && levelsScrollView.GetComponent<SpringPanel>().target.x>=-359.0f){
			levelsScrollView.GetComponent<SpringPanel>().target.x = -697.0f;
			// Enabling the SpringPanel starts it animating the scroll view toward the new target.
			levelsScrollView.GetComponent<SpringPanel>().enabled = true;
			// Set before calling levelmethod, so that it uses currentLevelClicked instead of
			// reading UIButton.current.
			isNotFromNextPreviousButtons = true;
			currentLevelClicked = 2;
			levelmethod();

		}else if(levelsScrollView.GetComponent<SpringPanel>().target.x<=-695.0f && levelsScrollView.GetComponent<SpringPanel>().target.x>=-699.0f){
			levelsScrollView.GetComponent<SpringPanel>().target.x = -1037.0f;
			levelsScrollView.GetComponent<SpringPanel>().enabled = true;
			isNotFromNextPreviousButtons = true;
			currentLevelClicked = 3;
			levelmethod();

		}
	}
	/// <summary>
	/// Mirror of nextMethod: near -1037 goes back to -697 (panel 2), near -697 goes to -357 (panel
	/// 1), and on the first page nothing happens.
	/// </summary>
	public void previousMethod(){
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
		if(levelsScrollView.GetComponent<SpringPanel>().target.x<=-1035.0f && levelsScrollView.GetComponent<SpringPanel>().target.x>=-1039.0f){
			levelsScrollView.GetComponent<SpringPanel>().target.x = -697.0f;
			levelsScrollView.GetComponent<SpringPanel>().enabled = true;
			currentLevelClicked = 2;
			isNotFromNextPreviousButtons = true;
			levelmethod();

		}else if(levelsScrollView.GetComponent<SpringPanel>().target.x<=-695.0f && levelsScrollView.GetComponent<SpringPanel>().target.x>=-699.0f){
			levelsScrollView.GetComponent<SpringPanel>().target.x = -357.0f;
			levelsScrollView.GetComponent<SpringPanel>().enabled = true;
			currentLevelClicked = 1;
			isNotFromNextPreviousButtons = true;
			levelmethod();

		}
	}
	/// <summary>
	/// Slides cameraUI along x from 4000 to 2000 using a temporary tween from tweenPanel.
	/// </summary>
	public void backToRegionMethod(){
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		tweenPanel(4000.0f,2000.0f);
	}
	/// <summary>
	/// The slider's 0–1 value is saved times 10, and any result below 0.5 becomes 1.0. For example,
	/// 0.03 gives 0.3 and is saved as 1.0, while 0.05 gives exactly 0.5 and is kept.
	/// </summary>
	public void rotationSenstivitySliderMethod(){
		PlayerPrefs.SetFloat("RotationSenstibity",rotationSenstivitySlider.value*10);
		if(PlayerPrefs.GetFloat("RotationSenstibity")<0.5){
			PlayerPrefs.SetFloat("RotationSenstibity",1.0f);
		}
	}
	
	/// <summary>
	/// Adds a TweenPosition, sets its from and to points on x only, plays it, and destroys the
	/// component after 1 s, once the tween is expected to be done.
	/// </summary>
	void tweenPanel(float fromX,float toX){
		cameraUI.AddComponent<TweenPosition>();
		cameraUI.GetComponent<TweenPosition>().from = new Vector3(fromX,0.0f,0.0f);
		cameraUI.GetComponent<TweenPosition>().to = new Vector3(toX,0.0f,0.0f);
		cameraUI.GetComponent<TweenPosition>().PlayForward();
		Destroy(cameraUI.GetComponent<TweenPosition>(),1.0f);
	}
	/// <summary>
	/// Alpha version of the same pattern. waitAndDeactivate removes the added TweenAlpha after 1 s
	/// and then sets the object's active state to setActive.
	/// </summary>
	void tweenAlpha(GameObject tweenGameobject,float fromValue,float toValue,bool setActive){
		tweenGameobject.AddComponent<TweenAlpha>();
		tweenGameobject.GetComponent<TweenAlpha>().from = fromValue;
		tweenGameobject.GetComponent<TweenAlpha>().to = toValue;
		tweenGameobject.GetComponent<TweenAlpha>().PlayForward();
		StartCoroutine(waitAndDeactivate(tweenGameobject,setActive));
	}
	IEnumerator waitAndDeactivate(GameObject GO,bool setActive){
		yield return new WaitForSeconds(1.0f);
		Destroy(GO.GetComponent<TweenAlpha>());
		GO.SetActive(setActive);
	}
	/// <summary>
	/// Clears the static flag so it stays true only while this menu component exists.
	/// </summary>
	void OnDestroy(){
		setSoundSprites = false;
	}
	/// <summary>
	/// Flips the map setting, swaps both sprite pairs and saves the new state, using the same
	/// layout as Start.
	/// </summary>
	public void mapSettingMethod(){
		if(mapIsOn){
			map01On.SetActive(false);
			map01Off.SetActive(true);
			map02On.SetActive(true);
			map02Off.SetActive(false);
			mapIsOn = false;
			PlayerPrefs.SetInt("MapOn",0);
		}else{
			map01On.SetActive(true);
			map01Off.SetActive(false);
			map02On.SetActive(false);
			map02Off.SetActive(true);
			mapIsOn = true;
			PlayerPrefs.SetInt("MapOn",1);
		}

	}
	public void moreGameMethod(){
		
	}
	/// <summary>
	/// Opens the game's store listing in the system browser.
	/// </summary>
	public void rateUsMethod(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.counterterrorist.combat");

	}

	/// <summary>
	/// Opens the store and sets the screen state to 4, so Escape calls backToMenuFromStore.
	/// </summary>
	public void storeButtonMethod(){
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
		StartCoroutine(waitOnStoreButton());
		sceneCounter = 4;

	}

	/// <summary>
	/// Moves the logo and play button out, waits 0.5 s, then activates the store and tweens in its
	/// background, weapons panel and medic panel.
	/// </summary>
	IEnumerator waitOnStoreButton(){
		logo.GetComponent<TweenScale>().PlayForward();
		logo.GetComponent<TweenPosition>().PlayForward();
		playButton.GetComponent<TweenPosition>().PlayForward();
		playButton.GetComponent<TweenAlpha>().PlayForward();
		yield return new WaitForSeconds(0.5f);
		playButton.GetComponent<TweenAlpha>().PlayForward();
		storePanel.SetActive(true);
		storeBG.GetComponent<TweenAlpha>().PlayForward();
		storeWeaponsPanel.GetComponent<TweenPosition>().PlayForward();
		storeMedicPanel.GetComponent<TweenPosition>().PlayForward();
	}

	public void backToMenuFromStore(){
		sceneCounter = 1;
		StartCoroutine(waitOnBackToMenu());
	}

	IEnumerator waitOnBackToMenu(){
		playButton.GetComponent<TweenAlpha>().PlayReverse();
		storeBG.GetComponent<TweenAlpha>().PlayReverse();
		storeWeaponsPanel.GetComponent<TweenPosition>().PlayReverse();
		// Setting the medic panel's delay to zero makes its reverse tween start at the same time
		// as the other panels, inside the 0.5 s wait.
		storeMedicPanel.GetComponent<TweenPosition>().delay = 0f;
		storeMedicPanel.GetComponent<TweenPosition>().PlayReverse();
		yield return new WaitForSeconds(0.5f);
		playButton.GetComponent<TweenAlpha>().PlayReverse();
		storePanel.SetActive(false);
		logo.GetComponent<TweenScale>().PlayReverse();
		logo.GetComponent<TweenPosition>().PlayReverse();
		playButton.GetComponent<TweenPosition>().PlayReverse();
		playButton.GetComponent<TweenAlpha>().PlayReverse();
	}
	/// <summary>
	/// Button names 2–5 map to four weapons that cost 1500, 2500, 3500 and 4000 points. A weapon
	/// already unlocked is skipped, and any other name is ignored.
	/// </summary>
	public void weaponsStoreMethod(){
		int currentWeapon = int.Parse(UIButton.current.name);
		switch(currentWeapon){
		case 2:
			if(PlayerPrefs.GetInt("unlockedRapture")<1){
				unlockWeapon(1500,weapon01Labels,"unlockedRapture");

			}

			break;
		case 3:
			if(PlayerPrefs.GetInt("unlockedM16")<1){
				unlockWeapon(2500,weapon02Labels,"unlockedM16");

			}

			break;
		case 4:
			if(PlayerPrefs.GetInt("unlockedShotGun")<1){
				unlockWeapon(3500,weapon03Labels,"unlockedShotGun");

			}

			break;
		case 5:
			if(PlayerPrefs.GetInt("unlockedGrenade")<1){
				unlockWeapon(4000,weapon04Labels,"unlockedGrenade");
			}
			break;
		}

	}

	/// <summary>
	/// Buys a weapon only if Points is at least the price. For example, 3000 points buying at 2500
	/// leaves 500. It then saves the unlock flag as 1, refreshes the label and swaps the weapon
	/// labels; if there are too few points, only the pop-up opens.
	/// </summary>
	void unlockWeapon(int weaponPrice,GameObject[] currentWeapon, string unlockedWeaponString){
		if(PlayerPrefs.GetInt("Points")>=weaponPrice){
			PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points")-weaponPrice);
			pointsLabel.text = PlayerPrefs.GetInt("Points").ToString();
			PlayerPrefs.SetInt(unlockedWeaponString,1);
			currentWeapon[0].gameObject.SetActive(true);
			currentWeapon[1].gameObject.SetActive(false);
		}else{
			popUp.SetActive(true);
		}
	}

	/// <summary>
	/// GetComponentsInChildren includes the object's own Transform first, so labels[0] is the
	/// weapon object itself and labels[1] is its first child Transform.
	/// </summary>
	void setWeaponLabels(GameObject weapon){
		Transform[] labels = weapon.GetComponentsInChildren<Transform>();
		labels[0].gameObject.SetActive(true);
		labels[1].gameObject.SetActive(false);
	}

	/// <summary>
	/// Button names 1–3 pick packs that add 1, 3 or 4 medic kits. When the points check fails, the
	/// pop-up opens and nothing is saved; any other name is ignored.
	/// </summary>
	public void medicKitMethod(){
		int currentMedicKit = int.Parse (UIButton.current.name);
		switch(currentMedicKit){
		case 1:
			if(PlayerPrefs.GetInt("Points")>=1500){
				PlayerPrefs.SetInt ("MedicKits", PlayerPrefs.GetInt ("MedicKits")+1);
				PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points")-2500);
				pointsLabel.text = PlayerPrefs.GetInt("Points").ToString();
			}else{
				popUp.SetActive(true);
			}
			break;

		case 2:
			if(PlayerPrefs.GetInt("Points")>=2000){
				PlayerPrefs.SetInt ("MedicKits", PlayerPrefs.GetInt ("MedicKits")+3);
				PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points")-5000);
				pointsLabel.text = PlayerPrefs.GetInt("Points").ToString();
			}else{
				popUp.SetActive(true);
			}
			break;

		case 3:
			if(PlayerPrefs.GetInt("Points")>=3000){
				PlayerPrefs.SetInt ("MedicKits", PlayerPrefs.GetInt ("MedicKits")+4);
				PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points")-10000);
				pointsLabel.text = PlayerPrefs.GetInt("Points").ToString();
			}else{
				popUp.SetActive(true);
			}
			break;
		}

	}

	/// <summary>
	/// Closes the pop-up, fades out the store panels and hides the get-coins button, then shows the
	/// coin purchase panel after 0.5 s.
	/// </summary>
	public void getCoinsMethod(){
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
		popUp.SetActive(false);
		StartCoroutine(waitOnGetCoins());
	}

	IEnumerator waitOnGetCoins(){
		storeWeaponsPanel.GetComponent<TweenAlpha>().PlayForward();
		storeMedicPanel.GetComponent<TweenAlpha>().PlayForward();
		getCoinsButton.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		purchaseCoinsPanel.SetActive(true);
		purchaseCoinsPanel.GetComponent<TweenAlpha>().PlayForward();
		purchaseCoinsPanel.GetComponent<TweenScale>().PlayForward();
	}

	public void backToStoreFromPurchase(){
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
		StartCoroutine(waitOnBackToStore());
	}

	/// <summary>
	/// Reverses the purchase panel tweens, waits 0.5 s, then brings back the get-coins button and
	/// fades the store panels back in.
	/// </summary>
	IEnumerator waitOnBackToStore(){
		purchaseCoinsPanel.GetComponent<TweenAlpha>().PlayReverse();
		purchaseCoinsPanel.GetComponent<TweenScale>().PlayReverse();
		yield return new WaitForSeconds(0.5f);
		purchaseCoinsPanel.SetActive(false);
		getCoinsButton.SetActive(true);
		storeWeaponsPanel.GetComponent<TweenAlpha>().PlayReverse();
		storeMedicPanel.GetComponent<TweenAlpha>().PlayReverse();
		getCoinsButton.GetComponent<TweenAlpha>().PlayReverse();
	}

	/// <summary>
	/// Only hides the pop-up; the store stays as it was.
	/// </summary>
	public void closePopUp(){
		popUp.SetActive(false);
	}
}
