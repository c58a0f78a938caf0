/*
 * Drives the game's screens with simulated clicks, key presses and waits on the shared GameTest
 * harness. It then checks which UI roots are shown, their text, the time scale, touch input and
 * saved prefs. Each test starts at the title with StartGame or in a round with StartRound. Output
 * gathers the engine's log lines, and ClearOutput empties it so that later asserts see only what
 * came after. Paths such as "UI_Setup/Play" name objects under a screen root.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
    [Fact]
    public void APressOnTheTitleOpensThePlayScreen()
    {
        StartRound();

        Assert.True(Shown("UI_Main"));
        Assert.False(Shown("UI_Start"));
        Assert.Equal("0", TextOf("UI_Main/GameBack/Score"));
    }

    [Fact]
    public void TheTitlesSetupOpensSettingsWithAnAdForAReturningPlayer()
    {
        SaveGame(0, 1, 1, 1, 0);
        StartGame();
        // Prefs are seeded before startup and the log is cleared afterwards, so the ad call
        // asserted below comes from the Setup click rather than from startup.
        ClearOutput();
        Click("UI_Start/Setup");

        Assert.True(Shown("UI_Setup"));
        Assert.False(Shown("UI_Start"));
        Assert.Contains("[android] callToShowAd(1)", Output);
    }

    [Fact]
    public void PauseStopsTimeAndHidesTheFieldUntilResume()
    {
        StartRound();
        Click("UI_Main/Pause");
        // A time scale of 0 freezes scaled time. With the ball deactivated and touch closed, drags
        // cannot act on the hidden field while paused.
        Assert.Equal(0, Time.timeScale);
        Assert.False(Player.nBall.gameObject.activeSelf);
        Assert.False(GameTouch.OpenTouch);
        Assert.Equal(GameData.Language_List[1].PAUSED, TextOf("UI_Stop/Title"));
        Assert.Equal(GameData.Language_List[1].RESUME, TextOf("UI_Stop/Continue/Text"));

        Click("UI_Stop/Continue");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Player.nBall.gameObject.activeSelf);
        Assert.True(Shown("UI_Main"));
        Assert.False(Shown("UI_Stop"));

        // Settings opened from the pause screen return to the pause screen, not the title, when
        // closed with Play.
        Click("UI_Main/Pause");
        Click("UI_Stop/Steup");
        Assert.True(Shown("UI_Setup"));
        Click("UI_Setup/Play");
        Assert.True(Shown("UI_Stop"));
        Click("UI_Stop/Start");
        // The title is checked only after 0.3 s of simulated time, so the switch from the pause
        // screen is not expected within the same instant.
        Commands.Wait(0.3f);
        Assert.True(Shown("UI_Start"));
        Assert.True(Player.nBall.gameObject.activeSelf);
    }

    [Fact]
    public void SettingsSwitchSoundVibrationAndLanguageAndSaveThem()
    {
        StartGame();
        Click("UI_Start/Setup");
        Click("UI_Setup/CommonButton/Music/BG");
        Click("UI_Setup/CommonButton/Vibrate/BG");
        Commands.Wait(0.3f);

        // An x of -40 (compared to 3 decimal places) is where the music knob ends after the 0.3 s
        // wait. Vibrate shows OFF in language 1.
        Assert.Equal(-40, Screen("UI_Setup").transform.Find("CommonButton/Music/BG/Button").localPosition.x, 3);
        Assert.Equal(GameData.Language_List[1].OFF, TextOf("UI_Setup/CommonButton/Vibrate/BG/Open"));
        Assert.True(Saved("IsOpenMusic", 0));
        Assert.True(Saved("IsOpenVibrate", 0));
        // With both switches off, playing a sound and vibrating must log nothing at all.
        ClearOutput();
        GameSoundManager._Ins.PlaySound("ev_score_simple");
        GameSoundManager._Ins.HandVibrate();
        Assert.Equal("", Output);

        Click("UI_Setup/CommonButton/Languge");
        Assert.True(Shown("UI_Setup/LangugeMain"));
        // Picking Languge0 closes the list, re-renders the open screen in English ("SETTINGS",
        // "OFF") and saves Language 0, which the title also uses.
        Click("UI_Setup/LangugeMain/Languge0");
        Assert.False(Shown("UI_Setup/LangugeMain"));
        Assert.Equal("SETTINGS", TextOf("UI_Setup/Logo/Text"));
        Assert.Equal("OFF", TextOf("UI_Setup/CommonButton/Music/BG/Open"));
        Assert.True(Saved("Language", 0));

        Click("UI_Setup/Play");
        Assert.True(Shown("UI_Start"));
        Assert.Equal("DRAG IT!", TextOf("UI_Start/effects_drag_UI/DRAGIT"));
    }

    [Fact]
    public void EscapeAsksBeforeQuittingAndCancelCloses()
    {
        StartRound();
        // Escape opens a quit dialog under UI_Ofen and closes touch. CANCEL hides the dialog and
        // reopens touch.
        Commands.Key(KeyCode.Escape);
        Assert.True(Shown("UI_Ofen/Quit"));
        Assert.False(GameTouch.OpenTouch);
        Assert.Equal(GameData.Language_List[1].Quit + "?", TextOf("UI_Ofen/Quit/Title"));
        Assert.Equal(GameData.Language_List[1].DO_NOT_LEAVE, TextOf("UI_Ofen/Quit/Text"));

        Click("UI_Ofen/Quit/CANCEL");
        Assert.False(Shown("UI_Ofen/Quit"));
        Assert.True(GameTouch.OpenTouch);

        Commands.Key(KeyCode.Escape);
        Click("UI_Ofen/Quit/OK");
        // OK quits, and the prefs file is on disk afterwards.
        Assert.True(Engine.HasQuit);
        Assert.True(File.Exists(PrefsFile));
    }

    [Fact]
    public void EscapeTwiceASecondApartSavesAndQuits()
    {
        StartRound();
        Commands.Key(KeyCode.Escape);
        // Two presses with no time between them do not quit. Only the press that comes 1 s after
        // the previous one quits and saves IsNewPlayer 1.
        Commands.Key(KeyCode.Escape);
        Assert.False(Engine.HasQuit);

        Commands.Wait(1);
        Commands.Key(KeyCode.Escape);
        Assert.True(Engine.HasQuit);
        Assert.True(Saved("IsNewPlayer", 1));
    }
}
