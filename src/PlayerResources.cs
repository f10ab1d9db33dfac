/*
 * Tracks one run's player state and mirrors it onto scene UI objects found by name in Start:
 * health as up to four icons holding 0 to 4 points each, rounds in the clip plus spare packs,
 * score with a kill-streak multiplier, coins and elapsed time. Start reads the single bonus string
 * from AllManager, sets the starting values from it and spends one use of that bonus. Other
 * scripts call the public methods as the player is hit, shoots and kills; Update runs the reload,
 * game and multiplier timers each frame. When hp reaches 0, CheckDeath passes the run totals to
 * PlayerBehavior.Death once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class PlayerResources : MonoBehaviour {

    public Sprite bestScore;

    /// <summary>
    /// Sprites for an icon holding 0 to 4 points; CheckHp uses these same five for every icon, HP_1
    /// through HP_4.
    /// </summary>
    public Sprite hp1_0;
    public Sprite hp1_1;
    public Sprite hp1_2;
    public Sprite hp1_3;
    public Sprite hp1_4;

    /// <summary>
    /// Start replaces any Inspector value with the Image on the scene object named "Bonuses".
    /// </summary>
    public Image bonusSelectedImg;

    /// <summary>
    /// SetBonus shows one of these in bonusSelectedImg when Start finds the matching bonus.
    /// </summary>
    public Sprite bonusCoinsImg;
    public Sprite bonusDamageImg;
    public Sprite bonusAmmoPacksImg;
    public Sprite bonusAmmoPlusTwoImg;
    public Sprite bonusPlusHpImg;

    private Text bestScoreTxt;

    /// <summary>
    /// All of these are looked up with GameObject.Find in Start, which finds only active objects,
    /// so each must be active when the scene starts; Start hides some of them only after looking
    /// them up.
    /// </summary>
    private GameObject scoreText;
    private GameObject coinsText;
    private GameObject multiplierText;
    private GameObject ammoPackText;
    private GameObject ammoPackObj;
    private GameObject hp1;
    private GameObject hp2;
    private GameObject hp3;
    private GameObject hp4;
    private GameObject ammo1;
    private GameObject ammo2;
    private GameObject ammo3;
    private GameObject ammo4;
    private GameObject ammo5;
    private GameObject ammo6;
    private GameObject ammo7;
    
    /// <summary>
    /// Slot backgrounds for rounds six and seven, hidden together with those rounds unless the
    /// TwoAmmo bonus is on.
    /// </summary>
    private GameObject ammo6Parrent;
    private GameObject ammo7Parrent;

    private AudioControl audioControl;
    private MusicControl musicControl;

    private Animator animatorPlayer;

    /// <summary>
    /// Points left in each icon, 0 to 4. Damage drains the highest-numbered icon that still has
    /// points, so HP_4 (only with extraHp) empties first and HP_1 last.
    /// </summary>
    private short hp1Current;
    private short hp2Current;
    private short hp3Current;
    private short hp4Current;
    /// <summary>
    /// Number of icons not yet emptied; it drops by one when an icon reaches 0, and CheckDeath ends
    /// the run at 0 or below.
    /// </summary>
    public short hp;
    private int multiplier = 1;
    private int currentScore;
    private int currentZombie;
    private int ammo;
    private short currentStamina;
    private int packAmmo;
    /// <summary>
    /// Start overwrites COUNTDOWN_TIME on every run, 4.2 with TwoAmmo and 3 otherwise, so only
    /// COUNTDOWN_TIME_HP keeps its Inspector value.
    /// </summary>
    public float COUNTDOWN_TIME_HP = 8;
    public float COUNTDOWN_TIME = 3;
    private bool timerCheckAmmo;
    private float timeAmmo;
    private float secondsLeftAmmo;
    private float timeMultiplier;
    private int secondsLeftMultiplier;
    private bool timerCheckMultiplier;
    private int currentCoins;
    private short START_AMMO ;
    private const int oneZombiePoints = 10;
    private int maxStreak;
    private int currentGameTime;
    private float currentGameTimeF;
    private bool timerCheckGame;
    /// <summary>
    /// Starts true so the first death is handled; CheckDeath clears it and only SetOnceDeath(true)
    /// allows another.
    /// </summary>
    private bool onceDeath = true;
    private int coinsAd;
    private int START_PACK_AMMO;    
    private bool extraHp;
    private bool extraAmmo;

    private void Start() {
        currentGameTimeF = 0;
        currentGameTime = 0;        
        maxStreak = 0;
        bonusSelectedImg = GameObject.Find("Bonuses").GetComponent<Image>();
        // AllManager.GetBonus returns one string, so at most one of these bonus branches applies;
        // each else sets that value's default.
        if (AllManager.GetBonus() == "DoubleCoins") {
            SetBonus(bonusCoinsImg, "DoubleCoinsNum");
            coinsAd = 10;
        }
        else {
            coinsAd = 5;
        }
        if (AllManager.GetBonus() == "PlusTwoPacksAmmo") {
            SetBonus(bonusAmmoPacksImg, "PlusTwoPacksAmmoNum");
            START_PACK_AMMO = 5;
        }
        else {
            START_PACK_AMMO = 3;
        }
        if (AllManager.GetBonus() == "TwoAmmo") {
            SetBonus(bonusAmmoPlusTwoImg, "TwoAmmoNum");
            extraAmmo = true;
            START_AMMO = 7;
            // Reload time grows with the clip so that TimerAmmo can still show one round per 0.5
            // s: 7 rounds over 4.2 s instead of 5 over 3 s.
            COUNTDOWN_TIME = 4.2f;
        }
        else {
            extraAmmo = false;
            START_AMMO = 5;
            COUNTDOWN_TIME = 3;
        }
        if (AllManager.GetBonus() == "DoubleDamage") {
            SetBonus(bonusDamageImg, "DoubleDamageNum");
            // Damage is set on EnemyBehavior on every run, so a DoubleDamage value from an earlier
            // run does not carry over.
            EnemyBehavior.SetDamage(10);
        }
        else {
            EnemyBehavior.SetDamage(5);
        }        
        animatorPlayer = GetComponent<Animator>();
        scoreText = GameObject.Find("ScoreText");
        bestScoreTxt = GameObject.Find("BestScoreMain").GetComponent <Text>();
        multiplierText = GameObject.Find("MultiplierText");
        coinsText = GameObject.Find("CoinsText");
        ammoPackText = GameObject.Find("AmmoPackText");
        ammoPackObj = GameObject.Find("AmmoPack");
        audioControl = FindObjectOfType<AudioControl>();
        musicControl = FindObjectOfType<MusicControl>();
        ammo1 = GameObject.Find("Ammo_1");
        ammo2 = GameObject.Find("Ammo_2");
        ammo3 = GameObject.Find("Ammo_3");
        ammo4 = GameObject.Find("Ammo_4");
        ammo5 = GameObject.Find("Ammo_5");
        ammo6 = GameObject.Find("Ammo_6");
        ammo7 = GameObject.Find("Ammo_7");
        ammo6Parrent = GameObject.Find("AmmoEmpty_6");
        ammo7Parrent = GameObject.Find("AmmoEmpty_7");
        hp1 = GameObject.Find("HP_1");
        hp2 = GameObject.Find("HP_2");
        hp3 = GameObject.Find("HP_3");
        hp4 = GameObject.Find("HP_4");
        // Rounds six and seven are hidden only after Find has located them, because Find could not
        // find them once inactive.
        if (!extraAmmo) {
            ammo6Parrent.SetActive(false);
            ammo6.SetActive(false);
            ammo7Parrent.SetActive(false);
            ammo7.SetActive(false);
        }
        secondsLeftAmmo = 0;
        timeAmmo = COUNTDOWN_TIME;
        timerCheckAmmo = false;
        if (AllManager.GetBonus() == "PlusHp") {
            SetBonus(bonusPlusHpImg, "PlusHpNum");
            extraHp = true;
        }
        else {
            extraHp = false;
            // Without extraHp, hp4Current stays 0 and the extraHp checks in MinusHP, PlusHP and
            // CheckHp keep this hidden icon out of play.
            hp4.SetActive(false);
        }
        ammo = START_AMMO;
        packAmmo = START_PACK_AMMO;
        hp1Current = 4;
        hp2Current = 4;
        hp3Current = 4;
        if (extraHp) {
            hp = 4;
            hp4Current = 4;
        } else
        { 
            hp = 3;
        }
        currentScore = 0;
        currentCoins = 0;
        currentZombie = 0;
        // currentCoins is 0 here, so the label shows the saved total; PlusCoins keeps that total
        // up to date during the run.
        coinsText.GetComponent<Text>().text = (currentCoins + PlayerPrefs.GetInt("Coins")).ToString();
        timerCheckGame = true;
        bestScoreTxt.text = "Best: " + PlayerPrefs.GetInt("HighScore");
        ammoPackText.GetComponent<Text>().text = packAmmo.ToString();
    }

    /// <summary>
    /// The ammo timer runs before the !timerCheckAmmo test, so on the frame a reload ends CheckAmmo
    /// already redraws the full clip.
    /// </summary>
    private void Update() {
        if (timerCheckAmmo) {
            TimerAmmo();
        }
        if (timerCheckGame) {
            GameTimer();
        }
        if (timerCheckMultiplier)
        {
            MultiplierTimer();
        }
        if (!timerCheckAmmo) {
            CheckAmmo();
        }
    }

    /// <summary>
    /// Each hit takes one point from the highest-numbered icon that has any, then lowers hp when
    /// that hit emptied an icon. Under the "DevelopersBon" bonus no point is lost and nothing is
    /// redrawn; after hp reaches 0 further hits change nothing, and onceDeath keeps CheckDeath from
    /// starting Death again.
    /// </summary>
    public void MinusHP() {
        if (AllManager.GetBonus() != "DevelopersBon" && hp > 0)
        {
            animatorPlayer.Play("Armature|Dmg");
            if (hp4Current > 0 && extraHp)
            {
                StartCoroutine(hp4.GetComponent<AnimEffects>().ShakeNow(0.15f, 7, 0, false));
                hp4Current--;
            }
            else if (hp3Current > 0)
            {
                StartCoroutine(hp3.GetComponent<AnimEffects>().ShakeNow(0.15f, 7, 0, false));
                hp3Current--;
            }
            else if (hp2Current > 0)
            {
                StartCoroutine(hp2.GetComponent<AnimEffects>().ShakeNow(0.15f, 7, 0, false));
                hp2Current--;
            }
            else if (hp1Current > 0)
            {
                StartCoroutine(hp1.GetComponent<AnimEffects>().ShakeNow(0.15f, 7, 0, false));
                hp1Current--;
            }

            // An icon just emptied is recognized by the icons below it still being full. Example
            // without extraHp: icons 4/4/4 and hp 3; four hits bring HP_3 to 0 while HP_2 and HP_1
            // are 4, so hp becomes 2; hits on HP_2 then fail these tests until HP_2 reaches 0.
            if (hp4Current <= 0 && hp2Current >= 4 && hp1Current >= 4 && hp3Current >= 4 && extraHp)
            {
                hp--;
            }
            if (hp3Current <= 0 && hp2Current >= 4 && hp1Current >= 4)
            {
                hp--;
            }
            else if (hp2Current <= 0 && hp1Current >= 4)
            {
                hp--;
            }
            else if (hp1Current <= 0)
            {
                hp--;
            }
        }

        if (AllManager.GetBonus() != "DevelopersBon") {
            CheckHp();
            CheckDeath();
        }        
    }

    /// <summary>
    /// If no reload is running and the clip is already empty, the new pack starts a reload at once.
    /// </summary>
    public void PlusAmmoPack() {
        packAmmo++;
        if (!timerCheckAmmo)
        {
            ChangePackAmmo();
        }
        ammoPackText.GetComponent<Text>().text = packAmmo.ToString();
    }

    /// <summary>
    /// Adds up to 4 points. The partly drained icon's points move up one icon and the icon they
    /// came from is refilled to 4. Example: HP_3 at 0 and HP_2 at 2 with hp 2 gives HP_3 2, HP_2 4
    /// and hp 3. When the top icon still has points it is just refilled, so health never exceeds
    /// full. The last branch applies only when every icon is empty.
    /// </summary>
    public void PlusHP() {
        if (hp4Current > 0 && extraHp)
        {
            hp = 4;
            hp4Current = 4;
        }
        else if (hp3Current > 0)
        {
            hp = 3;            
            if (extraHp)
            {
                hp = 4;
                hp4Current = hp3Current;
            }
            hp3Current = 4;
        }
        else if (hp2Current > 0)
        {
            hp = 3;
            hp3Current = hp2Current;
            hp2Current = 4;
        }
        else if (hp1Current > 0)
        {
            hp = 2;
            hp2Current = hp1Current;
            hp1Current = 4;
        }
        else if (hp1Current == 0)
        {
            hp = 1;
            hp1Current = 4;
        }
        
        if (AllManager.GetBonus() != "DevelopersBon")
        {
            CheckHp();
        }
    }

    /// <summary>
    /// Adds num to the clip, so callers pass a negative count to spend rounds; an empty clip then
    /// starts a reload through ChangePackAmmo.
    /// </summary>
    public void MinusAmmmo(int num) {
        ammo += num;        
        ChangePackAmmo();
    }

    /// <summary>
    /// With no packs left the clip stays empty and no reload starts. Each call with an empty clip
    /// and a pack resets the countdown and starts another ShotSound coroutine; the pack is spent
    /// only when TimerAmmo finishes.
    /// </summary>
    private void ChangePackAmmo() {
        if (ammo <= 0 && packAmmo > 0) {
            timeAmmo = COUNTDOWN_TIME;
            animatorPlayer.SetBool("reload", true);
            timerCheckAmmo = true;
            StartCoroutine(ShotSound());
        }
    }

    /// <summary>
    /// Refills the clip at once without a reload and adds two packs. CheckHp only redraws the
    /// icons; no hp value changes here.
    /// </summary>
    public void SetRisePackAmmo() {
        ammo = START_AMMO;
        packAmmo += 2;
        ammoPackText.GetComponent<Text>().text = packAmmo.ToString();
        CheckHp();
    }

    public bool IsAmmo() {
        return ammo > 0;
    }

    /// <summary>
    /// A kill scores 10 times the multiplier in force before the kill, then raises the multiplier
    /// one step, at most 4, and restarts its 5-second window. Example: kills inside one window
    /// score 10, 20, 30, 40, 40 and so on.
    /// </summary>
    public void PlusScore() {
        currentZombie++;
        currentScore += oneZombiePoints * multiplier;
        timerCheckMultiplier = true;
        timeMultiplier = 5.0f;
        if (timerCheckMultiplier)
        {
            switch (multiplier) {
                case 1:
                    multiplier = 2;
                    break;
                case 2:
                    multiplier = 3;
                    break;
                case 3:
                    multiplier = 4;
                    break;
                default: break;
            }
        }
        scoreText.GetComponent<Text>().text = currentScore.ToString();        
        multiplierText.GetComponent<Text>().text = multiplier.ToString();
    }

    public int GetZombies() {
        return currentZombie;
    }

    public int GetMaxStreak() {
        return maxStreak;
    }

    /// <summary>
    /// GetInt returns 0 for a missing key, so spending a bonus with no saved count stores -1.
    /// </summary>
    public void SetBonus(Sprite bonusImg, string key) {
        bonusSelectedImg.color = new Color32(255, 255, 255, 255);
        bonusSelectedImg.overrideSprite = bonusImg;
        bonusSelectedImg.SetNativeSize();
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) - 1);
    }

    /// <summary>
    /// Coins are saved to PlayerPrefs on each pickup, so they stay even if the run ends without a
    /// Death call; currentCoins keeps only this run's share for Death.
    /// </summary>
    public void PlusCoins() {
        currentCoins += coinsAd;
        PlayerPrefs.SetInt("Coins", coinsAd + PlayerPrefs.GetInt("Coins"));
        coinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();
    }

    /// <summary>
    /// Counts the reload down and fills the clip display one round per 0.5 s. Example without
    /// extraAmmo: 2.7 s left shows no rounds, 1.2 s shows three, and under 0.5 s all five. With
    /// extraAmmo, from 4.2 down to 4 s no branch matches and the display stays as CheckAmmo last
    /// drew it.
    /// </summary>
    private void TimerAmmo() {
        timeAmmo -= Time.deltaTime;
        secondsLeftAmmo = timeAmmo;
        if (!extraAmmo) {
            if (secondsLeftAmmo < 0.5f) {
                ammo1.SetActive(true);
                ammo2.SetActive(true);
                ammo3.SetActive(true);
                ammo4.SetActive(true);
                ammo5.SetActive(true);
            }
            else if (secondsLeftAmmo < 1f) {
                ammo1.SetActive(true);
                ammo2.SetActive(true);
                ammo3.SetActive(true);
                ammo4.SetActive(true);
                ammo5.SetActive(false);
            }
            else if (secondsLeftAmmo < 1.5f) {
                ammo1.SetActive(true);
                ammo2.SetActive(true);
                ammo3.SetActive(true);
                ammo4.SetActive(false);
                ammo5.SetActive(false);
            }

            else if (secondsLeftAmmo < 2f) {
                ammo1.SetActive(true);
                ammo2.SetActive(true);
                ammo3.SetActive(false);
                ammo4.SetActive(false);
                ammo5.SetActive(false);
            }
            else if (secondsLeftAmmo < 2.5f) {
                ammo1.SetActive(true);
                ammo2.SetActive(false);
                ammo3.SetActive(false);
                ammo4.SetActive(false);
                ammo5.SetActive(false);
            }
            else if (secondsLeftAmmo < 3f) {
                ammo1.SetActive(false);
                ammo2.SetActive(false);
                ammo3.SetActive(false);
                ammo4.SetActive(false);
                ammo5.SetActive(false);
            }
        } else if (extraAmmo){
            if (secondsLeftAmmo < 0.5f) {
                ammo1.SetActive(true);
                ammo2.SetActive(true);
                ammo3.SetActive(true);
                ammo4.SetActive(true);
                ammo5.SetActive(true);
                ammo6.SetActive(true);
                ammo7.SetActive(true);
            }
            else if (secondsLeftAmmo < 1f) {
                ammo1.SetActive(true);
                ammo2.SetActive(true);
                ammo3.SetActive(true);
                ammo4.SetActive(true);
                ammo5.SetActive(true);
                ammo6.SetActive(true);
                ammo7.SetActive(false);
            }
            else if (secondsLeftAmmo < 1.5f) {
                ammo1.SetActive(true);
                ammo2.SetActive(true);
                ammo3.SetActive(true);
                ammo4.SetActive(true);
                ammo5.SetActive(true);
                ammo6.SetActive(false);
                ammo7.SetActive(false);
            }

            else if (secondsLeftAmmo < 2f) {
                ammo1.SetActive(true);
                ammo2.SetActive(true);
                ammo3.SetActive(true);
                ammo4.SetActive(true);
                ammo5.SetActive(false);
                ammo6.SetActive(false);
                ammo7.SetActive(false);
            }
            else if (secondsLeftAmmo < 2.5f) {
                ammo1.SetActive(true);
                ammo2.SetActive(true);
                ammo3.SetActive(true);
                ammo4.SetActive(false);
                ammo5.SetActive(false);
                ammo6.SetActive(false);
                ammo7.SetActive(false);
            }
            else if (secondsLeftAmmo < 3f) {
                ammo1.SetActive(true);
                ammo2.SetActive(true);
                ammo3.SetActive(false);
                ammo4.SetActive(false);
                ammo5.SetActive(false);
                ammo6.SetActive(false);
                ammo7.SetActive(false);
            }            
            
            else if (secondsLeftAmmo < 3.5f) {
                ammo1.SetActive(true);
                ammo2.SetActive(false);
                ammo3.SetActive(false);
                ammo4.SetActive(false);
                ammo5.SetActive(false);
                ammo6.SetActive(false);
                ammo7.SetActive(false);
            }
            else if (secondsLeftAmmo < 4f) {
                ammo1.SetActive(false);
                ammo2.SetActive(false);
                ammo3.SetActive(false);
                ammo4.SetActive(false);
                ammo5.SetActive(false);
                ammo6.SetActive(false);
                ammo7.SetActive(false);
            }
        }
        // Ending the reload refills the clip and uses one pack. Clearing timerCheckAmmo also ends
        // the ShotSound loop and lets Update go back to CheckAmmo.
        if (secondsLeftAmmo <= 0) {
            StartCoroutine(ammoPackObj.GetComponent<AnimEffects>().ScaleNow(1, 0.5f, 0, false));
            timerCheckAmmo = false;
            ammo = START_AMMO;
            packAmmo--;
            animatorPlayer.SetBool("reload", false);
            ammoPackText.GetComponent<Text>().text = packAmmo.ToString();
        }
    }

    /// <summary>
    /// Plays the reload sound at once and then every 0.6 s for as long as a reload runs.
    /// </summary>
    private IEnumerator ShotSound() {
        while (timerCheckAmmo) {
            audioControl.PlaySound("shotgunReload");
            yield return new WaitForSeconds(0.6f);
        }
    }

    /// <summary>
    /// An open streak is counted in maxStreak here because MultiplierTimer stops when the game
    /// timer does not, and its update might not come before Death runs.
    /// </summary>
    private void CheckDeath() {
        if (hp <= 0 && onceDeath) {
            timerCheckGame = false;
            musicControl.StopMusic();
            // A streak whose window is still open counts too.
            if (timerCheckMultiplier && multiplier > maxStreak) {
                maxStreak = multiplier;
            }
            // currentGameTime is whole seconds, so a run shorter than 1 s passes 0.
            StartCoroutine(gameObject.GetComponent<PlayerBehavior>().Death(currentScore, currentCoins, currentZombie, maxStreak, currentGameTime));
            onceDeath = false;
        }
    }

    public void SetOnceDeath(bool onceDeath) {
        this.onceDeath = onceDeath;
    }

    public void SetTimerOn(bool timerCheckGame) {
        this.timerCheckGame = timerCheckGame;
    }

    /// <summary>
    /// Shows one object per round left. A value outside 0 to 7, such as a negative clip after a
    /// large MinusAmmmo, matches no case and leaves the display unchanged. Rounds six and seven are
    /// set only with extraAmmo, since otherwise Start hid them.
    /// </summary>
    private void CheckAmmo() {
        switch (ammo) {
            case 0:
                ammo1.SetActive(false);
                ammo2.SetActive(false);
                ammo3.SetActive(false);
                ammo4.SetActive(false);
                ammo5.SetActive(false);
                if(extraAmmo)
                    ammo6.SetActive(false);
                if(extraAmmo)
                    ammo7.SetActive(false);
                break;
            case 1:
                ammo1.SetActive(true);
                ammo2.SetActive(false);
                ammo3.SetActive(false);
                ammo4.SetActive(false);
                ammo5.SetActive(false);
                if(extraAmmo)
                    ammo6.SetActive(false);
                if(extraAmmo)
                    ammo7.SetActive(false);
                break;
            case 2:
                ammo1.SetActive(true);
                ammo2.SetActive(true);
                ammo3.SetActive(false);
                ammo4.SetActive(false);
                ammo5.SetActive(false);
                if(extraAmmo)
                    ammo6.SetActive(false);
                if(extraAmmo)
                    ammo7.SetActive(false);
                break;
            case 3:
                ammo1.SetActive(true);
                ammo2.SetActive(true);
                ammo3.SetActive(true);
                ammo4.SetActive(false);
                ammo5.SetActive(false);
                if(extraAmmo)
                    ammo6.SetActive(false);
                if(extraAmmo)
                    ammo7.SetActive(false);
                break;
            case 4:
                ammo1.SetActive(true);
                ammo2.SetActive(true);
                ammo3.SetActive(true);
                ammo4.SetActive(true);
                ammo5.SetActive(false);
                if(extraAmmo)
                    ammo6.SetActive(false);
                if(extraAmmo)
                    ammo7.SetActive(false);
                break;
            case 5:
                ammo1.SetActive(true);
                ammo2.SetActive(true);
                ammo3.SetActive(true);
                ammo4.SetActive(true);
                ammo5.SetActive(true);
                if(extraAmmo)
                    ammo6.SetActive(false);
                if(extraAmmo)
                    ammo7.SetActive(false);
                break;
            case 6:
                ammo1.SetActive(true);
                ammo2.SetActive(true);
                ammo3.SetActive(true);
                ammo4.SetActive(true);
                ammo5.SetActive(true);
                if(extraAmmo)
                    ammo6.SetActive(true);
                if(extraAmmo)
                    ammo7.SetActive(false);
                break;
            case 7:
                ammo1.SetActive(true);
                ammo2.SetActive(true);
                ammo3.SetActive(true);
                ammo4.SetActive(true);
                ammo5.SetActive(true);
                if(extraAmmo)
                    ammo6.SetActive(true);
                if(extraAmmo)
                    ammo7.SetActive(true);
                break;
            default: break;
        }
    }

    /// <summary>
    /// Sets each icon's sprite from its points, 0 to 4; any other value keeps the current sprite.
    /// HP_4 is drawn only with extraHp.
    /// </summary>
    private void CheckHp() {
        switch (hp1Current) {
            case 0:
                hp1.GetComponent<Image>().overrideSprite = hp1_0;
                break;
            case 1:
                hp1.GetComponent<Image>().overrideSprite = hp1_1;
                break;
            case 2:
                hp1.GetComponent<Image>().overrideSprite = hp1_2;
                break;
            case 3:
                hp1.GetComponent<Image>().overrideSprite = hp1_3;
                break;
            case 4:
                hp1.GetComponent<Image>().overrideSprite = hp1_4;
                break;
            default: break;
        }

        switch (hp2Current)
        {
            case 0:
                hp2.GetComponent<Image>().overrideSprite = hp1_0;
                break;
            case 1:
                hp2.GetComponent<Image>().overrideSprite = hp1_1;
                break;
            case 2:
                hp2.GetComponent<Image>().overrideSprite = hp1_2;
                break;
            case 3:
                hp2.GetComponent<Image>().overrideSprite = hp1_3;
                break;
            case 4:
                hp2.GetComponent<Image>().overrideSprite = hp1_4;
                break;
            default: break;
        }

        switch (hp3Current)
        {
            case 0:
                hp3.GetComponent<Image>().overrideSprite = hp1_0;
                break;
            case 1:
                hp3.GetComponent<Image>().overrideSprite = hp1_1;
                break;
            case 2:
                hp3.GetComponent<Image>().overrideSprite = hp1_2;
                break;
            case 3:
                hp3.GetComponent<Image>().overrideSprite = hp1_3;
                break;
            case 4:
                hp3.GetComponent<Image>().overrideSprite = hp1_4;
                break;
            default: break;
        }

        if (extraHp)
        {
            switch (hp4Current)
            {
                case 0:
                    hp4.GetComponent<Image>().overrideSprite = hp1_0;
                    break;
                case 1:
                    hp4.GetComponent<Image>().overrideSprite = hp1_1;
                    break;
                case 2:
                    hp4.GetComponent<Image>().overrideSprite = hp1_2;
                    break;
                case 3:
                    hp4.GetComponent<Image>().overrideSprite = hp1_3;
                    break;
                case 4:
                    hp4.GetComponent<Image>().overrideSprite = hp1_4;
                    break;
                default: break;
            }
        }
    }

    /// <summary>
    /// The float keeps the fractions that build up over frames; the int is the whole seconds passed
    /// to Death.
    /// </summary>
    private void GameTimer() {
        currentGameTimeF += Time.deltaTime;
        currentGameTime = (int)currentGameTimeF;
    }

    /// <summary>
    /// The cast truncates, so the streak ends once less than 1 s of the 5 s window is left, about 4
    /// s after the last kill: 0.99 s left gives 0. Before resetting to 1, the multiplier reached is
    /// kept in maxStreak if it is a new highest.
    /// </summary>
    private void MultiplierTimer() {
        timeMultiplier -= Time.deltaTime;
        secondsLeftMultiplier = (int)timeMultiplier % 60;
        if (secondsLeftMultiplier <= 0) {
            if (multiplier > maxStreak) {
                maxStreak = multiplier;
            }
            multiplier = 1;
            timerCheckMultiplier = false;
            multiplierText.GetComponent<Text>().text = multiplier.ToString();
        }
    }

    public int GetCurrentPacks() {
        return packAmmo;
    }
}
