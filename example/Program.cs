// The start: plays the Unity player's part. It builds the scene, runs frames, 60 to a second, and
// reads typed commands until quit, the game's Exit or the end of input.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Console.WriteLine(Commands.Help);
        GameScene.Build();
        Host.Frame();
        Console.Write(Commands.Run("show"));

        var typed = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                typed.Add(line);
            }
            typed.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();

        while (!Application.quitRequested && !typed.IsCompleted)
        {
            string line;
            while (!Application.quitRequested && typed.TryTake(out line))
            {
                try
                {
                    Console.Write(Commands.Run(line));
                }
                catch (Exception e)
                {
                    Console.WriteLine((e.InnerException ?? e).Message);
                }
            }
            Host.Frame();
            Thread.Sleep(1000 / 60);
        }
    }
}
