/*
 * The scene of the parts that the main scene does not hold, built in code as a user's scene would
 * hold them, with the user's side of their hooks: each hook prints a line. Build runs the first
 * frame, so that every part has started before a command comes, as in Unity. Run plays the commands
 * of this scene; Program builds it in place of the main scene when started with "parts".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CommonWorkFlow;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Parts
{
    public const string Help = "commands: wait S | key NAME | click Switch | press Switch | release Switch | spectrum V1 V2 ... | listen KEY | send KEY N | unlisten KEY | show";

    static readonly string[] Names = { "wait", "key", "click", "press", "release", "spectrum", "listen", "send", "unlisten", "show" };

    public static Basics Basics;
    public static Sequences Sequences;
    public static Example Example;
    public static InputManager Keyboard;
    public static SliderButton Switch;
    public static CommonFlowEventMonitor Hub;

    /// <summary>
    /// The hub's keys that the commands have named, in the order of their first use.
    /// </summary>
    static readonly List<string> keys = new List<string>();

    public static void Build()
    {
        Basics = new GameObject("Basics").AddComponent<Basics>();
        Basics.cubeA = new GameObject("CubeA").transform;
        Basics.cubeB = new GameObject("CubeB").transform;
        Basics.cubeB.position = new Vector3(1, 1, 0);
        Sequences = new GameObject("Sequences").AddComponent<Sequences>();
        Sequences.target = new GameObject("Target").transform;
        Example = new GameObject("Example").AddComponent<Example>();

        Keyboard = new GameObject("InputManager").AddComponent<InputManager>();
        Keyboard._ButtonLeftDown = () => Console.WriteLine("[input] A held");
        Keyboard._ButtonLeft = () => Console.WriteLine("[input] A released");
        Keyboard._ButtonRightDown = () => Console.WriteLine("[input] S held");
        Keyboard._ButtonRight = () => Console.WriteLine("[input] S released");
        Keyboard._Button_Move = id => Console.WriteLine("[input] move " + id);
        Keyboard._BUtton_Back = () => Console.WriteLine("[input] back");

        Switch = SliderSwitch();
        Hub = new GameObject("Hub").AddComponent<CommonFlowEventMonitor>();
        keys.Clear();
        Engine.Frame();
    }

    /// <summary>
    /// A switch 100 wide with a track 20 wide, so that the handle slides from 0 to 120; it shows
    /// its off sprites, fades while pressed, and its OnChange prints the new value.
    /// </summary>
    static SliderButton SliderSwitch()
    {
        RectTransform rect = Rect("Switch", null, 100);
        SliderButton slider = rect.gameObject.AddComponent<SliderButton>();
        slider.BgImg = rect.gameObject.AddComponent<Image>();
        slider.handleParent = Rect("Track", rect, 20);
        slider.handle = Rect("Handle", slider.handleParent, 40);
        slider.handleImg = slider.handle.gameObject.AddComponent<Image>();
        slider.BgHighlightedSprite = slider.BgImg.sprite = new Sprite("bg_off");
        slider.BgPressedSprite = new Sprite("bg_on");
        slider.handleHighlightedSprite = slider.handleImg.sprite = new Sprite("handle_off");
        slider.handlePressedSprite = new Sprite("handle_on");
        slider.lucency = true;
        slider.OnChange.AddListener(() => Console.WriteLine("[switch] " + slider.value));
        return slider;
    }

    static RectTransform Rect(string name, Transform parent, float width)
    {
        RectTransform rect = new GameObject(name).AddComponent<RectTransform>();
        rect.parent = parent;
        rect.sizeDelta = new Vector2(width, 40);
        return rect;
    }

    /// <summary>
    /// Runs one command line of this scene and prints what it did not do, and why.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (Commands.RunWaitOrKey(words))
        {
            return;
        }
        float[] n = Commands.Numbers(words);
        string command = words.Length > 0 ? words[0] : "";
        string name = words.Length == 2 ? words[1] : null;
        int id;
        if (command == "click" && name == "Switch")
        {
            Engine.Click(Switch.gameObject);
            Engine.Frame();
        }
        else if (command == "press" && name == "Switch")
        {
            Switch.OnPointerDown(new PointerEventData());
        }
        else if (command == "release" && name == "Switch")
        {
            Switch.OnPointerUp(new PointerEventData());
        }
        else if (command == "spectrum" && n != null && n.Length > 0)
        {
            Example.gameObject.SendMessage("onSpectrum", n);
        }
        else if (command == "listen" && name != null)
        {
            Use(name);
            Hub.AddDBEventListener(name, Heard);
        }
        else if (command == "send" && words.Length == 3 && int.TryParse(words[2], out id))
        {
            Use(words[1]);
            Hub.DispatchDBEvent(words[1], new CEventObj { PlayerID = id });
        }
        else if (command == "unlisten" && name != null)
        {
            Use(name);
            Hub.RemoveDBEventListener(name, Heard);
        }
        else if (command == "show" && words.Length == 1)
        {
            Show();
        }
        else
        {
            Console.WriteLine((Array.IndexOf(Names, command) >= 0 ? "bad or missing value: " : "unknown command: ") + line + " (" + Help + ")");
        }
    }

    /// <summary>
    /// The listener of the hub that listen adds: prints the key and the event's PlayerID.
    /// </summary>
    static void Heard(string key, CEventObj e)
    {
        Console.WriteLine("[hub] " + key + " " + e.PlayerID);
    }

    static void Use(string key)
    {
        if (!keys.Contains(key))
        {
            keys.Add(key);
        }
    }

    /// <summary>
    /// Prints where the cubes and the target are, the switch's state, and whether the hub has a
    /// listener for each key named so far.
    /// </summary>
    public static void Show()
    {
        Transform target = Sequences.target;
        Console.WriteLine("CubeA at " + Basics.cubeA.position + ", CubeB at " + Basics.cubeB.position);
        Console.WriteLine("Target at " + target.position + ", rotation " + target.rotation + ", scale " + target.localScale);
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Switch value {0:F2}, handle x {1:F2}, sprites {2} {3}, alpha {4:F2} {5:F2}",
            Switch.value, Switch.handle.anchoredPosition.x, Switch.BgImg.sprite, Switch.handleImg.sprite, Switch.BgImg.color.a, Switch.handleImg.color.a));
        foreach (string key in keys)
        {
            Console.WriteLine("hub " + key + ": " + (Hub.HasDBEventListent(key) ? "listened to" : "no listener"));
        }
    }
}
