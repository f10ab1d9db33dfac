using System.Collections;
using UnityEngine;

/// <summary>
/// Moves the player by its joystick while the round runs and it lives, picks up the bonuses that
/// zombies drop, and hands a death to the end screen.
/// </summary>
public class PlayerBehavior : MonoBehaviour
{
    public Joystick joystick;
    public float speed = 4;
    public float runSpeed = 7;

    /// <summary>
    /// False from Death to Rise. Zombies stand still while it is false.
    /// </summary>
    public bool Live = true;

    private StartGameScript mainMenu;
    private PlayerResources playerResources;
    private EndGame endGame;
    private Animator animatorPlayer;
    private bool run;

    void Start()
    {
        mainMenu = FindObjectOfType<StartGameScript>();
        playerResources = GetComponent<PlayerResources>();
        endGame = FindObjectOfType<EndGame>();
        animatorPlayer = GetComponent<Animator>();
    }

    void Update()
    {
        if (mainMenu.CheckStart() && Live)
        {
            Vector3 direction = Vector3.right * joystick.Horizontal + Vector3.forward * joystick.Vertical;
            animatorPlayer.SetBool("Walk", direction != Vector3.zero);
            if (direction != Vector3.zero)
            {
                transform.rotation = Quaternion.LookRotation(direction);
                transform.Translate(direction * (run ? runSpeed : speed) * Time.deltaTime, Space.World);
            }
        }
    }

    /// <summary>
    /// The Run button switches between walking and running.
    /// </summary>
    public void SetRun()
    {
        run = !run;
    }

    /// <summary>
    /// The Round button turns the player to face behind.
    /// </summary>
    public void SetRound()
    {
        transform.rotation = Quaternion.LookRotation(-transform.forward);
    }

    /// <summary>
    /// The only way to PlusHP, PlusAmmoPack and PlusCoins: touching a bonus that a zombie dropped.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        switch (other.tag)
        {
            case "HpBonus":
                playerResources.PlusHP();
                break;
            case "AmmoBonus":
                playerResources.PlusAmmoPack();
                break;
            case "CoinBonus":
                playerResources.PlusCoins();
                break;
            default:
                return;
        }
        Destroy(other.gameObject);
    }

    /// <summary>
    /// The end screen comes up once the death animation has played. The score is a new best only
    /// when it beats the saved HighScore.
    /// </summary>
    public IEnumerator Death(int score, int coins, int zombies, int streak, int time)
    {
        Live = false;
        animatorPlayer.Play("Armature|Death");
        yield return new WaitForSeconds(2);
        endGame.Pause(score > PlayerPrefs.GetInt("HighScore"), score, coins, zombies, streak, time);
    }

    /// <summary>
    /// EndGame froze time at the end of its fade, so time runs again first. Each PlusHP fills one
    /// more cell, so four calls fill the extra cell too.
    /// </summary>
    public IEnumerator Rise()
    {
        Time.timeScale = 1;
        for (int i = 0; i < 4; i++)
        {
            playerResources.PlusHP();
        }
        playerResources.SetRisePackAmmo();
        playerResources.SetOnceDeath(true);
        animatorPlayer.Play("Armature|Idle");
        yield return new WaitForSeconds(1);
        Live = true;
    }
}
