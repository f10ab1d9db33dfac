/*
 * Covers the menu in a fresh scene 1: the skin shop, the world selector, the power-up buttons and
 * the prize wheel, checked through PlayerPrefs values and label colours. The shop and world
 * selector store 1 for an item that is bought and 2 for the equipped one. Equipping an item drops
 * the previous holder in the same group back to 1 without touching other groups. Wheel tests fix
 * the next random draw with NextDraw before spinning.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void ShopBuysAndEquipsTheItemTheArrowsShow()
    {
        PlayerPrefs.SetInt("Coins", 500);
        // The item list wraps around: one step back from the start shows a cost of 700, and two
        // steps forward from there show 300.
        Play.Press("ShopPrevious");
        Play.Step();
        Assert.Equal("700", TextOf("ShopCost"));
        Play.Press("ShopNext");
        Play.Press("ShopNext");
        Play.Step();
        Assert.Equal("300", TextOf("ShopCost"));

        // 500 coins minus the 300 price leaves 200.
        Play.Press("ShopBuy");
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("SkinGas"));

        Play.Step();
        Play.Press("ShopEquip");
        Assert.Equal(2, PlayerPrefs.GetInt("SkinGas"));
        Assert.Equal(1, PlayerPrefs.GetInt("SkinDef"));
    }

    [Fact]
    public void TooFewCoinsGreyTheBuyButtonAndBuyNothing()
    {
        // 299 coins are one short of the 300 item. That greys the buy label with its own grey and
        // makes Buy a no-op.
        PlayerPrefs.SetInt("Coins", 299);
        Play.Press("ShopNext");
        Play.Step();
        Assert.Equal((Color)new Color32(109, 109, 109, 255), Find<Text>("ShopBuyLabel").color);

        Play.Press("ShopBuy");
        Assert.Equal(299, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("SkinGas"));
    }

    [Fact]
    public void AWorldPlaysOnceMakeAvailableSavesItAsBoughtAndEquipsWithinItsGroup()
    {
        // A fresh save starts with the default skin equipped and the house world marked 1, yet
        // playable.
        Assert.Equal(2, PlayerPrefs.GetInt("SkinDef"));
        Assert.Equal(1, PlayerPrefs.GetInt("WorldHouse"));
        Assert.Equal(1, PlayerPrefs.GetInt("ZombieDef"));
        Assert.True(Find<Button>("WorldPlay").interactable);

        PlayerPrefs.SetInt("Coins", 1000);
        Play.Press("WorldNext");
        Play.Step();
        // The next world isn't owned, so Play is disabled and greyed.
        Assert.False(Find<Button>("WorldPlay").interactable);
        Assert.Equal(Grey, Find<Text>("WorldPlayLabel").color);

        // Buying this world spends exactly the 1000 coins, marks it 1 and shows the equipped
        // marker. Play becomes available one frame later.
        Play.Press("WorldBuy");
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("WorldStreet"));
        Assert.NotNull(GameObject.Find("WorldEquiped"));
        Play.Step();
        Assert.True(Find<Button>("WorldPlay").interactable);

        ShopBehavior worlds = Find<ShopBehavior>("Worlds");
        worlds.Equip();
        Play.Press("WorldPrevious");
        Play.Step();
        // Equipping the house after the street sets house to 2 and demotes street to 1. The skin
        // group keeps its 2.
        worlds.Equip();
        Assert.Equal(2, PlayerPrefs.GetInt("WorldHouse"));
        Assert.Equal(1, PlayerPrefs.GetInt("WorldStreet"));
        Assert.Equal(2, PlayerPrefs.GetInt("SkinDef"));
    }

    [Fact]
    public void APowerUpShowsItsCountAndPicksTheNextRoundsBonusOnlyWhenLeft()
    {
        PlayerPrefs.SetInt("DoubleCoinsNum", 2);
        Play.Step();
        Assert.Equal("(2 left)", TextOf("DoubleCoinsLeft"));
        Assert.Equal("(0 left)", TextOf("PlusHpLeft"));
        Assert.Equal(Grey, Find<Text>("PlusHpButtonLabel").color);
        Assert.Equal(White, Find<Text>("DoubleCoinsButtonLabel").color);

        // A power-up with 0 left doesn't change the bonus. One with charges sets it, and starting
        // the round spends one charge, leaving 1.
        Play.Press("PlusHpButton");
        Assert.Equal("None", AllManager.GetBonus());
        Play.Press("DoubleCoinsButton");
        Assert.Equal("DoubleCoins", AllManager.GetBonus());
        StartRound();
        Assert.Equal(1, PlayerPrefs.GetInt("DoubleCoinsNum"));
    }

    [Fact]
    public void TheFirstSpinPaysOnlyTheGoldCoin()
    {
        NextDraw(1, 101, 5);
        // Whatever the draw, the first spin pays the 500-coin gold slot and records that the first
        // spin happened.
        Play.Spin();
        Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("DoubleCoinsNum"));
        Assert.Equal(1, PlayerPrefs.GetInt("FirstSpin"));
    }

    [Fact]
    public void ALaterSpinStopsOnTheSlotWhoseBandHoldsTheDraw()
    {
        PlayerPrefs.SetInt("FirstSpin", 1);
        // A draw of 46 lands in the band of the slot that pays one extra-hp charge, and nothing
        // else is paid.
        NextDraw(1, 101, 46);
        Play.Spin();
        Assert.Equal(46, WheelBehavior.GetRandomValue());
        Assert.Equal(1, PlayerPrefs.GetInt("PlusHpNum"));
        Assert.Equal(0, PlayerPrefs.GetInt("SecondLifeNum"));
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void ASlotHiddenAtNoPaysNothingUntilYesShowsIt()
    {
        GameObject gold = GameObject.Find("GoldCoin");
        GameObject winPos = GameObject.Find("WinPos");
        // The "No" trigger hides the gold slot, so reaching WinPos pays nothing. After the "Yes"
        // trigger shows it again, the same contact pays 500.
        gold.SendMessage("OnTriggerEnter2D", Find<Collider2D>("No"));
        winPos.SendMessage("OnTriggerEnter2D", gold.GetComponent<Collider2D>());
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));

        gold.SendMessage("OnTriggerEnter2D", Find<Collider2D>("Yes"));
        winPos.SendMessage("OnTriggerEnter2D", gold.GetComponent<Collider2D>());
        Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
    }
}
