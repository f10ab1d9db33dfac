/*
 * Drives one zombie. Each frame while the game has started, the zombie is alive and the player
 * lives, it paths toward the player and punches when close, with a cooldown between punches.
 * Bullets lower its hp by a static damage value shared by all zombies. When hp reaches zero,
 * DropBonus runs once: it slows the spawners through GameManager, adds score, may drop a bonus,
 * fades a blood image and destroys the zombie after 14 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;
using UnityEngine.UI;

public class EnemyBehavior : MonoBehaviour {

    public GameObject hpBonus;
    public GameObject ammoBonus;
    public GameObject coinBonus;

    public Image bloodImg;

    GameObject thePlayer;
    GameManager gameManager;
    NavMeshAgent agent;
    Transform target;
    AudioControl audioControl;
    Animator animatorEnemy;
    StartGameScript mainMenu;

    Vector3 bonPos;

    float speed = 3.2f;

    /// <summary>
    /// Static, so SetDamage changes bullet damage for every zombie at once, including ones already
    /// spawned.
    /// </summary>
    static int damage = 10;
    float hp;
    const float MAX_HP = 100; 

    float attackDistance = 1.7f;

    bool checkPlayerTrigger;
    bool timerCheck;

    /// <summary>
    /// Cooldown in seconds between punches. TimerDamage counts it down.
    /// </summary>
    public float DAMAGE_TIME = 3.5f;
    float time;
    int secondsLeft;

    bool checkDeath;

    const int MINUS_SPAWNER = 10;
    /// <summary>
    /// OnTriggerStay sets this and Follow clears it, so the slowdown applies only in frames that
    /// follow a stay callback.
    /// </summary>
    bool bulb;

    void Start()
    {
        bulb = false;

        thePlayer = GameObject.FindGameObjectWithTag("Player");
        gameManager = FindObjectOfType<GameManager>();

        animatorEnemy = GetComponent<Animator>();
        audioControl = FindObjectOfType<AudioControl>();
        mainMenu = FindObjectOfType<StartGameScript>();

        agent = GetComponent<NavMeshAgent>();
        time = DAMAGE_TIME;
        timerCheck = false;
        checkPlayerTrigger = false;
        target = thePlayer.transform;
       
        hp = MAX_HP;

        agent.speed = speed;
        animatorEnemy.speed = 10;
        checkDeath = false;

        bloodImg.CrossFadeAlpha(0, 0, false);
    }
      
    void Update()
    {
        if (mainMenu.CheckStart() && !checkDeath && thePlayer.GetComponent<PlayerBehavior>().Live)
        {
            Follow();

            if (timerCheck)
            {
                TimerDamage();
            }

            // checkPlayerTrigger was set by AttackBehavior in the previous frame, because
            // AttackBehavior runs after this check.
            if (checkPlayerTrigger && !timerCheck)
            {
                animatorEnemy.Play("Armature|Attack");
                audioControl.PlaySound("zombiePunch");
                thePlayer.GetComponent<PlayerResources>().MinusHP();     
                timerCheck = true;
                time = DAMAGE_TIME;
            }

            AttackBehavior();

            // DropBonus sets checkDeath, which stops this whole block, so death is processed only
            // once.
            if (hp <= 0)
            {
                DropBonus();
            }
        }

        // Zombie meets obstacle
        if (agent.isOnOffMeshLink)
        {
            animatorEnemy.Play("Armature|Window");
        }
    }

    void Follow()
    {
        thePlayer = GameObject.FindGameObjectWithTag("Player");
        target = thePlayer.transform;

        agent.SetDestination(target.position);
        transform.LookAt(target);

        if (bulb)
        {
            // Near a Bulb the speed drops from 3.2 to 2.2.
            agent.speed = speed - 1;
        }
        else
        {
            agent.speed = speed;
        }
        bulb = false;
    }

    void DropBonus()
    {
        gameManager.ChangeSpawnerValue(MINUS_SPAWNER);

        thePlayer.GetComponent<PlayerResources>().PlusScore();

        checkDeath = true;
        transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z);

        animatorEnemy.Play("Armature|Death");
        Destroy(gameObject, 14f);

        GetComponent<NavMeshAgent>().enabled = false;
        GetComponent<Rigidbody>().collisionDetectionMode = CollisionDetectionMode.Discrete;
        GetComponent<CapsuleCollider>().enabled = false;

        bonPos = transform.position;
        bonPos.y++;

        // The range is 0 to 499. A roll of 0–24 drops hp (5%), 25–39 drops ammo (3%) and 40–140
        // drops a coin (20.2%). Anything higher drops nothing, and the ranges never overlap, so at
        // most one bonus appears.
        int rand = Random.Range(0, 500);

        if (rand < 25)
        {
            Instantiate(hpBonus, bonPos, new Quaternion(0, 0, 1, 90));
        }
        if (rand > 24 && rand < 40)
        {
            Instantiate(ammoBonus, bonPos, new Quaternion(0, 0, 1, 90));
        }
        if (rand > 39 && rand < 141)
        {
            Instantiate(coinBonus, bonPos, new Quaternion(0, 0, 1, 90));
        }
        StartCoroutine(DeathBlood());
    }

    /// <summary>
    /// The cast truncates, so secondsLeft becomes 0 once time falls below 1. Starting from 3.5, the
    /// cooldown therefore lasts about 2.5 s.
    /// </summary>
    void TimerDamage()
    {
        time -= Time.deltaTime;
        secondsLeft = (int)time % 60;

        if (secondsLeft <= 0)
        {
            timerCheck = false;
        } 
    }

    public static void SetDamage(int d)
    {
        damage = d;
    }

    public void MinusHP()
    {
        animatorEnemy.Play("Armature|Dmg");
        hp -= damage;
    }

    void AttackBehavior()
    {
        float distance = Vector3.Distance(thePlayer.transform.position, transform.position);

        if (distance <= attackDistance)
        {
            checkPlayerTrigger = true;
            if (!checkDeath)
            {
                animatorEnemy.SetBool("Walk", false);
            }
        }
        else
        {
            if (!checkDeath)
            {
                animatorEnemy.SetBool("Walk", true);
            }
            checkPlayerTrigger = false;
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name == ("Bulb"))
        {
            bulb = true;
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag == "Bullet")
        {
            MinusHP();
            Destroy(other.gameObject);
        }
    }

    /// <summary>
    /// The timeline is: light off at once, the blood fades in from 2 s to 4 s, the mesh is hidden
    /// at 7 s, and the blood fades out from 9.5 s to 11.5 s. All of this finishes before the 14 s
    /// Destroy.
    /// </summary>
    public IEnumerator DeathBlood()
    {
        GetComponentInChildren<Light>().enabled = false;
        yield return new WaitForSeconds(2);
        bloodImg.CrossFadeAlpha(1, 2, false);
        yield return new WaitForSeconds(5);
        GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
        yield return new WaitForSeconds(2.5f);
        bloodImg.CrossFadeAlpha(0, 2, false);
    }
}
