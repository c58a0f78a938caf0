/*
 * The host's part of a player: typed commands that press keys, drag, click and wait on the engine
 * stand-in, and "show", which prints what the screen would show.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    public const string Help = "commands: wait S | drag X1 Y1 X2 Y2 | touch X1 Y1 X2 Y2 | click PATH | key NAME | focus off|on | show | quit";

    /// <summary>
    /// Runs one command line and prints what it did not do, and why.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (RunWaitOrKey(words))
        {
            return;
        }
        float[] n = Numbers(words);
        string command = words.Length > 0 ? words[0] : "";
        if ((command == "drag" || command == "touch") && n != null && n.Length == 4)
        {
            Drag(new Vector2(n[0], n[1]), new Vector2(n[2], n[3]), command == "touch");
        }
        else if (command == "click" && words.Length == 2)
        {
            string error = Click(words[1]);
            if (error != null)
            {
                Console.WriteLine(error);
            }
        }
        else if (command == "focus" && words.Length == 2 && (words[1] == "on" || words[1] == "off"))
        {
            Engine.SetFocus(words[1] == "on");
            Engine.Frame();
        }
        else if (command == "show" && words.Length == 1)
        {
            Show();
        }
        else if (command == "quit" && words.Length == 1)
        {
            Application.Quit();
        }
        else
        {
            Console.WriteLine("unknown command: " + line + " (" + Help + ")");
        }
    }

    /// <summary>
    /// Runs wait or key, which every scene of the host takes, from a command line's words; false,
    /// and nothing done, for any other command or a bad value.
    /// </summary>
    public static bool RunWaitOrKey(string[] words)
    {
        if (words.Length != 2)
        {
            return false;
        }
        float[] n = Numbers(words);
        if (words[0] == "wait" && n != null)
        {
            Wait(n[0]);
            return true;
        }
        if (words[0] == "key" && Enum.IsDefined(typeof(KeyCode), words[1]))
        {
            Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
            return true;
        }
        return false;
    }

    /// <summary>
    /// The numbers that follow the command word, or null if one of them is not a number.
    /// </summary>
    public static float[] Numbers(string[] words)
    {
        float[] numbers = new float[Math.Max(words.Length - 1, 0)];
        for (int i = 0; i < numbers.Length; i++)
        {
            if (!float.TryParse(words[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]))
            {
                return null;
            }
        }
        return numbers;
    }

    /// <summary>
    /// Runs the frames of that many seconds; game time moves less while Time.timeScale is below 1.
    /// </summary>
    public static void Wait(float seconds)
    {
        int frames = (int)Math.Round(seconds * (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30));
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// Presses at from (screen pixels), moves to to over six frames and lets go, with the mouse or
    /// one finger.
    /// </summary>
    public static void Drag(Vector2 from, Vector2 to, bool finger)
    {
        const int moves = 6;
        for (int i = 0; i <= moves + 1; i++)
        {
            Vector2 at = from + (to - from) * (Math.Min(i, moves) / (float)moves);
            if (finger)
            {
                Input.SetTouch(i == 0 ? TouchPhase.Began : i > moves ? TouchPhase.Ended : TouchPhase.Moved, at);
            }
            else
            {
                Input.mousePosition = at;
                Input.SetMouseButton(i <= moves);
            }
            Engine.Frame();
        }
    }

    /// <summary>
    /// Clicks the object at path, which starts with a screen's name: "UI_Stop/Continue", or
    /// "UI_Start" for the title screen itself. Gives why not, or null.
    /// </summary>
    public static string Click(string path)
    {
        Transform target = Find(path);
        if (target == null)
        {
            return "no such object: " + path;
        }
        if (!Engine.Click(target.gameObject))
        {
            return "hidden: " + path;
        }
        Engine.Frame();
        return null;
    }

    /// <summary>
    /// The object of a screen at path, as Click takes it, or null.
    /// </summary>
    public static Transform Find(string path)
    {
        int slash = path.IndexOf('/');
        Transform screen = UI_Manager._Ins.transform.Find((slash < 0 ? path : path.Substring(0, slash)) + "(Clone)");
        return screen != null && slash >= 0 ? screen.Find(path.Substring(slash + 1)) : screen;
    }

    public static void Key(KeyCode key)
    {
        Input.SetKey(key, true);
        Engine.Frame();
        Input.SetKey(key, false);
        Engine.Frame();
    }

    /// <summary>
    /// Prints each text that the open screens show, as "path: text", then the score, the best
    /// score, and where the ball and the baskets are.
    /// </summary>
    public static void Show()
    {
        foreach (Transform screen in UI_Manager._Ins.transform)
        {
            foreach (Text text in screen.GetComponentsInChildren<Text>())
            {
                if (text.text.Length > 0 && text.color.a > 0 && text.transform.lossyScale.x != 0)
                {
                    Console.WriteLine(PathOf(text.transform) + ": " + text.text);
                }
            }
        }
        Player player = Player._Ins;
        Console.WriteLine("score " + GameData.Score + ", best " + GameData.HighScore);
        Console.WriteLine("ball " + Where(player.nBall.gameObject));
        Console.WriteLine("basket " + Where(player.NowBasket.gameObject) + ", next basket " + Where(player.NextBasket.gameObject));
    }

    static string PathOf(Transform t)
    {
        string name = t.name.Replace("(Clone)", "");
        return t.parent == UI_Manager._Ins.transform ? name : PathOf(t.parent) + "/" + name;
    }

    static string Where(GameObject go)
    {
        return go.activeInHierarchy ? go.name + " at " + (Vector2)go.transform.position : go.name + " hidden";
    }
}
