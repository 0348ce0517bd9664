using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: dotnet run --project example -- [MainMenu|Garage], then commands on standard input,
/// one a line, until the end of input or quit.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string first = args.Length > 0 ? args[0] : "MainMenu";
        if (first != "MainMenu" && first != "Garage")
        {
            Console.Error.WriteLine("usage: example [MainMenu|Garage]");
            return 2;
        }
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Game.realTime = true;
        Game.Start(first);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Game.Command(line);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("error: " + e.GetBaseException().Message);
            }
        }
        return 0;
    }
}
