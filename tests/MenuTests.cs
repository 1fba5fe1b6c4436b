/*
 * Drives the main menu through typed player commands and checks the log, scene changes, saved
 * preferences and UI state. Preferences set before the first Play call act as saved settings at
 * launch. A change that is absent after one wait and present after the next brackets when a
 * delayed action happens.
 */
using UnityEngine;
using Xunit;

public class MenuTests : PlayerTest
{
    [Fact]
    public void OpeningTheMenuStartsMusicAnalyticsAdsAndThePoll()
    {
        // Starting at zero checks that opening the menu sets the time scale back to 1.
        Time.timeScale = 0;
        var log = Play("wait 3.5");
        Assert.Equal(1, Time.timeScale);
        foreach (var line in new[] { "[audio] play menuMusic", "[analytics] session started", "[ad] Heyzap started", "[ad] AdMob banner shown" })
            Assert.Contains(line, log);
        Assert.Matches(@"(?m)^\[analytics\] screen .*MainMenu$", log);
        // Three and a half seconds in, the video button is still disabled and shows its pressed
        // sprite.
        Assert.False(Obj("WatchVideo").collider.enabled);
        Assert.Equal("press-main-screen-button", Get<UISprite>("Background").spriteName);
    }

    [Fact]
    public void BoughtAdRemovalAndMusicOffLeaveTheMenuQuiet()
    {
        PlayerPrefs.SetInt("AddsBought", 1);
        // A music value of 1 means off, matching the settings test where btnOff pairs with 1.
        PlayerPrefs.SetInt("music", 1);
        var log = Play("wait 5");
        Assert.Null(Obj("AdManager"));
        Assert.DoesNotContain("[ad] AdMob", log);
        Assert.DoesNotContain("menuMusic", log);
    }

    [Fact]
    public void PlayGoesToMissionSelectionAfterTheClick()
    {
        Assert.Contains("[audio] play click", Play("wait 3", "click MainMenu Play"));
        // The scene change is delayed: nothing loads within 0.1 s of the click, but it has loaded
        // by 0.25 s.
        Assert.DoesNotContain("[scene]", Play("wait 0.1"));
        Assert.Contains("[scene] MissionSelection", Play("wait 0.15"));
    }

    [Fact]
    public void SettingsToggleMusicSoundAndControlThenClose()
    {
        Play("wait 1", "click MainMenu settingPressed", "wait 0.3");
        Assert.Contains("[audio] stop menuMusic", Play("click Settings MusicClicked"));
        Assert.Equal(("btnOff", 1), (Get<UISprite>("Music").spriteName, PlayerPrefs.GetInt("music")));
        Assert.Contains("[audio] play menuMusic", Play("click Settings MusicClicked"));
        Assert.Equal(("btnOn", 0), (Get<UISprite>("Music").spriteName, PlayerPrefs.GetInt("music")));
        Play("click Settings SoundClicked");
        Assert.Equal(("btnOff", 1), (Get<UISprite>("Sound").spriteName, PlayerPrefs.GetInt("sound")));
        Play("click Settings LeftArrowClick");
        // Left from buttons (0) wraps round to tilt (2), and right then returns to 0.
        Assert.Equal(("tilt", 2), (Get<UILabel>("Control").text, PlayerPrefs.GetInt("WhichCarControlSelect")));
        Play("click Settings RightArrowClick");
        Assert.Equal(("buttons", 0), (Get<UILabel>("Control").text, PlayerPrefs.GetInt("WhichCarControlSelect")));
        // Settings closes after a delay between 0.05 and 0.15 seconds.
        Play("click Settings BackPressed", "wait 0.05");
        Assert.NotNull(Obj("Settings"));
        Play("wait 0.1");
        Assert.Null(Obj("Settings"));
        // Escape inside settings closes only settings and must not open the quit dialog.
        Play("click MainMenu settingPressed", "wait 0.3", "key escape");
        Assert.Null(Obj("Settings"));
        Assert.Null(Obj("QuitUI"));
    }

    [Fact]
    public void QuitDialogOpensClosesLinksAndQuits()
    {
        Assert.Contains("[ad] Unity Ads shown", Play("wait 1", "click MainMenu CrossPressed"));
        Assert.NotNull(Obj("QuitUI"));
        // Escape toggles the quit dialog: it closes the open one, then opens it again.
        Play("key escape");
        Assert.Null(Obj("QuitUI"));
        Play("key escape");
        Assert.NotNull(Obj("QuitUI"));
        Play("click QuitUI NoPressed");
        Assert.Null(Obj("QuitUI"));
        var log = Play("key escape", "click QuitUI RateUsPressed", "click QuitUI MoreGamesPressed", "click QuitUI Game1Pressed", "click QuitUI Game2Pressed", "click QuitUI Game3Pressed");
        // Splitting on the prefix gives one piece more than there are matches, so five links give
        // six pieces.
        Assert.Equal(5, log.Split("[url] https://play.google.com/store/").Length - 1);
        Assert.Contains("[quit]", Play("click QuitUI YesPressed"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MenuLinksOpenStorePages()
    {
        var log = Play("click MainMenu ratePressed", "click MainMenu moreGamesPressed", "click MainMenu Game1Pressed", "click MainMenu Game2Pressed", "click MainMenu Game3Pressed", "wait 0.3");
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.busdriver", log);
        Assert.Contains("[url] https://play.google.com/store/apps/developer?id=Example+Studio", log);
        Assert.Equal(5, log.Split("[url] ").Length - 1);
    }

    [Fact]
    public void RewardedVideoAddsCoinsAndShowsTheAwardPanel()
    {
        // The first click comes while the button is unavailable. By six seconds in it is enabled
        // and unpressed, so only the second click grants the reward.
        Play("wait 1", "click MainMenu WatchVideoPressed", "wait 5");
        Assert.True(Obj("WatchVideo").collider.enabled);
        Assert.Equal("main-screen-button", Get<UISprite>("Background").spriteName);
        var log = Play("click MainMenu WatchVideoPressed", "wait 2");
        Assert.DoesNotContain("Exception", log);
        // 305 is the starting 5 coins plus 300 from the reward.
        Assert.Equal(305, Coins);
        Assert.NotNull(Obj("AwardedPanel"));
        Play("click AwardedPanel BgPressed");
        Assert.Null(Obj("AwardedPanel"));
    }

    [Fact]
    public void AdRemovalIsBoughtOnlyWhenPaid()
    {
        // Purchases are answered unpaid until answerPaid is set, so the first click must change
        // nothing.
        Assert.Contains("[billing] purchase remove_ads: unpaid", Play("wait 3", "click MainMenu buyAddsPressed"));
        Assert.NotNull(Obj("AdManager"));
        Assert.False(PlayerPrefs.HasKey("AddsBought"));
        OnePF.OpenIAB.answerPaid = true;
        Play("click MainMenu buyAddsPressed");
        Assert.Null(Obj("AdManager"));
        Assert.Equal(1, PlayerPrefs.GetInt("AddsBought"));
        Assert.DoesNotContain("[ad]", Play("click MainMenu Play", "wait 3"));
    }
}
