using UnityEngine;

/// <summary>
/// Spawns its zombie at its own place while the round runs, with a chance of 1 in RANDOM_VALUE
/// each frame. Each kill lowers RANDOM_VALUE through GameManager.ChangeSpawnerValue, so zombies come
/// more often.
/// </summary>
public class Spawner : MonoBehaviour
{
    public GameObject zombie;
    public int RANDOM_VALUE = 500;

    private StartGameScript mainMenu;

    void Start()
    {
        mainMenu = FindObjectOfType<StartGameScript>();
    }

    void Update()
    {
        if (mainMenu.CheckStart() && Random.Range(0, RANDOM_VALUE) == 0)
        {
            Instantiate(zombie, transform.position, transform.rotation);
        }
    }
}
