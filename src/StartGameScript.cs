using UnityEngine;

/// <summary>
/// Starts the round: the menu's Play button calls StartGame. GameManager.Restart sets the restart
/// flag, and then the round starts as soon as scene 1 does.
/// </summary>
public class StartGameScript : MonoBehaviour
{
    public GameObject menu;
    /// <summary>
    /// The round's objects wait inactive until StartGame, so PlayerResources.Start reads the bonus
    /// picked in the menu.
    /// </summary>
    public GameObject game;

    private bool start;

    void Start()
    {
        if (AllManager.GetRestart())
        {
            StartGame();
        }
    }

    public void StartGame()
    {
        start = true;
        menu.SetActive(false);
        game.SetActive(true);
        FindObjectOfType<MusicControl>().PlayMusic("game");
    }

    public bool CheckStart()
    {
        return start;
    }
}
