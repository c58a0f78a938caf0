/*
 * What every test shares: a fresh stand-in with PlayerPrefs in a temporary file, the game's static
 * state put back, the printed lines caught, and the scene of examples/Host played as a player
 * plays it. The game's state is static, so the tests run one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    protected readonly string PrefsFile = Path.GetTempFileName();

    protected GameTest()
    {
        File.Delete(PrefsFile);
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", PrefsFile);
        Engine.Reset();
        GameData.Spacing_X_List.Clear();
        GameData.Spacing_Y_List.Clear();
        GameTouch.OpenTouch = true;
        GameTouch._InputStartEvent = GameTouch._InputMoveEvent = GameTouch._InputEndEvent = GameTouch._InputEscapeEvent = null;
        GameSDKMsgManager._GameSDK_ADS_Finish = GameSDKMsgManager._GameSDK_ADS_Skipped = null;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PrefsFile);
    }

    /// <summary>
    /// What the game and the stand-ins printed since the last ClearOutput.
    /// </summary>
    protected string Output { get { return output.ToString(); } }

    protected void ClearOutput()
    {
        output.GetStringBuilder().Clear();
    }

    /// <summary>
    /// Saves a player's data as the game does, for the next StartGame to read.
    /// </summary>
    protected static void SaveGame(int best, int sound, int vibrate, int language, int newPlayer)
    {
        PlayerPrefs.SetString("File", "saved");
        GameData.HighScore = best;
        GameData.IsOpenMusic = sound;
        GameData.IsOpenVibrate = vibrate;
        GameData.Language = language;
        GameData.IsNewPlayer = newPlayer;
        ConfigLoad.WriteGameData();
    }

    /// <summary>
    /// Builds the scene of examples/Host and runs its start sequence to the title screen, with the
    /// saved data as a new run of the program has it.
    /// </summary>
    protected void StartGame()
    {
        GameData.HighScore = 0;
        GameData.IsOpenMusic = GameData.IsOpenVibrate = GameData.IsNewPlayer = 1;
        GameData.Language = 0;
        Engine.Reset();
        Scene.Build();
        Commands.Wait(3);
    }

    /// <summary>
    /// Starts the game and presses on the title screen.
    /// </summary>
    protected void StartRound()
    {
        StartGame();
        Click("UI_Start");
    }

    protected static void Click(string path)
    {
        Assert.Null(Commands.Click(path));
    }

    /// <summary>
    /// The README's drag, which scores in the next basket from the first.
    /// </summary>
    protected static void Shoot()
    {
        Commands.Drag(new Vector2(540, 1200), new Vector2(470, 900), false);
        Commands.Wait(2.5f);
    }

    /// <summary>
    /// Presses at the first point and moves to the second without letting go.
    /// </summary>
    protected static void Hold(float x1, float y1, float x2, float y2)
    {
        Input.SetMouseButton(true);
        Input.mousePosition = new Vector3(x1, y1);
        Engine.Frame();
        Input.mousePosition = new Vector3(x2, y2);
        Engine.Frame();
    }

    protected static void Release()
    {
        Input.SetMouseButton(false);
        Engine.Frame();
    }

    /// <summary>
    /// Puts the ball at x, y, moving at vx, vy, and lets the game run for the given seconds.
    /// </summary>
    protected static void Throw(float x, float y, float vx, float vy, float seconds)
    {
        Ball ball = Player.nBall;
        ball.transform.parent = Player.transform;
        ball.transform.position = new Vector3(x, y);
        ball.My_Rigid2D.simulated = true;
        ball.My_Rigid2D.velocity = new Vector2(vx, vy);
        Commands.Wait(seconds);
    }

    protected bool Saved(string key, int value)
    {
        return File.ReadAllText(PrefsFile).Contains(key + "\t" + value + "\n");
    }

    protected static GameObject Screen(string name)
    {
        return Commands.Find(name).gameObject;
    }

    protected static string TextOf(string path)
    {
        return Commands.Find(path).GetComponent<Text>().text;
    }

    protected static bool Shown(string path)
    {
        return Commands.Find(path).gameObject.activeInHierarchy;
    }

    protected static Player Player { get { return global::Player._Ins; } }
}
