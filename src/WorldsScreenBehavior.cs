/*
 * Refreshes a world-select screen every frame from PlayerPrefs. The world name comes from a
 * SliderScript on the same object, and that world's play button is live when its key is 1 or the
 * world is WorldHouse. Bonus count labels are rewritten each frame. Each bonus button is enabled
 * with white text when its count is at least one, and otherwise disabled and greyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldsScreenBehavior : MonoBehaviour
{
    public GameObject buttonPlay;
    public Text doubleCoinsText;
    public Text doubleDmgText;
    public Text plusTwoShotsText;
    public Text plusTwoPackText;
    public Text doubleLightText;
    public Text plusHpText;

    public Button coinsBtn;
    public Button dmgBtn;
    public Button ammoPackBtn;
    public Button ammoBtn;
    public Button hpBtn;

    /// <summary>
    /// Set at the start of every Update before the helpers read it, so they always see the current
    /// slider selection.
    /// </summary>
    private string objName;



    // Update is called once per frame
    void Update()
    {
        objName = gameObject.GetComponent<SliderScript>().GetName();
        WorldsBehavior();
        BonusBehavior();
    }

    void WorldsBehavior()
    {
        // GetInt returns 0 for a key never set, so every world but WorldHouse stays locked until
        // its key is written as 1; any other stored value also locks it.
        if (PlayerPrefs.GetInt(objName) == 1 || objName == "WorldHouse")
        {
            buttonPlay.GetComponent<Button>().interactable = true;
            buttonPlay.GetComponentInChildren<Text>().color = new Color32(255, 255, 255, 255);
        }
        else
        {
            // The play button uses interactable, keeping the component on, while the bonus buttons
            // below toggle enabled instead.
            buttonPlay.GetComponent<Button>().interactable = false;
            buttonPlay.GetComponentInChildren<Text>().color = new Color32(70, 70, 70, 255);
        }

        // With DoubleCoinsNum at 3 this shows "(3 left)"; a missing key shows "(0 left)".
        doubleCoinsText.text = "(" + PlayerPrefs.GetInt("DoubleCoinsNum") + " left)";
        doubleDmgText.text = "(" + PlayerPrefs.GetInt("DoubleDamageNum") + " left)";
        plusTwoShotsText.text = "(" + PlayerPrefs.GetInt("TwoAmmoNum") + " left)";
        plusHpText.text = "(" + PlayerPrefs.GetInt("PlusHpNum") + " left)";
        plusTwoPackText.text = "(" + PlayerPrefs.GetInt("PlusTwoPacksAmmoNum") + " left)";
    }

    void BonusBehavior()
    {
        // Double coins
        if (PlayerPrefs.GetInt("DoubleCoinsNum") < 1)
        {
            // Below one, including zero for a missing key or a negative count, the button
            // component is disabled and its texts drop to grey 70,70,70.
            coinsBtn.enabled = false;
            // Collects Text on the button and its active children; this overload skips inactive
            // ones.
            Text[] arrowsList = coinsBtn.GetComponentsInChildren<Text>();

            foreach (Text arr in arrowsList)
            {
                // GetComponentInChildren searches arr's own object first, so it returns the Text
                // on arr's GameObject and recolors that.
                arr.GetComponentInChildren<Text>().color = new Color32(70, 70, 70, 255);
            }
        }

        else
        {
            // State is rewritten every frame, so a counter gained elsewhere, such as from the
            // wheel, re-enables the button on the next frame.
            coinsBtn.enabled = true;

            Text[] arrowsList = coinsBtn.GetComponentsInChildren<Text>();

            foreach (Text arr in arrowsList)
            {
                arr.GetComponentInChildren<Text>().color = new Color32(255, 255, 255, 255);
            }
        }

        // Double Dmg
        if (PlayerPrefs.GetInt("DoubleDamageNum") < 1)
        {
            // Same threshold and colors as the coins button; only the key and the button differ.
            dmgBtn.enabled = false;

            Text[] arrowsList = dmgBtn.GetComponentsInChildren<Text>();

            foreach (Text arr in arrowsList)
            {
                arr.GetComponentInChildren<Text>().color = new Color32(70, 70, 70, 255);
            }
        }

        else
        {
            dmgBtn.enabled = true;

            Text[] arrowsList = dmgBtn.GetComponentsInChildren<Text>();

            foreach (Text arr in arrowsList)
            {
                arr.GetComponentInChildren<Text>().color = new Color32(255, 255, 255, 255);
            }
        }

        // Two ammo packs
        if (PlayerPrefs.GetInt("PlusTwoPacksAmmoNum") < 1)
        {
            // Reads PlusTwoPacksAmmoNum, the counter the wheel's PlusPacksAmmo prize increases.
            ammoPackBtn.enabled = false;

            Text[] arrowsList = ammoPackBtn.GetComponentsInChildren<Text>();

            foreach (Text arr in arrowsList)
            {
                arr.GetComponentInChildren<Text>().color = new Color32(70, 70, 70, 255);
            }
        }

        else
        {
            ammoPackBtn.enabled = true;

            Text[] arrowsList = ammoPackBtn.GetComponentsInChildren<Text>();

            foreach (Text arr in arrowsList)
            {
                arr.GetComponentInChildren<Text>().color = new Color32(255, 255, 255, 255);
            }
        }

        // Two ammo
        if (PlayerPrefs.GetInt("TwoAmmoNum") < 1)
        {
            ammoBtn.enabled = false;

            Text[] arrowsList = ammoBtn.GetComponentsInChildren<Text>();

            foreach (Text arr in arrowsList)
            {
                arr.GetComponentInChildren<Text>().color = new Color32(70, 70, 70, 255);
            }
        }

        else
        {
            ammoBtn.enabled = true;

            Text[] arrowsList = ammoBtn.GetComponentsInChildren<Text>();

            foreach (Text arr in arrowsList)
            {
                arr.GetComponentInChildren<Text>().color = new Color32(255, 255, 255, 255);
            }
        }

        // HP
        if (PlayerPrefs.GetInt("PlusHpNum") < 1)
        {
            // PlusHpNum is raised by both the PlusHp and PlusHpX2 wheel prizes.
            hpBtn.enabled = false;

            Text[] arrowsList = hpBtn.GetComponentsInChildren<Text>();

            foreach (Text arr in arrowsList)
            {
                arr.GetComponentInChildren<Text>().color = new Color32(70, 70, 70, 255);
            }
        }

        else
        {
            hpBtn.enabled = true;

            Text[] arrowsList = hpBtn.GetComponentsInChildren<Text>();

            foreach (Text arr in arrowsList)
            {
                arr.GetComponentInChildren<Text>().color = new Color32(255, 255, 255, 255);
            }
        }
    }
}
