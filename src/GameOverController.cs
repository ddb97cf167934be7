using UnityEngine;

public class GameOverController : MonoBehaviour 
{
    public GameObject missionCompleteLabel;
    public GameObject missionFailedLabel;

    public GameObject nextButton;

    public GameObject highScoreLabe;

    public GameObject acheivmentScore;
    public GameObject acheivmentLevel;

    public UILabel scoreValue;

    public UILabel acheivmentScoreLabel;
    public UILabel acheivmentLevelLabel;

	// Use this for initialization
	
    void Awake()
    {
        GameObject.Find("SoundController").AddComponent<AudioListener>();
    } 

    void Start () 
    {
        (PlayerPrefs.GetInt("missionComplete") == 1 ? missionCompleteLabel : missionFailedLabel).SetActive(true);
        
        if (PlayerPrefs.GetInt("isFromStage01") == 1)
        {
            PlayerPrefs.SetInt("unloackedLevelsStage01CTS", PlayerPrefs.GetInt("missionComplete") == 1 && PlayerPrefs.GetInt("currentLevel") == PlayerPrefs.GetInt("unloackedLevelsStage01CTS") ? PlayerPrefs.GetInt("unloackedLevelsStage01CTS") + 1 : PlayerPrefs.GetInt("unloackedLevelsStage01CTS"));
        }

        if (PlayerPrefs.GetInt("isFromStage02") == 1)
        {
            PlayerPrefs.SetInt("unloackedLevelsStage02CTS", PlayerPrefs.GetInt("missionComplete") == 1 && PlayerPrefs.GetInt("currentLevel") == PlayerPrefs.GetInt("unloackedLevelsStage02CTS") ? PlayerPrefs.GetInt("unloackedLevelsStage02CTS") + 1 : PlayerPrefs.GetInt("unloackedLevelsStage02CTS"));
        }

        if (PlayerPrefs.GetInt("isFromStage03") == 1)
        {
            PlayerPrefs.SetInt("unloackedLevelsStage03CTS", PlayerPrefs.GetInt("missionComplete") == 1 && PlayerPrefs.GetInt("currentLevel") == PlayerPrefs.GetInt("unloackedLevelsStage03CTS") ? PlayerPrefs.GetInt("unloackedLevelsStage03CTS") + 1 : PlayerPrefs.GetInt("unloackedLevelsStage03CTS"));
        }

        if (PlayerPrefs.GetInt("isFromStage04") == 1)
        {
            PlayerPrefs.SetInt("unloackedLevelsStage04", PlayerPrefs.GetInt("missionComplete") == 1 && PlayerPrefs.GetInt("currentLevel") == PlayerPrefs.GetInt("unloackedLevelsStage04") ? PlayerPrefs.GetInt("unloackedLevelsStage04") + 1 : PlayerPrefs.GetInt("unloackedLevelsStage04"));
        }

        if (PlayerPrefs.GetInt("isFromStage05") == 1)
        {
            PlayerPrefs.SetInt("unloackedLevelsStage05", PlayerPrefs.GetInt("missionComplete") == 1 && PlayerPrefs.GetInt("currentLevel") == PlayerPrefs.GetInt("unloackedLevelsStage05") ? PlayerPrefs.GetInt("unloackedLevelsStage05") + 1 : PlayerPrefs.GetInt("unloackedLevelsStage05"));
        }

        nextButton.SetActive(PlayerPrefs.GetInt("missionComplete") == 1 && PlayerPrefs.GetInt("currentLevel") < 5 ? true : false);

        PlayerPrefs.SetInt("currentLevel", PlayerPrefs.GetInt("missionComplete") == 1 ? PlayerPrefs.GetInt("currentLevel") + 1 : PlayerPrefs.GetInt("currentLevel"));

        if (GameController.isFromGamePlay)
        {
            GameObject.Find("SoundController").GetComponent<SoundController>().changeBGClipforMenus();

            GameController.isFromGamePlay = false;
        }

        if (PlayerPrefs.GetInt("Score") > PlayerPrefs.GetInt("HighScore"))
        {
            highScoreLabe.SetActive(true);
            PlayerPrefs.SetInt("HighScore", PlayerPrefs.GetInt("Score"));
        }

		scoreValue.text = PlayerPrefs.GetInt("Score").ToString();

        #if UNITY_ANDROID
        Social.ReportScore(PlayerPrefs.GetInt("HighScore"), "YOUR_LEADERBOARD_ID", (bool success) => {});
        #endif

        PlayerPrefs.SetInt("AcheivedScoreCounter", PlayerPrefs.HasKey("AcheivedScoreCounter") ? PlayerPrefs.GetInt("AcheivedScoreCounter") : 0);
        scoreAcheivements();

        PlayerPrefs.SetInt("AcheivedLevelCounter", PlayerPrefs.HasKey("AcheivedLevelCounter") ? PlayerPrefs.GetInt("AcheivedLevelCounter") : 0);
        levelAcheivements();

        if(PlayerPrefs.HasKey("Points"))
        {
            PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + PlayerPrefs.GetInt("Score"));
        }
        else
        {
            PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Score"));
        }
    }

	// Update is called once per frame
	void Update () 
    {
        
	}

    public void restartMethod()
    {
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		PlayerPrefs.SetInt("currentLevel", PlayerPrefs.GetInt("missionComplete") == 1 ? PlayerPrefs.GetInt("currentLevel") - 1 : PlayerPrefs.GetInt("currentLevel"));
		Application.LoadLevel("Loading");
    }

    public void mainMenuMethod()
    {
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		Destroy(GameObject.Find("SoundController"));
		Application.LoadLevel("Menu");
    }

    public void nexttMethod()
    {
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		Application.LoadLevel("Loading");
    }

    private void scoreAcheivements()
    {
        if (PlayerPrefs.GetInt("Score") >= 1500 && PlayerPrefs.GetInt("AcheivedScoreCounter") < 1)
        {
            acheivmentScore.SetActive(true);
            acheivmentScoreLabel.text = "1500";

            PlayerPrefs.SetInt("AcheivedScoreCounter", 1);
        }

        if (PlayerPrefs.GetInt("Score") >= 2000 && PlayerPrefs.GetInt("AcheivedScoreCounter") < 2)
        {
            acheivmentScore.SetActive(true);
            acheivmentScoreLabel.text = "2000";

            PlayerPrefs.SetInt("AcheivedScoreCounter", 2);
        }

        if (PlayerPrefs.GetInt("Score") >= 2500 && PlayerPrefs.GetInt("AcheivedScoreCounter") < 3)
        {
            acheivmentScore.SetActive(true);
            acheivmentScoreLabel.text = "2500";

            PlayerPrefs.SetInt("AcheivedScoreCounter", 3);
        }

        if (PlayerPrefs.GetInt("Score") >= 3000 && PlayerPrefs.GetInt("AcheivedScoreCounter") < 4)
        {
            acheivmentScore.SetActive(true);
            acheivmentScoreLabel.text = "3000";

            PlayerPrefs.SetInt("AcheivedScoreCounter", 4);
        }

        if (PlayerPrefs.GetInt("Score") >= 3500 && PlayerPrefs.GetInt("AcheivedScoreCounter") < 5)
        {
            acheivmentScore.SetActive(true);
            acheivmentScoreLabel.text = "3500";

            PlayerPrefs.SetInt("AcheivedScoreCounter", 5);
        }
    }

    private void levelAcheivements()
    {
        if (PlayerPrefs.GetInt("unloackedLevelsStage01CTS") >= 5 || PlayerPrefs.GetInt("unloackedLevelsStage02CTS") >= 5 || PlayerPrefs.GetInt("unloackedLevelsStage03CTS") >= 5)
        {
            if (PlayerPrefs.GetInt("AcheivedLevelCounter") < 1)
            {
                acheivmentLevel.SetActive(true);
                acheivmentLevelLabel.text = "5";

                PlayerPrefs.SetInt("AcheivedLevelCounter", 1);
            }
        }

        if (PlayerPrefs.GetInt("unloackedLevelsStage01CTS") >= 10 || PlayerPrefs.GetInt("unloackedLevelsStage02CTS") >= 10 || PlayerPrefs.GetInt("unloackedLevelsStage03CTS") >= 10)
        {
            if (PlayerPrefs.GetInt("AcheivedLevelCounter") < 2)
            {
                acheivmentLevel.SetActive(true);
                acheivmentLevelLabel.text = "10";

                PlayerPrefs.SetInt("AcheivedLevelCounter", 2);
            }
        }

        if (PlayerPrefs.GetInt("unloackedLevelsStage01CTS") >= 15 || PlayerPrefs.GetInt("unloackedLevelsStage02CTS") >= 15 || PlayerPrefs.GetInt("unloackedLevelsStage03CTS") >= 15)
        {
            if (PlayerPrefs.GetInt("AcheivedLevelCounter") < 3)
            {
                acheivmentLevel.SetActive(true);
                acheivmentLevelLabel.text = "15";

                PlayerPrefs.SetInt("AcheivedLevelCounter", 3);
            }
        }

        if (PlayerPrefs.GetInt("unloackedLevelsStage01CTS") >= 20 || PlayerPrefs.GetInt("unloackedLevelsStage02CTS") >= 20 || PlayerPrefs.GetInt("unloackedLevelsStage03CTS") >= 20)
        {
            if (PlayerPrefs.GetInt("AcheivedLevelCounter") < 4)
            {
                acheivmentLevel.SetActive(true);
                acheivmentLevelLabel.text = "20";

                PlayerPrefs.SetInt("AcheivedLevelCounter", 4);
            }
        }
    }  
}
