/*
 * The game's start: registers the four scenes in build order with the player, loads the first and
 * hands over to the typed commands. It takes the screen size (WIDTHxHEIGHT, 1080x1920 by default)
 * and the data folder ("data" by default) as arguments.
 */
using System;
using System.IO;
using UnityEngine;

public static class GameStart
{
    static void Main(string[] args)
    {
        Open(args);
        Player.Run(Console.In);
    }

    public static void Open(string[] args)
    {
        int width = 1080, height = 1920;
        string dataFolder = "data";
        foreach (string arg in args)
        {
            string[] size = arg.Split('x');
            if (size.Length == 2 && int.TryParse(size[0], out int w) && int.TryParse(size[1], out int h))
            {
                width = w;
                height = h;
            }
            else
            {
                dataFolder = arg;
            }
        }
        Directory.CreateDirectory(dataFolder);
        Player.Open(width, height, Path.GetFullPath(dataFolder),
            ("Cover", Scenes.Cover), ("LS", Scenes.LS), ("Dressup", Scenes.Dressup), ("AllGirls", Scenes.AllGirls));
    }
}
