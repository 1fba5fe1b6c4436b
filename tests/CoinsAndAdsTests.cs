/*
 * Checks coin spending and crediting in Shop and StoreManager, that one ad manager outlives a
 * return to the menu and serves each ad kind unless ads were bought, and that only the furthest
 * stage unlocks the next; players start with 5 coins and mission 1, level 1 unlocked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CoinsAndAdsTests : PlayerTest
{
    [Fact]
    public void ShopSpendsOnlyCoveredCostsAndNeverGoesBelowZero()
    {
        var shop = Singleton<Shop>.Instance;
        Assert.Equal(5, shop.GetCoinsCount());
        shop.AddCoins(5);
        // 5 + 5 = 10 coins: a cost of 11 is refused, a cost of 10 is paid in full down to 0.
        Assert.False(shop.buyCoins(11));
        Assert.True(shop.buyCoins(10));
        Assert.Equal(0, Coins);
        shop.AddCoins(3);
        // 3 - 10 would be -7; the balance is expected to stop at 0.
        shop.DecrementCoins(10);
        Assert.Equal(0, Coins);
        shop.coinsPack5CB();
        Assert.Equal(35000, Coins);
    }

    [Fact]
    public void StoreManagerChecksCostsAndTradesPointsForCoins()
    {
        var store = Singleton<StoreManager>.Instance;
        Assert.Equal(5, store.GetCoinsCount());
        // With exactly 5 coins a cost of 5 passes and 6 fails.
        Assert.True(store.canBuyItem(5));
        Assert.False(store.canBuyItem(6));
        Assert.False(store.buyCoins());
        PlayerPrefs.SetInt("totalPoints", 1000);
        Assert.True(store.buyCoins());
        store.coinsPack1CB();
        store.coinsPack2CB();
        store.coinsPack3CB();
        Assert.Equal(5 + 50 + 350, Coins);
    }

    [Fact]
    public void OneAdManagerSurvivesAndServesEachKindOfAd()
    {
        ToMissions();
        Play("click MissionSelection homePressed", "wait 0.3");
        Assert.Single(Engine.Objects, go => go.GetComponent<GoogleMobileAdsImplement>() != null);
        // The stub's Show clears the loaded flag, so the second press is expected to request a
        // load instead.
        Assert.Contains("[ad] AdMob interstitial shown", Play("click AdManager ShowInterstitial"));
        Assert.Contains("[ad] AdMob interstitial load", Play("click AdManager ShowInterstitial"));
        Assert.Contains("[ad] AdMob banner hidden", Play("click AdManager HideBanner"));
        var log = Play("click AdManager ShowUnity", "click AdManager ShowChartBoost", "click AdManager ShowHeyzap");
        foreach (var line in new[] { "[ad] Unity Ads shown", "[ad] Chartboost interstitial shown", "[ad] Heyzap interstitial shown" })
            Assert.Contains(line, log);
        PlayerPrefs.SetInt("AddsBought", 1);
        Assert.DoesNotContain("[ad]", Play("click AdManager ShowInterstitial", "click AdManager ShowBanner"));
    }
}

public class GameControllerTests : PlayerTest
{
    [Fact]
    public void OnlyTheHighestUnlockedLevelOfTheHighestMissionUnlocksTheNext()
    {
        var game = Singleton<GameController>.Instance;
        Assert.Equal((1, 1), (game.getUnlockedMissions(), game.getUnlockedLevels()));
        game.SelectedMission = 1;
        game.SelectedLevel = 1;
        // Level 1 of mission 1 is the furthest stage, so it unlocks level 2; replaying it after
        // that, or clearing level 2 once mission 2 is unlocked, leaves 2 levels.
        game.UnlockNextStage();
        Assert.Equal(2, game.getUnlockedLevels());
        game.UnlockNextStage();
        Assert.Equal(2, game.getUnlockedLevels());
        PlayerPrefs.SetInt("UnlockedMissions", 2);
        game.SelectedLevel = 2;
        game.UnlockNextStage();
        Assert.Equal(2, game.getUnlockedLevels());
    }
}
