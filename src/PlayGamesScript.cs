/*
 * Sets up Google Play Games as the active social platform once, signs the player in, and after a
 * successful sign-in posts the PlayerPrefs "HighScore" value to one leaderboard. The static
 * methods let other scripts report a score or open that leaderboard's screen; a score report does
 * nothing unless the local user is authenticated.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class PlayGamesScript : MonoBehaviour { 

    
    private static string leaderboardId = GPS.leaderboard_zombie_destroyers;    

    private void Start() {
        if (AllManager.IsFirstEntering()) {
            PlayGamesPlatform.DebugLogEnabled = true;
            GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new
           GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder()
       .Build();
            GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);
            GooglePlayGames.PlayGamesPlatform.Activate();
            SignIn();
            AllManager.ChangeFirstEnter();
        }
    }

    void SignIn() {
        Social.localUser.Authenticate((bool success) => {
            if (success) {
                Debug.Log("Succes");
                // Sign-in finishes asynchronously, so the saved high score is posted once it has.
                AddScoreToLeaderboard(PlayerPrefs.GetInt("HighScore"));
            }
            else {
                Debug.Log("Not succes");
            }            
        });
    }

    public static void AddScoreToLeaderboard(int score) {
        if (Social.localUser.authenticated) {
            Social.ReportScore(score, leaderboardId, success => {                            
            });
        }
    }

    /// <summary>
    /// The cast relies on Activate() in Start having made PlayGamesPlatform the active platform; if
    /// Social.Active is another type, the cast throws InvalidCastException.
    /// </summary>
    public static void ShowLeaderboard() {
        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboardId);
    }    
}
