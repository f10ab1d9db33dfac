/*
 * Plays one scripted session of scene 1 through Play's simulated frames and taps, and prints what
 * the scripts left behind after each stage. The stages run in a fixed order, each starting from
 * the state the previous one left: sign-in, wheel spin, shop, round start, steering, firing,
 * death, rise, pause and restart. Objects are looked up by the names and tags that Scene1 gives
 * them.
 */
using Object = UnityEngine.Object;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: registers scene 1 as build index 1, loads it and plays one short session, printing
/// at each step what the scripts computed.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Register(1, Scene1.Build);
        Host.Load(1);
        Play.Step();
        Console.WriteLine("Sign-in: signed in " + Social.localUser.authenticated + ", saved high score posted:");
        PlayGamesScript.ShowLeaderboard();

        // Play.Spin taps Spin and steps until the wheel's rotation is unchanged across a frame,
        // for at most 1000 frames, and the slot triggers are sent during those frames.
        Play.Spin();
        Console.WriteLine("Wheel: coins " + PlayerPrefs.GetInt("Coins") + ", FirstSpin " + PlayerPrefs.GetInt("FirstSpin"));

        SliderScript shop = GameObject.Find("Shop").GetComponent<SliderScript>();
        Play.Press("ShopNext");
        Play.Step();
        // Read after ShopNext has moved the slider, the name also serves as the PlayerPrefs key,
        // so buy and equip print the saved value of that same item.
        string skin = shop.GetName();
        Console.WriteLine("Shop: " + skin + " costs " + Text("ShopCost"));
        Play.Press("ShopBuy");
        Play.Step();
        Console.WriteLine("Buy: " + skin + " saved as " + PlayerPrefs.GetInt(skin) + ", coins left " + PlayerPrefs.GetInt("Coins"));
        Play.Press("ShopEquip");
        Play.Step();
        Console.WriteLine("Equip: " + skin + " saved as " + PlayerPrefs.GetInt(skin) + ", SkinDef saved as " + PlayerPrefs.GetInt("SkinDef"));

        Play.Press("WorldPlay");
        Play.Step();
        Console.WriteLine("Play: round running " + Object.FindObjectOfType<StartGameScript>().CheckStart());

        Transform player = GameObject.FindGameObjectWithTag("Player").transform;
        PlayerResources resources = player.GetComponent<PlayerResources>();
        // The inactive prefab is never found by tag, so this waits for a spawner's copy, up to
        // Until's default of 120 seconds of frames.
        Play.Until(() => GameObject.FindGameObjectWithTag("Enemy") != null);
        Transform zombie = GameObject.FindGameObjectWithTag("Enemy").transform;
        Console.WriteLine("A zombie spawned at " + Show(zombie.position));

        // A drag of half the joystick's radius toward the zombie turns the player to face it.
        Joystick joystick = Object.FindObjectOfType<Joystick>();
        // Only x and z are used, because PlayerBehavior turns Horizontal into world x and Vertical
        // into world z, so the screen drag mirrors the direction on the ground.
        Vector3 toward = (zombie.position - player.position).normalized;
        Vector3 from = player.position;
        joystick.OnPointerDown(Play.Pointer(joystick.background.position.x + toward.x * 50, joystick.background.position.y + toward.z * 50));
        Play.Run(0.5f);
        Console.WriteLine("Joystick: input " + joystick.Horizontal.ToString("0.##") + ", " + joystick.Vertical.ToString("0.##") + "; player moved from " + Show(from) + " to " + Show(player.position));
        joystick.OnPointerUp(Play.Pointer(0, 0));

        // One Fire tap per frame until the first kill, the player's death or 1000 frames; shots
        // counts the frames spent.
        int shots = 0;
        while (resources.GetZombies() == 0 && player.GetComponent<PlayerBehavior>().Live && shots < 1000)
        {
            Play.Press("Fire");
            Play.Step();
            shots++;
        }
        Console.WriteLine("Fire: zombies killed " + resources.GetZombies() + " in " + shots + " frames of firing; score " + Text("ScoreText") + ", multiplier " + Text("MultiplierText") + ", ammo packs " + Text("AmmoPackText") + ", coins " + Text("CoinsText"));

        Canvas endCanvas = GameObject.Find("EndCanvas").GetComponent<Canvas>();
        // The end screen comes only after the two-second wait in Death and EndGame's fade, and
        // time must also be frozen, so the cap is 600 seconds of frames.
        Play.Until(() => endCanvas.enabled && Time.timeScale == 0, 600);
        Console.WriteLine("Zombies hit until the player died: hp " + resources.hp + ", time scale " + Time.timeScale);
        Console.WriteLine("End screen: " + Text("TextFinalScore") + " | " + Text("TextStatZombie") + " | " + Text("TextStatStreak") + " | " + Text("TextStatTime") + " | " + Text("TextStatCoins") + " | " + Text("BestScoreEnd") + " | " + Text("ButtonRiseLabel"));

        Play.Press("ButtonRiseAdv");
        // 1.5 seconds of frames outlasts the one-second wait in PlayerBehavior.Rise before Live
        // turns true again.
        Play.Run(1.5f);
        Console.WriteLine("Rise (rewarded ad): alive " + player.GetComponent<PlayerBehavior>().Live + ", hp " + resources.hp + ", ammo packs " + resources.GetCurrentPacks() + ", time scale " + Time.timeScale + ", end screen shown " + endCanvas.enabled);

        // Kept so the wait below can tell when a rebuilt scene has put a different StartGameScript
        // in place.
        StartGameScript before = Object.FindObjectOfType<StartGameScript>();
        Play.Press("Pause");
        Console.WriteLine("Pause: time scale " + Time.timeScale + ", pause canvas shown " + GameObject.Find("PauseCanvas").GetComponent<Canvas>().enabled);
        Play.Press("PauseRestart");
        Play.Run(0.3f);
        Console.WriteLine("Restart: " + Text("LoadingText"));
        Play.Until(() => Object.FindObjectOfType<StartGameScript>() != before);
        Play.Step();
        Console.WriteLine("Scene 1 loaded again: games played " + AllManager.GetGameNum() + ", bonus " + AllManager.GetBonus() + ", round running " + Object.FindObjectOfType<StartGameScript>().CheckStart());
        PlayGamesScript.ShowLeaderboard();
    }

    static string Text(string name)
    {
        // GameObject.Find sees only active objects, so each named label must sit under an active
        // parent at the moment it is read.
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    static string Show(Vector3 v)
    {
        return "(" + v.x.ToString("0.##") + ", " + v.y.ToString("0.##") + ", " + v.z.ToString("0.##") + ")";
    }
}
