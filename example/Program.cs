using System;
using UnityEngine;

/// <summary>
/// Starts the game in the host and feeds it the commands read from standard input, one a line,
/// until `quit`, the end of the input, or the game quitting itself.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        HostOptions options;
        try
        {
            options = HostOptions.Parse(args);
        }
        catch (ArgumentException e)
        {
            Console.Error.WriteLine(e.Message);
            return 2;
        }

        Host host = Host.Start(options);
        string line;
        while (!host.Done && (line = Console.In.ReadLine()) != null)
        {
            Engine.Print("> " + line);
            host.Execute(line);
        }
        Engine.Quit();
        return 0;
    }
}
