using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ShopTests : Fresh
{
    [Fact]
    public void BuyingAGrenadeTakes5000Coins()
    {
        PlayerPrefs.SetInt("coins", 6000);
        GunSelectionController shop = SceneBuilder.Build<GunSelectionController>("Shop");
        shop.buy_gernaid();
        Assert.Equal(1, PlayerPrefs.GetInt("gerNum"));
        Assert.Equal(1000, PlayerPrefs.GetInt("coins"));
        Assert.Same(shop.equippedtext, shop.equippedan.GetComponent<Animator>().runtimeAnimatorController);
    }
}
