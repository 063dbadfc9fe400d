using System;
using System.IO;

/// <summary>
/// The start: reads commands from standard input, one a line, and prints what the game logs and
/// a state line after each command. Options: --prefs FILE (the saved preferences, kept between
/// runs) and --data FOLDER (the app's data folder).
/// </summary>
static class Program
{
    static int Main(string[] args)
    {
        string prefs = "player-prefs.json";
        string data = "player-data";
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--prefs") prefs = args[i + 1];
            else if (args[i] == "--data") data = args[i + 1];
            else
            {
                Console.Error.WriteLine("usage: Player [--prefs FILE] [--data FOLDER]");
                return 2;
            }
        }
        Session session = new Session(prefs, Path.GetFullPath(data), Console.Out);
        Console.WriteLine(session.State());
        Console.WriteLine("Type help for the commands.");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            if (!session.Run(line)) break;
        }
        return 0;
    }
}
