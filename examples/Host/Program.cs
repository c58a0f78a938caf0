/*
 * The start of the game on the engine stand-in: builds the main scene, lets the start sequence run
 * to the title screen, then plays the commands read from standard input, one a line, each echoed
 * before what it prints. The end of the input quits the game as Application.Quit does. Started with
 * the argument "parts", it builds and plays the scene of the parts (Parts.cs) instead.
 */
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Engine.Reset();
        Action<string> run = Commands.Run;
        if (args.Length > 0 && args[0] == "parts")
        {
            Parts.Build();
            run = Parts.Run;
        }
        else
        {
            Scene.Build();
            Commands.Wait(3);
        }
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + line);
            run(line);
        }
        if (!Engine.HasQuit)
        {
            Application.Quit();
        }
    }
}
