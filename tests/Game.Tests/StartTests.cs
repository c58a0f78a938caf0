/*
 * Checks the game's state right after startup, first with no saved data and then with seeded
 * prefs. It also checks how losing and regaining focus feed analytics, the new-player flag and
 * ads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstRunLoadsConfigWritesDefaultsAndShowsTheTitle()
    {
        StartGame();

        // The config lists are loaded with two languages and 17 special items, and every screen
        // root exists.
        Assert.False(GameControl._Ins.LogoPic.activeSelf);
        Assert.Equal(2, GameData.Language_List.Count);
        Assert.Equal(17, GameData.SpecialItem_List.Count);
        Assert.NotEmpty(GameData.Spacing_X_List);
        foreach (string screen in new[] { "UI_Start", "UI_Main", "UI_Stop", "UI_Setup", "UI_Relive", "UI_Ofen" })
        {
            Assert.NotNull(Screen(screen));
        }
        Assert.True(Shown("UI_Start"));
        Assert.True(Shown("UI_Ofen"));
        Assert.False(Shown("UI_Main"));
        // Without saved data the language defaults to 1, the title uses the logo_cn sprite, and as
        // a new player no ad is requested.
        Assert.Equal(1, GameData.Language);
        Assert.Equal(GameData.Language_List[1].DRAGIT + "!", TextOf("UI_Start/effects_drag_UI/DRAGIT"));
        Assert.Equal("logo_cn", Screen("UI_Start").transform.Find("Logo/Image").GetComponent<Image>().sprite.name);
        Assert.Equal(1, GameData.IsNewPlayer);
        Assert.DoesNotContain("callToShowAd", Output);
    }
}

public class SavedDataTests : GameTest
{
    [Fact]
    public void AReturningPlayersDataIsReadAtStartAndAnAdShown()
    {
        // The seeded values come back as HighScore 42 and zero for music, vibrate and the
        // new-player flag. The title text is English and ad 0 is requested.
        SaveGame(42, 0, 0, 0, 0);
        StartGame();

        Assert.Equal(42, GameData.HighScore);
        Assert.Equal(0, GameData.IsOpenMusic);
        Assert.Equal(0, GameData.IsOpenVibrate);
        Assert.Equal(0, GameData.IsNewPlayer);
        Assert.Equal("DRAG IT!", TextOf("UI_Start/effects_drag_UI/DRAGIT"));
        Assert.Contains("[android] callToShowAd(0)", Output);
    }

    [Fact]
    public void FocusLeftTwiceMarksAReturningPlayerWhoGetsAdsOnReturn()
    {
        StartGame();
        // The first leave and return only log pause and resume. The second leave clears
        // IsNewPlayer and saves it, and the return after that requests ad 0 plus ad 1 or 2.
        Engine.SetFocus(false);
        Engine.SetFocus(true);
        Assert.Contains("[umeng] onPause", Output);
        Assert.Contains("[umeng] onResume", Output);
        Assert.DoesNotContain("callToShowAd", Output);

        Engine.SetFocus(false);
        Assert.Equal(0, GameData.IsNewPlayer);
        Assert.True(Saved("IsNewPlayer", 0));
        ClearOutput();
        Engine.SetFocus(true);
        Assert.Contains("[android] callToShowAd(0)", Output);
        Assert.Matches(@"callToShowAd\([12]\)", Output);

        // Quitting logs onKillProcess to analytics.
        Application.Quit();
        Assert.Contains("[umeng] onKillProcess", Output);
    }
}
