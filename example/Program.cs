using System;

/// <summary>
/// The start: builds the scenes, loads scene 0 and plays the typed commands, one a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.Write(Host.Start());
        string line;
        while (!UnityEngine.Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.Write(Host.Run(line));
        }
    }
}
