// The host's part of the example: what the engine's player and the device would do. It registers
// the scenes, loads scene 0 and runs the player loop, reading one device input command a line from
// standard input (see README.md). The first argument is the data folder (default: ./data).
using System;
using System.IO;

public static class Program
{
    public static void Main(string[] args)
    {
        string data = Path.GetFullPath(args.Length > 0 ? args[0] : "data");
        Scenes.Start(data);
        Console.WriteLine("data folder: " + data);
        Shell shell = new Shell(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!shell.Run(line)) break;
        }
    }
}
