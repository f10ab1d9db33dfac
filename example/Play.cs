using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The engine's work that no script does, as the engine would do it: frames with the physics
/// contacts before them, taps on buttons and the pointer's events.
/// </summary>
public static class Play
{
    /// <summary>
    /// Round the wheel: slots are 30 degrees apart from 15, and turn through Yes, WinPos and No.
    /// </summary>
    const float YesMark = 60, WinMark = 90, NoMark = 120;

    static GameObject wheel;
    static float wheelAngle;

    public static void Step()
    {
        Contacts();
        Host.Frame();
    }

    public static void Run(float seconds)
    {
        for (int frames = (int)MathF.Round(seconds / Host.FrameTime); frames > 0; frames--)
        {
            Step();
        }
    }

    /// <summary>
    /// Runs frames until done holds or the time is up, and says whether it holds.
    /// </summary>
    public static bool Until(Func<bool> done, float seconds = 120)
    {
        for (float t = 0; t < seconds && !done(); t += Host.FrameTime)
        {
            Step();
        }
        return done();
    }

    /// <summary>
    /// A tap on the named button; the button decides whether it reaches onClick.
    /// </summary>
    public static void Press(string name)
    {
        GameObject.Find(name).GetComponent<Button>().OnPointerClick(Pointer(0, 0));
    }

    /// <summary>
    /// A tap on Spin, then frames until the wheel stands still.
    /// </summary>
    public static void Spin()
    {
        Transform turning = GameObject.Find("Wheel").transform;
        Press("Spin");
        for (int frames = 0; frames < 1000; frames++)
        {
            Quaternion last = turning.rotation;
            Step();
            if (turning.rotation.Equals(last))
            {
                return;
            }
        }
    }

    public static PointerEventData Pointer(float x, float y)
    {
        return new PointerEventData { position = new Vector2(x, y) };
    }

    /// <summary>
    /// Bullets hit live zombies, zombies stay in the Bulb's light, the player touches bonuses, and
    /// the wheel's slots pass the triggers round it.
    /// </summary>
    static void Contacts()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        GameObject bulb = GameObject.Find("Bulb");
        foreach (GameObject zombie in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            if (zombie.GetComponent<CapsuleCollider>().enabled)
            {
                if (Vector3.Distance(zombie.transform.position, bulb.transform.position) < 3)
                {
                    zombie.SendMessage("OnTriggerStay", bulb.GetComponent<Collider>());
                }
                foreach (GameObject bullet in GameObject.FindGameObjectsWithTag("Bullet"))
                {
                    if (Vector3.Distance(zombie.transform.position, bullet.transform.position) < 1)
                    {
                        zombie.SendMessage("OnCollisionEnter", new Collision(bullet));
                    }
                }
            }
        }
        foreach (string tag in new[] { "HpBonus", "AmmoBonus", "CoinBonus" })
        {
            foreach (GameObject bonus in GameObject.FindGameObjectsWithTag(tag))
            {
                if (Vector3.Distance(player.transform.position, bonus.transform.position) < 1.5f)
                {
                    player.SendMessage("OnTriggerEnter", bonus.GetComponent<Collider>());
                }
            }
        }
        WheelContacts();
    }

    static void WheelContacts()
    {
        GameObject found = GameObject.Find("Wheel");
        if (found == null)
        {
            return;
        }
        Quaternion q = found.transform.rotation;
        float angle = Mod(2 * MathF.Atan2(q.z, q.w) * 180 / MathF.PI);
        float turn = found == wheel ? Mod(angle - wheelAngle) : 0;
        for (int i = 0; i < Scene1.Slots.Length; i++)
        {
            GameObject slot = GameObject.Find(Scene1.Slots[i]);
            float before = wheelAngle + 15 + i * 30;
            if (Passes(before, turn, YesMark))
            {
                slot.SendMessage("OnTriggerEnter2D", GameObject.Find("Yes").GetComponent<Collider2D>());
            }
            if (Passes(before, turn, WinMark))
            {
                GameObject.Find("WinPos").SendMessage("OnTriggerEnter2D", slot.GetComponent<Collider2D>());
            }
            if (Passes(before, turn, NoMark))
            {
                slot.SendMessage("OnTriggerEnter2D", GameObject.Find("No").GetComponent<Collider2D>());
            }
        }
        wheel = found;
        wheelAngle = angle;
    }

    static bool Passes(float before, float turn, float mark)
    {
        float ahead = Mod(mark - before);
        return ahead > 0 && ahead <= turn;
    }

    static float Mod(float degrees)
    {
        return (degrees % 360 + 360) % 360;
    }
}
