using System;

/// <summary>
/// The game's start: dotnet run --project example -- [scene], then one command a line on standard
/// input (see README.md).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        var host = new Host(args.Length > 0 ? args[0] : "scene_main_menu");
        string line;
        while (!UnityEngine.Engine.quit && (line = Console.ReadLine()) != null)
        {
            string answer = host.Do(line);
            if (answer != null) Console.WriteLine("> " + answer);
        }
    }
}
