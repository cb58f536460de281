// Starts the game on the main menu and plays it from commands on standard input, one a line:
// click NAME, button NAME, drag X1 X2, slide NAME VALUE, menu MENU ELEMENT, key K, wait SECONDS,
// quit.
using System;
using System.IO;

public static class Program
{
    public static void Main()
    {
        string dataPath = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "persistentData");
        Directory.CreateDirectory(dataPath);
        Scenes.Boot(dataPath);
        Scenes.Run(0.5f);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line);
            if (!Scenes.Do(line)) break;
        }
    }
}
