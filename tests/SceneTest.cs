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
}
