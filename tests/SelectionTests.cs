/*
 * Walks through mission, vehicle and level selection, checking scene changes, carousel wrap,
 * prices, colours, purchases and level locks. Coin totals start from 5, the balance shown on first
 * entry to vehicle selection. Purchases succeed only after answerPaid is set.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : PlayerTest
{
    [Fact]
    public void MissionClickSelectsMissionOneAndBackLeadsHome()
    {
        // Entering mission selection logs a banner ad being shown.
        Assert.Contains("Admob- Showing Banner Ad", ToMissions());
        Assert.Contains("[scene] VehicleSelection", Play("click MissionSelection MissionClicked", "wait 0.3"));
        Assert.Equal(1, Singleton<GameController>.Instance.SelectedMission);
        Assert.Contains("[scene] MainMenu", Play("key escape", "click MainMenu Play", "wait 0.3", "click MissionSelection homePressed", "wait 0.3"));
        Assert.Contains("[scene] MainMenu", Play("click MainMenu Play", "wait 0.3", "key escape"));
    }

    [Fact]
    public void ArrowsWrapThroughTheVehiclesShowingPricesOfLockedOnes()
    {
        ToVehicles();
        Assert.Equal("5", Get<UILabel>("Coins").text);
        Assert.NotNull(Obj("Vehicle0"));
        // Left from the first vehicle wraps to Vehicle2, which is locked, so the colour panel is
        // hidden and its price of 6000 is shown.
        Play("click VehicleSelection LeftArrowClick");
        Assert.Null(Obj("Vehicle0"));
        Assert.NotNull(Obj("Vehicle2"));
        Assert.Null(Obj("Color_Panel"));
        Assert.Equal("6000", Get<UILabel>("VehiclePrice").text);
        // Right wraps back to Vehicle0 and its colour panel returns. A second later, its yaw sits
        // between -12 and -10 degrees.
        Play("click VehicleSelection RightArrowClick", "wait 1");
        Assert.NotNull(Obj("Color_Panel"));
        Assert.InRange(Obj("Vehicle0").transform.eulerAngles.y, -12, -10);
        Play("click VehicleSelection RightArrowClick");
        // A second right arrow reaches the next vehicle, priced 4000.
        Assert.Equal("4000", Get<UILabel>("VehiclePrice").text);
        Assert.Contains("[scene] LevelSelection", Play("click VehicleSelection PlayClicked", "wait 0.3"));
        Assert.Contains("[scene] VehicleSelection", Play("click LevelSelection BackClicked", "wait 0.3"));
        Assert.Contains("[scene] MissionSelection", Play("click VehicleSelection BackPressed", "wait 0.3"));
        Play("click MissionSelection MissionClicked", "wait 0.3");
        // Escape on vehicle selection goes straight to the main menu, not back to missions.
        Assert.Contains("[scene] MainMenu", Play("key escape"));
    }

    [Fact]
    public void ColourButtonRecoloursTheShownVehicle()
    {
        ToVehicles();
        Play("click VehicleSelection Color_2", "wait 0.2");
        // Color_2 paints the second body material blue and stores index 1, one below the button's
        // number.
        Assert.Equal(new Color(0, 0, 1), Obj("Vehicle0").transform.FindChild("body").GetComponent<MeshRenderer>().materials[1].color);
        Assert.Equal(1, global::VehicleSelection.vehicleColorIndex);
    }

    [Fact]
    public void BuyingAVehicleChargesItsPriceOnceAndBackChargesNothing()
    {
        PlayerPrefs.SetInt("coins", 10000);
        ToVehicles();
        // With 10000 coins the 4000 vehicle is affordable, so the confirmation shows Buy and hides
        // the 3D view.
        Play("click VehicleSelection RightArrowClick", "click VehicleSelection BuyVehicleClicked");
        Assert.NotNull(Obj("Buy"));
        Assert.Null(Obj("Parent_3d"));
        // Running CheckToEnableBtn and then backing out closes the panel, restores the 3D view and
        // charges nothing.
        Play("click ConfirmationPanel CheckToEnableBtn", "click ConfirmationPanel BackBtnClicked", "wait 0.2");
        Assert.Null(Obj("ConfirmationPanel"));
        Assert.NotNull(Obj("Parent_3d"));
        Assert.Equal(10000, Coins);
        Play("click VehicleSelection BuyVehicleClicked", "click ConfirmationPanel BuyBtnClicked", "wait 0.2");
        // 10000 - 4000 = 6000. The vehicle is saved as unlocked under vehicle1 and can now be
        // coloured.
        Assert.Equal(6000, Coins);
        Assert.Equal("6000", Get<UILabel>("Coins").text);
        Assert.Equal(1, PlayerPrefs.GetInt("vehicle1"));
        Assert.NotNull(Obj("Color_Panel"));
    }

    [Fact]
    public void ConfirmationShopButtonOpensTheShopWhoseBackRechecksBuy()
    {
        ToVehicles();
        Play("click VehicleSelection LeftArrowClick", "click VehicleSelection BuyVehicleClicked");
        // With 5 coins the 6000 vehicle is out of reach, so Buy is missing.
        Assert.Null(Obj("Buy"));
        Play("click ConfirmationPanel ShopBtnClicked", "wait 0.2");
        Assert.NotNull(Obj("NotEnoughCoins"));
        OnePF.OpenIAB.answerPaid = true;
        Play("click Shop_Panel_ConfirmationPanel CoinPack_2", "click Shop_Panel_ConfirmationPanel BackBtnClicked");
        // Pack 2 adds 8000, so 5 + 8000 = 8005, which is enough for the 6000 vehicle. Going back
        // therefore shows Buy.
        Assert.Equal(8005, Coins);
        Assert.NotNull(Obj("Buy"));
        Assert.Null(Obj("Shop"));
    }

    [Fact]
    public void ShopPanelSellsCoinPacksOnlyWhenPaid()
    {
        ToVehicles();
        Play("click VehicleSelection ShopBtnClicked");
        Assert.Null(Obj("Parent_3d"));
        // An unpaid purchase is logged and leaves the coins at 5.
        Assert.Contains("[billing] purchase coins_pack_1: unpaid", Play("click Shop_Panel_VehicleSelection CoinPack_1"));
        Assert.Equal(5, Coins);
        OnePF.OpenIAB.answerPaid = true;
        Play("click Shop_Panel_VehicleSelection CoinPack_1", "click Shop_Panel_VehicleSelection CoinPack_3", "click Shop_Panel_VehicleSelection CoinPack_4", "click Shop_Panel_VehicleSelection CoinPack_5");
        Assert.Equal(5 + 1500 + 15500 + 22500 + 35000, Coins);
        Play("click Shop_Panel_VehicleSelection BackBtnClicked");
        Assert.NotNull(Obj("Parent_3d"));
        // After leaving the shop, the label shows the new total of 74505.
        Assert.Equal("74505", Get<UILabel>("Coins").text);
        Assert.Null(Obj("Shop_Panel_VehicleSelection"));
    }

    [Fact]
    public void LevelsOpenUpToTheUnlockedCount()
    {
        // Two unlocked levels open Level2 and keep Level3 disabled behind its lock sprite.
        PlayerPrefs.SetInt("UnlockedLevels", 2);
        ToLevels();
        Assert.True(Obj("Level2").collider.enabled);
        Assert.False(Obj("Level3").collider.enabled);
        Assert.False(Obj("Level2").transform.FindChild("Lock").GetComponent<UISprite>().enabled);
        Assert.True(Obj("Level3").transform.FindChild("Lock").GetComponent<UISprite>().enabled);
        Play("click LevelSelection showLevelDescriptions 1");
        Assert.Equal("Good One!", Get<UILabel>("Heading").text);
        // Clicking a locked level does nothing. An open one shows the loading screen and hides the
        // banner at once, then loads the scene within 0.3 s.
        Assert.DoesNotContain("[scene]", Play("click Level3 ItemClick", "wait 0.3"));
        var log = Play("click Level2 ItemClick");
        Assert.NotNull(Obj("Loading"));
        Assert.Contains("[ad] AdMob banner hidden", log);
        Assert.Contains("[scene] GamePlayScene", Play("wait 0.3"));
        Assert.Equal(2, Singleton<GameController>.Instance.SelectedLevel);
    }

    [Fact]
    public void EveryLevelIsOpenInAnEarlierMissionAndEscapeLeaves()
    {
        // Mission 1 is earlier than the highest unlocked mission, so even Level10 is open.
        PlayerPrefs.SetInt("UnlockedMissions", 2);
        ToLevels();
        Assert.True(Obj("Level10").collider.enabled);
        // Escape on level selection returns to mission selection.
        Assert.Contains("[scene] MissionSelection", Play("key escape"));
    }
}
