/*
 * Handles the pause toggle, restart and menu routing, and forwards UI button presses to the
 * player's components. Restart and GoToMenu count a game in AllManager, store the restart flag and
 * then load scene 1 through LoaderScript. Every fifth game, a video ad is shown before that load
 * when it is ready. ChangeSpawnerValue is called on each zombie death.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Monetization;

public class GameManager : MonoBehaviour 
{
    public LoaderScript loaderScript;
    public Spawner[] spawnersEnemy;

    public int maxRandValue = 450;

    GameObject pauseCanvas;
    GameObject mainCanvas;

    GameObject player;

    const string VIDEO = "video";

    void Start ()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        pauseCanvas = GameObject.Find("PauseCanvas");
        mainCanvas = GameObject.Find("MainCanvas");
    }
   
    public void PauseGame()
    {
        // This acts only when timeScale is exactly 1 or 0. Any other value leaves the game
        // unchanged.
        if (Time.timeScale == 1)
        {
            Camera.main.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().enabled = true;
            Time.timeScale = 0;
            pauseCanvas.GetComponent<Canvas>().enabled = true;
            mainCanvas.GetComponent<Canvas>().enabled = false;
        }
        else if (Time.timeScale == 0)
        {
            Camera.main.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().enabled = false;
            Time.timeScale = 1;
            pauseCanvas.GetComponent<Canvas>().enabled = false;           
            mainCanvas.GetComponent<Canvas>().enabled = true;
        }    
    }

    public void Restart()
    {
        AllManager.PlusGameNum();
        AllManager.SetBonus("None");
        AllManager.SetRestart(true);
        
        BetweenAd();     
    }

    public void GoToMenu()
    {
        AllManager.PlusGameNum();
        AllManager.SetBonus("None");
        AllManager.SetRestart(false);

        BetweenAd();
    }

    public void PlayerFire()
    {
        // Looks the player up by tag on each press instead of using the reference cached in Start.
        player = GameObject.FindGameObjectWithTag("Player");
        player.GetComponent<AbilityFire>().Fire();

    }

    public void PlayerRun()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        player.GetComponent<PlayerBehavior>().SetRun();
    }

    public void PlayerRound()
    {
        player = GameObject.FindGameObjectWithTag("Player");        
        player.GetComponent<PlayerBehavior>().SetRound();       
    }
    
    public void ChangeSpawnerValue(int value)
    {
        foreach (Spawner s in spawnersEnemy) // loop through the array
        {
            // For example, a spawner at 455 drops to 445 after one death and then stays there,
            // because 445 is not above 450.
            if (s.RANDOM_VALUE > maxRandValue)
            {
                s.RANDOM_VALUE -= value;
            }
        }
    }

    private void BetweenAd()
    {
        // GameNum is incremented before this check, so games 5, 10, 15 and so on get the ad.
        if(((AllManager.GetGameNum() % 5 == 0) && Monetization.IsReady(VIDEO)))
        {
            ShowAdPlacementContent ad = Monetization.GetPlacementContent(VIDEO) as ShowAdPlacementContent;

            if (ad != null)
            {
                ad.Show(BetweenAdFinished);
            }
        }
        else
        {
            // The end screen and pause menu leave timeScale at 0, so it is restored before
            // loading. This also lets the loader's waits advance.
            Time.timeScale = 1;
            loaderScript.LoadLevel(1);
        }
    }

    /// <summary>
    /// Finished, skipped and failed results all lead to the same scene load.
    /// </summary>
    void BetweenAdFinished(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Time.timeScale = 1;
            loaderScript.LoadLevel(1);
        }
        else if (result == ShowResult.Skipped)
        {
            Time.timeScale = 1;
            loaderScript.LoadLevel(1);
        }
        else if (result == ShowResult.Failed)
        {
            Time.timeScale = 1;
            loaderScript.LoadLevel(1);
        }

    }
}
