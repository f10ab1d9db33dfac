/*
 * Drives scene 1 through the end of a round and the screens around it: the death screen with its
 * stats and saved best, paid and ad-funded rises, the offline notice, pausing, restart and menu
 * loads with their loading screen, and the first-entry leaderboard post. Each test starts a round
 * with StartRound and then reads results back through named UI objects, PlayerPrefs,
 * Time.timeScale and the leaderboard text that Board captures from the console. Many changes land
 * some time after the triggering call, so paired Play.Run or Play.Until durations bracket the
 * moment each asserted state appears.
 */
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Xunit;

public class EndTests : SceneTest
{
    /// <summary>
    /// With a saved best of 0, the round's score of 10 is a new best, so it is saved and posted.
    /// With a saved best of 10, the equal score is shown plainly, the saved value stays 10 and the
    /// board text contains ": 0" instead.
    /// </summary>
    [Theory]
    [InlineData(0, "New best! 10", 10, ": 10")]
    [InlineData(10, "10", 10, ": 0")]
    public void DeathShowsTheStatsAndANewBestOnlyAboveTheSavedOne(int saved, string shown, int kept, string board)
    {
        PlayerPrefs.SetInt("HighScore", saved);
        PlayerResources resources = StartRound();
        // One kill at multiplier 1 scores 10. The multiplier then rises to 2, which is the "Max
        // streak -> 2" read below.
        resources.PlusScore();
        // Twelve MinusHP calls empty the three full cells and end the round.
        Hit(resources, 12);
        // The end canvas appears between 1.9 s and 2.1 s after death.
        Play.Run(1.9f);
        Assert.False(Find<Canvas>("EndCanvas").enabled);
        Play.Run(0.2f);
        Assert.True(Find<Canvas>("EndCanvas").enabled);
        // The main canvas is moved to display 1 rather than disabled.
        Assert.Equal(1, Find<Canvas>("MainCanvas").targetDisplay);
        Assert.Equal(shown, TextOf("TextFinalScore"));
        Assert.Equal(kept, PlayerPrefs.GetInt("HighScore"));
        Assert.Contains(board, Board());
        Assert.Equal("Zombie killed -> 1", TextOf("TextStatZombie"));
        Assert.Equal("Max streak -> 2", TextOf("TextStatStreak"));
        // "Best:" shows the value saved before this round, not the value just updated.
        Assert.Equal("Best: " + saved, TextOf("BestScoreEnd"));
        // The label reads owned second lives over the cost of a rise. With none owned it is
        // greyed.
        Assert.Equal("Rise(0/1)", TextOf("ButtonRiseLabel"));
        Assert.Equal(Grey, Find<Text>("ButtonRiseLabel").color);
        Assert.False(Find<Button>("ButtonRestart").enabled);

        // Restart only becomes pressable once the end screen has frozen time, which is expected
        // within 5 s.
        Assert.True(Play.Until(() => Time.timeScale == 0, 5));
        Assert.True(Find<Button>("ButtonRestart").enabled);
        Assert.False(Find<AudioSource>("Music").isPlaying);
    }

    [Fact]
    public void RiseTakesTwoToTheDeathsLessOneLivesAndTheRoundGoesOn()
    {
        // Three owned rises cover costs of 1 and then 2. After those, the third death asks for 4
        // with 0 left, so each rise doubles the cost.
        PlayerPrefs.SetInt("SecondLifeNum", 3);
        PlayerResources resources = StartRound();
        Die(resources);
        Assert.Equal("Rise(3/1)", TextOf("ButtonRiseLabel"));
        Assert.Equal(White, Find<Text>("ButtonRiseLabel").color);

        Play.Press("ButtonRise");
        Assert.Equal(2, PlayerPrefs.GetInt("SecondLifeNum"));
        Assert.False(Find<Canvas>("EndCanvas").enabled);
        Assert.Equal(0, Find<Canvas>("MainCanvas").targetDisplay);
        Assert.Equal("game", Find<AudioSource>("Music").clip.name);
        Assert.True(Find<AudioSource>("Music").isPlaying);
        // Time runs at full speed again within 1.1 s of the rise, and the player comes back with 3
        // hp, a loaded magazine and 5 packs.
        Play.Run(1.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(3, (int)resources.hp);
        Assert.True(resources.IsAmmo());
        Assert.Equal(5, resources.GetCurrentPacks());
        Assert.True(resources.GetComponent<PlayerBehavior>().Live);

        Die(resources);
        Assert.Equal("Rise(2/2)", TextOf("ButtonRiseLabel"));
        Play.Press("ButtonRise");
        Assert.Equal(0, PlayerPrefs.GetInt("SecondLifeNum"));
        Play.Run(1.1f);

        Die(resources);
        Assert.Equal("Rise(0/4)", TextOf("ButtonRiseLabel"));
        // With 0 owned against a cost of 4, the press changes nothing and the player stays dead.
        Play.Press("ButtonRise");
        Assert.Equal(0, PlayerPrefs.GetInt("SecondLifeNum"));
        Assert.True(Find<Canvas>("EndCanvas").enabled);
        Assert.False(resources.GetComponent<PlayerBehavior>().Live);
    }

    [Fact]
    public void AFinishedAdRevivesFreeOnceAndTheNextPaidRiseStillCosts()
    {
        // SceneTest sets ad results to Finished, so the first ad press revives without spending
        // the one owned rise.
        PlayerPrefs.SetInt("SecondLifeNum", 1);
        PlayerResources resources = StartRound();
        Die(resources);
        Play.Press("ButtonRiseAdv");
        Assert.False(Find<Canvas>("EndCanvas").enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("SecondLifeNum"));
        Play.Run(1.1f);
        Assert.True(resources.GetComponent<PlayerBehavior>().Live);

        Die(resources);
        // The ad rise left the paid cost at 1. The ad button is greyed because its one use is
        // spent, and a second ad press does nothing.
        Assert.Equal("Rise(1/1)", TextOf("ButtonRiseLabel"));
        Assert.Equal(Grey, Find<Text>("ButtonRiseAdvLabel").color);
        Play.Press("ButtonRiseAdv");
        Assert.True(Find<Canvas>("EndCanvas").enabled);
        Assert.False(resources.GetComponent<PlayerBehavior>().Live);
        Play.Press("ButtonRise");
        Assert.Equal(0, PlayerPrefs.GetInt("SecondLifeNum"));
    }

    [Fact]
    public void WithoutInternetTheNoticeShowsAndTheAdReviveIsOff()
    {
        // With no network, the notice appears and the ad rise neither revives nor unfreezes time.
        Application.internetReachability = NetworkReachability.NotReachable;
        PlayerResources resources = StartRound();
        Die(resources);
        Assert.NotNull(GameObject.Find("NoInternetText"));
        Assert.Equal(Grey, Find<Text>("ButtonRiseAdvLabel").color);

        Play.Press("ButtonRiseAdv");
        Assert.True(Find<Canvas>("EndCanvas").enabled);
        Assert.Equal(0, Time.timeScale);
        Assert.False(resources.GetComponent<PlayerBehavior>().Live);
    }

    [Fact]
    public void PauseTogglesTheCanvasesPostProcessingAndTime()
    {
        StartRound();
        Play.Press("Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find<Canvas>("PauseCanvas").enabled);
        Assert.False(Find<Canvas>("MainCanvas").enabled);
        Assert.True(Camera.main.GetComponent<PostProcessingBehaviour>().enabled);

        Play.Press("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find<Canvas>("PauseCanvas").enabled);
        Assert.True(Find<Canvas>("MainCanvas").enabled);
        Assert.False(Camera.main.GetComponent<PostProcessingBehaviour>().enabled);

        // Pause only reacts at full speed. At a time scale of 0.5 it leaves both time and the
        // pause canvas untouched.
        Time.timeScale = 0.5f;
        Play.Press("Pause");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.False(Find<Canvas>("PauseCanvas").enabled);
    }

    [Theory]
    [InlineData("PauseRestart", 0, true)]
    [InlineData("PauseMenu", 4, false)]
    public void RestartAndMenuCountTheGameClearTheBonusAndLoadScene1(string button, int gamesBefore, bool roundStarts)
    {
        // The case values set the played-game counter to 0 or 4 beforehand. Ad results are
        // switched to Failed here, unlike the Finished default set by the constructor.
        SetStatic("gameNum", gamesBefore);
        Monetization.testModeResult = ShowResult.Failed;
        StartRound();
        StartGameScript before = Object.FindObjectOfType<StartGameScript>();
        AllManager.SetBonus("TwoAmmo");
        Play.Press("Pause");
        Play.Press(button);
        // Both buttons count one game, clear the bonus to "None" and restore time. Only the
        // restart button sets the restart flag.
        Assert.Equal(gamesBefore + 1, AllManager.GetGameNum());
        Assert.Equal("None", AllManager.GetBonus());
        Assert.Equal(roundStarts, AllManager.GetRestart());
        Assert.Equal(1, Time.timeScale);

        // A new StartGameScript instance shows that scene 1 has been reloaded. After a restart,
        // the reloaded scene begins a round at once. After the menu button, it shows the menu.
        Assert.True(Play.Until(() => Object.FindObjectOfType<StartGameScript>() != before, 2));
        Assert.Equal(roundStarts, Object.FindObjectOfType<StartGameScript>().CheckStart());
        Assert.Equal(!roundStarts, GameObject.Find("Menu") != null);
    }

    [Fact]
    public void TheLoadingScreenCyclesItsDotsUntilTheSceneSwitches()
    {
        StartRound();
        StartGameScript before = Object.FindObjectOfType<StartGameScript>();
        Play.Press("PauseRestart");
        Assert.NotNull(GameObject.Find("LoadingScreen"));
        // Each dot state holds for a 0.2 s window and is checked at its midpoint. The old scene
        // survives the four states (0.8 s) and is replaced within the next 0.1 s.
        foreach (string text in new[] { "Loading", "Loading.", "Loading..", "Loading..." })
        {
            Play.Run(0.1f);
            Assert.Equal(text, TextOf("LoadingText"));
            Play.Run(0.1f);
        }
        Assert.Same(before, Object.FindObjectOfType<StartGameScript>());
        Play.Run(0.1f);
        Assert.NotSame(before, Object.FindObjectOfType<StartGameScript>());
    }

    [Fact]
    public void TheFirstEntryAloneSignsInAndPostsTheSavedHighScore()
    {
        PlayerPrefs.SetInt("HighScore", 120);
        SetStatic("firstEnter", true);
        // The first load with firstEnter set signs in and posts the saved 120.
        Host.Load(1);
        Play.Step();
        Assert.True(Social.localUser.authenticated);
        Assert.Contains(": 120", Board());

        PlayerPrefs.SetInt("HighScore", 300);
        // Later loads don't post again, so the raised 300 never reaches the board.
        Host.Load(1);
        Play.Step();
        Assert.Contains(": 120", Board());
    }
}
