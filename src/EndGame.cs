/*
 * Shows the end-of-run screen and handles reviving the player. Pause fills in the stats and score,
 * moves the main canvas to display 1 and starts Dead, which fades the panel in and then freezes
 * time. The player can revive by spending saved lives from the PlayerPrefs key "SecondLifeNum",
 * where the cost doubles with each death in the scene. The player can also revive once by watching
 * a rewarded video. Both paths end in Rise, which restores the main canvas, music and timer and
 * calls PlayerBehavior.Rise. Start must run first because Pause and the other methods rely on the
 * references it caches.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.PostProcessing;
using UnityEngine.Monetization;
using System.Collections;

public class EndGame : MonoBehaviour 
{
    public Sprite bonusSecondLifeImg;
    public GameObject mainUi;
    public GameObject riseImg;
    public GameObject riseAdvImg;
    public GameObject restartBtn;
    public GameObject menuBtn;
    public GameObject noInternetText;

    public Text bestScoreEndTxt;
    public Text adsText;
    public Text deadText;
    public Text textFinal;

    GameObject textScore;
    PlayerResources playerResources;
    MusicControl musicControl;

    Text zombiesNumStat;
    Text maxStreakStat;
    Text gameTimeStat;
    Text coinsNumStat;

    Button riseBtn;
    Button riseAdvBtn;

    /// <summary>
    /// Stays true until a rewarded video finishes. After that, ButtonsTextBehavior greys out and
    /// disables the ad button for the rest of the scene.
    /// </summary>
    bool onceSecondLife;
    /// <summary>
    /// A finished ad sets this so that the Rise it calls takes no saved lives; Rise clears it.
    /// </summary>
    bool advertisment;

    /// <summary>
    /// Counts deaths in this scene. Pause increments it, and a finished ad takes one back. Its
    /// value sets the lives cost of a paid revive.
    /// </summary>
    int deathNum;
  
    const string REWARD_VIDEO = "rewardedVideo";
    const string STORE_ID = "YOUR_UNITY_ADS_GAME_ID";

    // Use this for initialization
    void Start () 
    {
        deathNum = 0;

        // The second argument turns on Unity Ads test mode.
        Monetization.Initialize(STORE_ID, true);

        // Replaces whatever was assigned to mainUi in the inspector with the object named
        // MainCanvas.
        mainUi = GameObject.Find("MainCanvas");

        textScore = GameObject.Find("TextFinalScore");
        
        zombiesNumStat = GameObject.Find("TextStatZombie").GetComponent<Text>();
        maxStreakStat = GameObject.Find("TextStatStreak").GetComponent<Text>();
        gameTimeStat = GameObject.Find("TextStatTime").GetComponent<Text>();
        coinsNumStat = GameObject.Find("TextStatCoins").GetComponent<Text>();

        riseBtn = GameObject.Find("ButtonRise").GetComponent<Button>();
        riseAdvBtn = GameObject.Find("ButtonRiseAdv").GetComponent<Button>();

        playerResources = FindObjectOfType<PlayerResources>();
        musicControl = FindObjectOfType<MusicControl>();

        onceSecondLife = true;
        advertisment = false;
    }
   
    /// <summary>
    /// Pause calls this before incrementing deathNum, so the cost shown is 2^deathNum for the
    /// current death: 1 on the first death, 2 on the second, 4 on the third. For example, with 3
    /// lives on the second death the label reads "Rise(3/2)" and the button is enabled.
    /// </summary>
    void ButtonsTextBehavior()
    {
        if (PlayerPrefs.GetInt("SecondLifeNum") >= (int)Mathf.Pow(2, deathNum))
        {
            riseBtn.enabled = true;
            
            riseBtn.GetComponentInChildren<Text>().text = "Rise(" + PlayerPrefs.GetInt("SecondLifeNum") + "/" + Mathf.Pow(2,deathNum) + ")";
            riseBtn.GetComponentInChildren<Text>().color = new Color32(255, 255, 255, 255);
            riseBtn.GetComponentInChildren<Image>().color = new Color32(255, 255, 255, 255);

        }
        else
        {
            riseBtn.enabled = false;
            
            riseBtn.GetComponentInChildren<Text>().text = "Rise(" + PlayerPrefs.GetInt("SecondLifeNum") + "/" + Mathf.Pow(2, deathNum) + ")";
            riseBtn.GetComponentInChildren<Text>().color = new Color32(70, 70, 70, 255);
            riseBtn.GetComponentInChildren<Image>().color = new Color32(70, 70, 70, 255);

        }

        if (onceSecondLife)
        {
            riseAdvBtn.GetComponentInChildren<Text>().color = new Color32(9,229,207,255);
            riseAdvBtn.GetComponentInChildren<Image>().color = new Color32(9, 229, 207, 255);
        }
        else
        {
            // This value is overridden below: when online, enabled is set from onceSecondLife
            // again, and when offline it is forced to false.
            riseAdvBtn.enabled = false;

            riseAdvBtn.GetComponentInChildren<Text>().color = new Color32(70, 70, 70, 255);
            riseAdvBtn.GetComponentInChildren<Image>().color = new Color32(70, 70, 70, 255);
        }

        // Network state has the final say on the ad button. Offline, the button is disabled
        // whatever onceSecondLife is. Online, the button is enabled exactly when onceSecondLife is
        // true.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            noInternetText.SetActive(true);

            riseAdvBtn.GetComponent<Button>().enabled = false;

            riseAdvBtn.GetComponentInChildren<Text>().color = new Color32(70, 70, 70, 255);
            riseAdvBtn.GetComponentInChildren<Image>().color = new Color32(70, 70, 70, 255);

            Debug.Log("Error. Check internet connection!");
        }
        else
        {
            noInternetText.SetActive(false);

            riseAdvBtn.GetComponent<Button>().enabled = onceSecondLife;

            Debug.Log("Internet connection!");
        }

        // This runs before Pause writes a new HighScore, so on a record run the label shows the
        // previous best.
        bestScoreEndTxt.text = "Best: " + PlayerPrefs.GetInt("HighScore");
    }

    public void Pause(bool best, int score, int gameCoins, int gameZombies, int gameStreak, int gameTime)
    {
        ButtonsTextBehavior();

        // Incremented after the labels are built, so Rise's 2^(deathNum-1) charges the same amount
        // the button showed.
        deathNum ++;

        // Dead gives the buttons back the state set above and sets timeScale to 0 after about 4.6 s
        // of fades.
        StartCoroutine(Dead());

        Camera.main.GetComponent<PostProcessingBehaviour>().enabled = true;

        zombiesNumStat.text = "Zombie killed -> " + gameZombies;
        maxStreakStat.text = "Max streak -> " + gameStreak;
        gameTimeStat.text = "Game Time -> " + gameTime;
        coinsNumStat.text = "Money earned -> " + gameCoins;

        textScore.GetComponent<Text>().text = score.ToString();

        // Sends the main canvas to display 1 instead of disabling it, which takes it off the shown
        // screen. Rise sets it back to display 0.
        mainUi.GetComponent<Canvas>().targetDisplay = 1;
        GetComponent<Canvas>().enabled = true;
        
        // The caller decides whether the score is a record; this block only rewrites the label,
        // stores HighScore and submits the score to the leaderboard.
        if (best)
        {
            textScore.GetComponent<Text>().text = "New best! " + score.ToString();

            PlayerPrefs.SetInt("HighScore", score);
            PlayGamesScript.AddScoreToLeaderboard(score);
        }

    }

    /// <summary>
    /// Called by the Rise button or by AdFinished. The advertisment flag decides whether saved
    /// lives are charged.
    /// </summary>
    public void Rise()
    {
        Camera.main.GetComponent<PostProcessingBehaviour>().enabled = false;

        if (!advertisment)
        {
            // For example, on the second death deathNum is 2 after Pause, so the cost is 2^1 = 2
            // and 5 saved lives become 3.
            PlayerPrefs.SetInt("SecondLifeNum", PlayerPrefs.GetInt("SecondLifeNum") - (int)Mathf.Pow(2, deathNum - 1));
        }
        // Cleared here so that the next button revive is charged again.
        advertisment = false;

        GetComponent<Canvas>().enabled = false;
        mainUi.GetComponent<Canvas>().targetDisplay = 0;

        musicControl.PlayMusic("game");

        playerResources.SetTimerOn(true);

        StartCoroutine( FindObjectOfType<PlayerBehavior>().Rise());
    }

    /// <summary>
    /// If the placement is not ready, nothing happens and the end screen stays as it is.
    /// </summary>
    public void RiseAd()
    {
        if (Monetization.IsReady(REWARD_VIDEO))
        {
            ShowAdPlacementContent ad = Monetization.GetPlacementContent(REWARD_VIDEO) as ShowAdPlacementContent;

            if (ad != null)
            {
                //Enregistrer la fonction locale comme callback (rappel). 
                ad.Show(AdFinished);
            }
        }
    }

    //Une fois la video terminée, cette fonction sera appelée et nous donne le résultat. 
    void AdFinished(ShowResult result)
    {
        // Only a fully watched video revives the player. A skipped or failed video leaves the end
        // screen unchanged.
        if (result == ShowResult.Finished)
        {
            onceSecondLife = false;

            advertisment = true;

            // Undoes Pause's increment so the death revived by the ad does not raise later costs.
            // For example, if the first death is revived by an ad, deathNum returns to 0 and the
            // next death again costs 1 life.
            deathNum --;

            Rise();
        }

    }

    /// <summary>
    /// Records the button states left by ButtonsTextBehavior and blocks all four buttons. It then
    /// shows the dead text for 3 s, fades the panel in over 1.5 s, waits 1.6 s and freezes time.
    /// WaitForSeconds runs on scaled time, so the sequence relies on timeScale still being nonzero
    /// when Pause starts it.
    /// </summary>
    private IEnumerator Dead()
    {
        bool riseOn = riseBtn.enabled;
        bool riseAdvOn = riseAdvBtn.enabled;

        riseBtn.GetComponent<Button>().enabled = false;
        restartBtn.GetComponent<Button>().enabled = false;
        menuBtn.GetComponent<Button>().enabled = false;
        riseAdvBtn.GetComponent<Button>().enabled = false;

        // Setting the renderer alpha to 0 makes each later CrossFadeAlpha start from invisible.
        noInternetText.GetComponent<Text>().canvasRenderer.SetAlpha(0.0f);
        deadText.canvasRenderer.SetAlpha(0.0f);
        adsText.canvasRenderer.SetAlpha(0.0f);
        zombiesNumStat.canvasRenderer.SetAlpha(0.0f);
        maxStreakStat.canvasRenderer.SetAlpha(0.0f);
        bestScoreEndTxt.canvasRenderer.SetAlpha(0.0f);
        gameTimeStat.canvasRenderer.SetAlpha(0.0f);
        coinsNumStat.canvasRenderer.SetAlpha(0.0f);
        textScore.GetComponent<Text>().canvasRenderer.SetAlpha(0.0f);
        textFinal.canvasRenderer.SetAlpha(0.0f);
        riseImg.GetComponent<Image>().canvasRenderer.SetAlpha(0.0f);
        riseAdvImg.GetComponent<Image>().canvasRenderer.SetAlpha(0.0f);
        riseBtn.GetComponentInChildren<Text>().canvasRenderer.SetAlpha(0.0f);
        restartBtn.GetComponentInChildren<Text>().canvasRenderer.SetAlpha(0.0f);
        menuBtn.GetComponentInChildren<Text>().canvasRenderer.SetAlpha(0.0f);
        riseAdvBtn.GetComponentInChildren<Text>().canvasRenderer.SetAlpha(0.0f);

        deadText.CrossFadeAlpha(1.0f, 1.5f, false);

        yield return new WaitForSeconds(1.5f);

        deadText.CrossFadeAlpha(0.0f, 1.5f, false);

        yield return new WaitForSeconds(1.5f);

        zombiesNumStat.CrossFadeAlpha(1.0f, 1.5f, false);
        maxStreakStat.CrossFadeAlpha(1.0f, 1.5f, false);
        bestScoreEndTxt.CrossFadeAlpha(1.0f, 1.5f, false);
        gameTimeStat.CrossFadeAlpha(1.0f, 1.5f, false);
        coinsNumStat.CrossFadeAlpha(1.0f, 1.5f, false);
        textScore.GetComponent<Text>().CrossFadeAlpha(1.0f, 1.5f, false);
        textFinal.CrossFadeAlpha(1.0f, 1.5f, false);
        riseImg.GetComponent<Image>().CrossFadeAlpha(1.0f, 1.5f, false);
        riseAdvImg.GetComponent<Image>().CrossFadeAlpha(1.0f, 1.5f, false);
        riseBtn.GetComponentInChildren<Text>().CrossFadeAlpha(1.0f, 1.5f, false);
        restartBtn.GetComponentInChildren<Text>().CrossFadeAlpha(1.0f, 1.5f, false);
        menuBtn.GetComponentInChildren<Text>().CrossFadeAlpha(1.0f, 1.5f, false);
        riseAdvBtn.GetComponentInChildren<Text>().CrossFadeAlpha(1.0f, 1.5f, false);
        adsText.GetComponentInChildren<Text>().CrossFadeAlpha(1.0f, 1.5f, false);
        noInternetText.GetComponent<Text>().CrossFadeAlpha(1.0f, 1.5f, false);

        // The extra 0.1 s past the 1.5 s fades lets them finish before time stops.
        yield return new WaitForSeconds(1.6f);
        Time.timeScale = 0;

        // The buttons only take input once the screen is fully shown and time is frozen; Rise and
        // the ad revive only where ButtonsTextBehavior left them enabled.
        riseBtn.GetComponent<Button>().enabled = riseOn;
        restartBtn.GetComponent<Button>().enabled = true;
        menuBtn.GetComponent<Button>().enabled = true;
        riseAdvBtn.GetComponent<Button>().enabled = riseAdvOn;
    }
}
