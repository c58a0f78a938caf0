/*
 * The start of the game on the engine stand-in: builds the main scene, lets the start sequence run
 * to the title screen, then plays the commands read from standard input, one a line, each echoed
 * before what it prints. The end of the input quits the game as Application.Quit does.
 */
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Engine.Reset();
        Scene.Build();
        Commands.Wait(3);
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + line);
            Commands.Run(line);
        }
        if (!Engine.HasQuit)
        {
            Application.Quit();
        }
    }
}
