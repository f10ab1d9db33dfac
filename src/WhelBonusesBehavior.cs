/*
 * Runs on the wheel's slot objects and on a win marker named WinPos. Triggers from objects named
 * Yes and No show or hide a slot's image, and WinPos only considers slots whose image is shown. On
 * the very first spin only GoldCoin can win. After that, each prize wins only when
 * WheelBehavior.GetRandomValue() falls in that prize's range. A win raises a PlayerPrefs counter
 * and stops the wheel on that slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class WhelBonusesBehavior : MonoBehaviour
{
    /// <summary>
    /// Must be assigned before any prize is won, since each win calls StopWheel on it with the
    /// winning slot.
    /// </summary>
    public WheelBehavior wheel;

    private void Start()
    {
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Only slots react to Yes and No; the name check keeps the WinPos marker itself from being
        // shown or hidden.
        if (collision.gameObject.name == "Yes" && gameObject.name != "WinPos")
        {
            gameObject.GetComponent<Image>().enabled = true;
            gameObject.GetComponent<BoxCollider2D>().enabled = true;
        }

        if (collision.gameObject.name == "No" && gameObject.name != "WinPos")
        {
            gameObject.GetComponent<Image>().enabled = false;
        }

        // Reads the Image on the entering object, so anything reaching WinPos must carry an Image;
        // hidden slots are ignored here.
        if (gameObject.name == "WinPos" && collision.gameObject.GetComponent<Image>().enabled == true)
        {
            // FREE SPIN
            if (PlayerPrefs.GetInt("FirstSpin") == 0)
            {
                // GetInt returns 0 for a missing key, so a fresh install lands here: only GoldCoin
                // pays, and FirstSpin is then set to 1 so later spins use the ranges below.
                if (collision.gameObject.name == "GoldCoin" && gameObject.name == "WinPos")
                {
                    // Read-modify-write on the stored total: 300 coins before becomes 800.
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 500);
                    wheel.StopWheel(collision.gameObject);
                    PlayerPrefs.SetInt("FirstSpin", 1);
                }
            }

            else
            {
                // The thresholds below are adjacent and disjoint: up to 10, 11–21, 22–33, 34–45,
                // 46–58, 59–70, exactly 71, 72–74, 75–81, 82–86, 87–93 and 94–100. For example, a
                // value of 50 lets only PlusHp win, so other slots pass WinPos without stopping
                // the wheel.
                if (collision.gameObject.name == "DoubleCoins" && gameObject.name == "WinPos" && (WheelBehavior.GetRandomValue() <= 10))
                {
                    //10
                    PlayerPrefs.SetInt("DoubleCoinsNum", PlayerPrefs.GetInt("DoubleCoinsNum") + 1);
                    wheel.StopWheel(collision.gameObject);
                }

                if (collision.gameObject.name == "DoubleDmg" && gameObject.name == "WinPos" && WheelBehavior.GetRandomValue() > 10 && WheelBehavior.GetRandomValue() < 22)
                {
                    //11
                    PlayerPrefs.SetInt("DoubleDamageNum", PlayerPrefs.GetInt("DoubleDamageNum") + 1);
                    wheel.StopWheel(collision.gameObject);
                }

                if (collision.gameObject.name == "PlusTwoAmmo" && gameObject.name == "WinPos" && WheelBehavior.GetRandomValue() > 21 && WheelBehavior.GetRandomValue() < 34)
                {
                    //12
                    PlayerPrefs.SetInt("TwoAmmoNum", PlayerPrefs.GetInt("TwoAmmoNum") + 1);
                    wheel.StopWheel(collision.gameObject);
                }

                if (collision.gameObject.name == "SecondLife" && gameObject.name == "WinPos" && WheelBehavior.GetRandomValue() > 33 && WheelBehavior.GetRandomValue() < 46)
                {
                    //12
                    PlayerPrefs.SetInt("SecondLifeNum", PlayerPrefs.GetInt("SecondLifeNum") + 1);
                    wheel.StopWheel(collision.gameObject);
                }

                if (collision.gameObject.name == "PlusHp" && gameObject.name == "WinPos" && WheelBehavior.GetRandomValue() > 45 && WheelBehavior.GetRandomValue() < 59)
                {
                    //13
                    PlayerPrefs.SetInt("PlusHpNum", PlayerPrefs.GetInt("PlusHpNum") + 1);
                    wheel.StopWheel(collision.gameObject);
                }

                // Stored under PlusTwoPacksAmmoNum, the key the worlds screen reads for its
                // ammo-pack button.
                if (collision.gameObject.name == "PlusPacksAmmo" && gameObject.name == "WinPos" && WheelBehavior.GetRandomValue() > 58 && WheelBehavior.GetRandomValue() < 71)
                {
                    //12
                    PlayerPrefs.SetInt("PlusTwoPacksAmmoNum", PlayerPrefs.GetInt("PlusTwoPacksAmmoNum") + 1);
                    wheel.StopWheel(collision.gameObject);
                }

                // GoldCoin pays here only for a value of exactly 71, the narrowest range.
                if (collision.gameObject.name == "GoldCoin" && gameObject.name == "WinPos" && WheelBehavior.GetRandomValue() == 71)
                {
                    //1
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 500);
                    wheel.StopWheel(collision.gameObject);
                }

                if (collision.gameObject.name == "SilverCoin" && gameObject.name == "WinPos" && WheelBehavior.GetRandomValue() > 71 && WheelBehavior.GetRandomValue() < 75)
                {
                    //3
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 250);
                    wheel.StopWheel(collision.gameObject);
                }

                // X2 prizes add 2 to the same counters as their single versions, so SecondLifeX2
                // takes SecondLifeNum from 1 to 3.
                if (collision.gameObject.name == "DoubleCoinsX2" && gameObject.name == "WinPos" && WheelBehavior.GetRandomValue() > 74 && WheelBehavior.GetRandomValue() < 82)
                {
                    //7
                    PlayerPrefs.SetInt("DoubleCoinsNum", PlayerPrefs.GetInt("DoubleCoinsNum") + 2);
                    wheel.StopWheel(collision.gameObject);
                }
                if (collision.gameObject.name == "DoubleDmgX2" && gameObject.name == "WinPos" && WheelBehavior.GetRandomValue() > 81 && WheelBehavior.GetRandomValue() < 87)
                {
                    //5
                    PlayerPrefs.SetInt("DoubleDamageNum", PlayerPrefs.GetInt("DoubleDamageNum") + 2);
                    wheel.StopWheel(collision.gameObject);
                }
                if (collision.gameObject.name == "SecondLifeX2" && gameObject.name == "WinPos" && WheelBehavior.GetRandomValue() > 86 && WheelBehavior.GetRandomValue() < 94)
                {
                    //7
                    PlayerPrefs.SetInt("SecondLifeNum", PlayerPrefs.GetInt("SecondLifeNum") + 2);
                    wheel.StopWheel(collision.gameObject);
                }
                // The last range includes 100, so a value of 100 still selects PlusHpX2.
                if (collision.gameObject.name == "PlusHpX2" && gameObject.name == "WinPos" && WheelBehavior.GetRandomValue() > 93 && WheelBehavior.GetRandomValue() <= 100)
                {
                    //7
                    PlayerPrefs.SetInt("PlusHpNum", PlayerPrefs.GetInt("PlusHpNum") + 2);
                    wheel.StopWheel(collision.gameObject);
                }
            }
        }
    }
}
