using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void ShopBuysAndEquipsTheItemTheArrowsShow()
    {
        PlayerPrefs.SetInt("Coins", 500);
        Play.Press("ShopNext");
        Play.Step();
        Assert.Equal("300", TextOf("ShopCost"));

        Play.Press("ShopBuy");
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("SkinGas"));

        Play.Step();
        Play.Press("ShopEquip");
        Assert.Equal(2, PlayerPrefs.GetInt("SkinGas"));
        Assert.Equal(1, PlayerPrefs.GetInt("SkinDef"));
    }
}
