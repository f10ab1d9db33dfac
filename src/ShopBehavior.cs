/*
 * Runs the shop panel for the item that the SliderScript on the same object is showing, and keeps
 * each item's state in PlayerPrefs under the item's name: 0 not bought, 1 bought, 2 equipped. Each
 * frame Update reads the shown item's cost and name, tints the buy controls by whether the saved
 * coins cover the cost, then shows the buy button, the equip button or the equipped label for the
 * saved state. Buy and MakeAvailable spend coins and save state 1; Equip makes a bought item the
 * equipped one of its group.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ShopBehavior : MonoBehaviour {

    private const int buyState = 0;
    private const int equipState = 1;
    private const int equipedState = 2;
    public GameObject buttonBuy;
    public GameObject buttonEquip;
    public GameObject equipedText;
    public Image coinBuy;
    public Text costText;
    public Text buyText;
    public Text coinsText;
    private string objName;
    public string objKey;
    /// <summary>
    /// Update replaces the starting 5 with the shown item's cost every frame.
    /// </summary>
    private float currentCost = 5;
    
    /// <summary>
    /// These defaults are written only when the key is missing, so on first launch SkinDef is
    /// equipped and WorldHouse and ZombieDef are bought; saved states are never overwritten.
    /// </summary>
    private void Awake() {
        if (!PlayerPrefs.HasKey("SkinDef")) {
            PlayerPrefs.SetInt("SkinDef", equipedState);
        }
        if (!PlayerPrefs.HasKey("WorldHouse")) {
            PlayerPrefs.SetInt("WorldHouse", equipState);
        }
        if (!PlayerPrefs.HasKey("ZombieDef")) {
            PlayerPrefs.SetInt("ZombieDef", equipState);
        }
    }

    /// <summary>
    /// Saves every item of the slider that has no key yet as not bought (0).
    /// </summary>
    void Start() {
        for (int i = 0; i < gameObject.GetComponent<SliderScript>().GetLength(); i++) {
            if (!PlayerPrefs.HasKey(gameObject.GetComponent<SliderScript>().items[i].name)) {
                PlayerPrefs.SetInt(gameObject.GetComponent<SliderScript>().items[i].name, buyState);
            }
        }
    }

    void Update() {
        currentCost = gameObject.GetComponent<SliderScript>().GetCost();

        objName = gameObject.GetComponent<SliderScript>().GetName();
            
        StandartShopBehavior();

        switch (PlayerPrefs.GetInt(objName)) {
            case buyState:
                buttonBuy.SetActive(true);
                buttonEquip.SetActive(false);
                equipedText.SetActive(false);
                break;
            case equipState:
                buttonBuy.SetActive(false);
                equipedText.SetActive(false);
                buttonEquip.SetActive(true);
                break;
            case equipedState:
                buttonBuy.SetActive(false);
                buttonEquip.SetActive(false);
                equipedText.SetActive(true);
                break;
            default: break;
        }
    }

    /// <summary>
    /// The buy button is turned on in both cases; the state switch that follows in Update hides it
    /// again for items not in state 0, so the two steps must stay in this order.
    /// </summary>
    private void StandartShopBehavior() {
        costText.text = currentCost.ToString();
        if (currentCost <= PlayerPrefs.GetInt("Coins")) {
            buttonBuy.SetActive(true);
            coinBuy.GetComponent<Image>().color = new Color32(255, 228, 37, 255);
            costText.GetComponent<Text>().color = new Color32(255, 228, 37, 255);
            buyText.GetComponent<Text>().color = new Color32(255, 228, 37, 255);
        }
        else {
            buttonBuy.SetActive(true);
            coinBuy.GetComponent<Image>().color = new Color32(109, 109, 109, 255);
            costText.GetComponent<Text>().color = new Color32(109, 109, 109, 255);
            buyText.GetComponent<Text>().color = new Color32(109, 109, 109, 255);
        }
    }

    /// <summary>
    /// Saves the same state 1 as Buy but shows the equipped label; the next Update reads state 1
    /// and switches the panel to the equip button.
    /// </summary>
    public void MakeAvailable() {
        if (currentCost <= PlayerPrefs.GetInt("Coins")) {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - (int)currentCost);
            buttonBuy.SetActive(false);
            equipedText.SetActive(true);
            PlayerPrefs.SetInt(objName, equipState);
            StartCoroutine(GetComponent<SliderScript>().Purchased());
        }
    }

    /// <summary>
    /// The coin check is repeated here because Update only greys the button and leaves it
    /// clickable.
    /// </summary>
    public void Buy() {
        if (currentCost <= PlayerPrefs.GetInt("Coins")) {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - (int)currentCost);
            buttonBuy.SetActive(false);
            equipedText.SetActive(false);
            buttonEquip.SetActive(true);
            PlayerPrefs.SetInt(objName, equipState);            
            StartCoroutine(GetComponent<SliderScript>().Purchased());
        }
    }

    /// <summary>
    /// Only an item in state 1 can be equipped; an item in state 0 or one already equipped is left
    /// as it is.
    /// </summary>
    public void Equip() {
        if (PlayerPrefs.GetInt(objName) == equipState) {
            SetEquiped(objName);
        }
    }

    /// <summary>
    /// The equipped (2) item of the same group goes back to bought (1) before the new item is
    /// marked 2: for a skin, the skin keys listed here; for another group, such as worlds or
    /// zombies, the items of this slider.
    /// </summary>
    private void SetEquiped(string name) {
        if (!name.StartsWith("Skin")) {
            foreach (GameObject item in GetComponent<SliderScript>().items) {
                if (PlayerPrefs.GetInt(item.name) == equipedState) {
                    PlayerPrefs.SetInt(item.name, equipState);
                }
            }
            PlayerPrefs.SetInt(name, equipedState);
            return;
        }
        if (PlayerPrefs.GetInt("SkinDef") == equipedState) {
            PlayerPrefs.SetInt("SkinDef", equipState);
        }
        if (PlayerPrefs.GetInt("SkinGas") == equipedState) {
            PlayerPrefs.SetInt("SkinGas", equipState);
        }
        if (PlayerPrefs.GetInt("SkinNY") == equipedState) {
            PlayerPrefs.SetInt("SkinNY", equipState);
        }
        if (PlayerPrefs.GetInt("SkinRobber") == equipedState) {
            PlayerPrefs.SetInt("SkinRobber", equipState);
        }
        if (PlayerPrefs.GetInt("SkinOffice") == equipedState) {
            PlayerPrefs.SetInt("SkinOffice", equipState);
        }
        if (PlayerPrefs.GetInt("SkinPollice") == equipedState) {
            PlayerPrefs.SetInt("SkinPollice", equipState);
        }
        PlayerPrefs.SetInt(name, equipedState);
    }
}
