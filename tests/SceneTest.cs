using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean state (saved preferences, AllManager, time, ads, network) in a
/// fresh scene 1, built by the example as the start builds it.
/// </summary>
public abstract class SceneTest
{
    protected static readonly Color Grey = new Color32(70, 70, 70, 255);
    protected static readonly Color White = new Color32(255, 255, 255, 255);

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Monetization.testModeResult = ShowResult.Finished;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        SetStatic("firstEnter", true);
        SetStatic("gameNum", 0);
        AllManager.SetBonus("None");
        AllManager.SetRestart(false);
        Host.Register(1, Scene1.Build);
        Host.Load(1);
        Play.Step();
    }

    protected static void SetStatic(string field, object value)
    {
        typeof(AllManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
    }

    protected static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static string TextOf(string name)
    {
        return Find<Text>(name).text;
    }

    /// <summary>
    /// Seeds the engine's random numbers so that the next draw in [min, max) gives value.
    /// </summary>
    protected static void NextDraw(int min, int max, int value)
    {
        int seed = 0;
        do
        {
            Random.InitState(++seed);
        } while (Random.Range(min, max) != value);
        Random.InitState(seed);
    }

    /// <summary>
    /// Play, with the spawners switched off so that no zombie comes unless a test brings it.
    /// </summary>
    protected static PlayerResources StartRound()
    {
        Play.Press("WorldPlay");
        foreach (Spawner spawner in Object.FindObjectOfType<GameManager>().spawnersEnemy)
        {
            spawner.enabled = false;
        }
        Play.Step();
        return Object.FindObjectOfType<PlayerResources>();
    }

    protected static EnemyBehavior ZombiePrefab()
    {
        return Object.FindObjectOfType<Spawner>().zombie.GetComponent<EnemyBehavior>();
    }

    protected static GameObject Bring(GameObject prefab, Vector3 position)
    {
        return Object.Instantiate(prefab, position, Quaternion.identity);
    }

    protected static void Hit(PlayerResources resources, int times)
    {
        for (int i = 0; i < times; i++)
        {
            resources.MinusHP();
        }
    }

    /// <summary>
    /// Empties the three full cells and runs frames until the end screen has frozen time.
    /// </summary>
    protected static void Die(PlayerResources resources)
    {
        Hit(resources, 12);
        Play.Until(() => Time.timeScale == 0, 10);
    }

    protected static string Board()
    {
        StringWriter output = new StringWriter();
        TextWriter console = System.Console.Out;
        System.Console.SetOut(output);
        PlayGamesScript.ShowLeaderboard();
        System.Console.SetOut(console);
        return output.ToString();
    }
}
