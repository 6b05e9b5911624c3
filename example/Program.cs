using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: plays the commands read from standard input, one a line, and prints what a player
/// would see and hear, with the simulated time.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.listener = what => Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0,7:0.00}s  {1}", Host.time, what));
        if (!Console.IsInputRedirected) Console.WriteLine(Game.Usage);
        var game = new Game();
        for (string line; (line = Console.ReadLine()) != null; )
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            string answer = game.Play(line);
            if (answer != null) Console.WriteLine(answer);
        }
    }
}
