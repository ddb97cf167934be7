using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour 
{   
    public GameObject pauseButton;
    public GameObject pausePanel;

    public static int enemyDeathCounter;
    public static int enemiesShouldDie;

    public UILabel scoreLabel;

    public static int heathMultiplier = 20;
    public static float playerHealthBarWidth;

    public static int waveIndexCounter;

    private GameObject[] enemiesPackToLoad;
    private int enemiesGenerated;
    private int generatedInThisWave;

	public static bool isFromGamePlay;

    private int getRandomeNumber;

    public static bool addScore;
    private int score;
    public GameObject scorePrefab;

    public GameObject player;
    public GameObject[] playerPosition;

    public GameObject[] enemyPackToInstantiate01;
    public GameObject[] enemyPackToInstantiate02;

    private GameObject[] spawnThisEnemyPack;

    public GameObject[] weapons;

	void Awake () 
    {
        #if UNITY_ANDROID
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
        else
        {
            Debug.Log("Platform not supported");
        }
        #endif

        heathMultiplier = 20 + (PlayerPrefs.GetInt("MedicKits") * 5);
        GameObject.Find("PlayerController").GetComponent<vp_FPPlayerDamageHandler>().MaxHealth = heathMultiplier;

        if (GameObject.Find("SoundController"))
        {
            Destroy(GameObject.Find("SoundController").GetComponent<AudioListener>());
        }

        if(PlayerPrefs.GetInt("MapOn") == 0)
        GameObject.Find("RadarCameraMasked").SetActive(false);
        else
        GameObject.Find("RadarCameraMasked").SetActive(true);
        }

	// Use this for initialization
	void Start () 
    {
        PlayerPrefs.SetInt("missionComplete", 0);
        PlayerPrefs.SetInt("Score", 0);

        enemyDeathCounter = 0;
        waveIndexCounter = 0;
        enemiesGenerated = 0;
        generatedInThisWave = 0;

        addScore = false;

        enemiesShouldDie = PlayerPrefs.GetInt("currentLevel") == 1 ? 12 : 12 + (2 * (PlayerPrefs.GetInt("currentLevel") - 1));
        playerHealthBarWidth = 250;

        if(PlayerPrefs.GetInt("currentLevel") % 2 == 0)
        spawnThisEnemyPack = enemyPackToInstantiate02;
        else
        spawnThisEnemyPack = enemyPackToInstantiate01;

        spawnEnemies(spawnThisEnemyPack);
		GameObject.Find("SoundController").GetComponent<SoundController>().changeBGClipforGamePlay();

		isFromGamePlay = true;

        if(PlayerPrefs.GetInt("currentLevel") - 1 > 10)
        {
		    player.transform.position = playerPosition[PlayerPrefs.GetInt("currentLevel") - 11].transform.position;
		    generateWeapons(PlayerPrefs.GetInt("currentLevel") - 11);
        }
        else
        {
            player.transform.position = playerPosition[PlayerPrefs.GetInt("currentLevel") - 1].transform.position;
            generateWeapons(PlayerPrefs.GetInt("currentLevel") - 1);
        }

        Invoke("destroyPositionsAfterAllocation", 5.0f);
		GameObject.Find("EnemiesCountLabel").GetComponent<UILabel>().text = enemyDeathCounter.ToString() + " / " + enemiesShouldDie.ToString();
	}

    private void destroyPositionsAfterAllocation()
    {
        foreach(GameObject position in playerPosition)
        {
            Destroy(position);
        }
    }

	// Update is called once per frame
	void Update () 
    {
        if(Time.frameCount % 30 == 0)
        {
            System.GC.Collect();
        }

        if (enemyDeathCounter >= enemiesShouldDie || playerHealthBarWidth <= 2.0f)
        {
            PlayerPrefs.SetInt("missionComplete", enemyDeathCounter >= enemiesShouldDie ? 1 : 0);
            StartCoroutine(waitforPlayertoDie());
        }

        if (waveIndexCounter == 13)
        {
            waveIndexCounter = 0;
            spawnEnemies(spawnThisEnemyPack);
        }

        addScoreMethod();
	}

	private IEnumerator waitforPlayertoDie()
    {
        yield return new WaitForSeconds(2.0f);
		Application.LoadLevel("GameOver");
    }

    public static void updateEnemiesCount()
    {
		GameObject.Find("EnemiesCountLabel").GetComponent<UILabel>().text = enemyDeathCounter.ToString() + " / " + enemiesShouldDie.ToString();
    }

    public static void updatePlayerHealthBar()
    {
        GameObject.Find("PlayerHealthBar").GetComponent<UISprite>().width = (int)playerHealthBarWidth;
    }

    private void spawnEnemies(GameObject[] enemies)
    {
        for (int i = 0; i < enemies.Length; i++)
        {
            if((i + 1) <= enemiesShouldDie - enemiesGenerated)
            {
                Instantiate(enemies[i]);
                generatedInThisWave++;
            }

            if((i+1) == enemies.Length)
            {
                enemiesGenerated += generatedInThisWave;
                generatedInThisWave = 0;
            }
        }
    }

    public void pauseMethod()
    {
        Advertisement.Show(null, new ShowOptions
        {
            resultCallback = result => { Debug.Log(result.ToString()); }
        });
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
        Time.timeScale = 0;
        pausePanel.SetActive(true);
        pauseButton.SetActive(false);
    }

    public void resumeMethod()
    {
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
        Time.timeScale = 1;
        pauseButton.SetActive(true);
        pausePanel.SetActive(false);
    }

    public void restartMethod()
    {
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
        Time.timeScale = 1;
		Application.LoadLevel("Loading");
    }

    public void mainMenuMethod()
    {
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
        Time.timeScale = 1;
		Destroy(GameObject.Find("SoundController"));
		Application.LoadLevel("Menu");
    }

    public void addScoreMethod()
    {
        if (addScore)
        {
            Instantiate(scorePrefab);
            score += 100;
            scoreLabel.text = score.ToString();
            PlayerPrefs.SetInt("Score", score);
            addScore = false;
        }
    }

    private void generateWeapons(int instantiateAtThisLocation)
    {
        Instantiate(weapons[0], playerPosition[instantiateAtThisLocation].transform.position, playerPosition[instantiateAtThisLocation].transform.rotation);

        if (PlayerPrefs.GetInt("unlockedRapture") > 0)
        {
            Instantiate(weapons[1], playerPosition[instantiateAtThisLocation].transform.position, playerPosition[instantiateAtThisLocation].transform.rotation);
        }

        if (PlayerPrefs.GetInt("unlockedM16") > 0)
        {
            Instantiate(weapons[2], playerPosition[instantiateAtThisLocation].transform.position, playerPosition[instantiateAtThisLocation].transform.rotation);
        }

        if (PlayerPrefs.GetInt("unlockedShotGun") > 0)
        {
            Instantiate(weapons[3], playerPosition[instantiateAtThisLocation].transform.position, playerPosition[instantiateAtThisLocation].transform.rotation);
        }

        if (PlayerPrefs.GetInt("unlockedGrenade") > 0)
        {
            Instantiate(weapons[4], playerPosition[instantiateAtThisLocation].transform.position, playerPosition[instantiateAtThisLocation].transform.rotation);
        }
    }

    private void OnDestroy()
    {
        if (!PlayerPrefs.HasKey("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", 0);
        }
    }
}
