using System;
using UnityEngine;

/// <summary>
/// How the host starts the game: the platform and system language the engine reports, the folder
/// that stands for Application.persistentDataPath, whether the Play Games sign-in is refused, and
/// whether the debug panel is on.
/// </summary>
public sealed class HostOptions
{
    public const string Usage = "usage: Host [--platform Android] [--lang Spanish] [--data DIR] [--signin refuse] [--debug]";

    public RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
    public SystemLanguage language = SystemLanguage.English;
    public string dataFolder = "save";
    public bool signInRefused;
    public bool debug;

    /// <summary>
    /// Reads the command line; throws ArgumentException (with the usage line) on anything else.
    /// </summary>
    public static HostOptions Parse(string[] args)
    {
        HostOptions o = new HostOptions();
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--platform":
                    o.platform = ParseEnum<RuntimePlatform>(Value(args, ref i));
                    break;
                case "--lang":
                    o.language = ParseEnum<SystemLanguage>(Value(args, ref i));
                    break;
                case "--data":
                    o.dataFolder = Value(args, ref i);
                    break;
                case "--signin":
                    string answer = Value(args, ref i);
                    if (answer != "refuse" && answer != "accept")
                    {
                        throw new ArgumentException("--signin takes refuse or accept\n" + Usage);
                    }
                    o.signInRefused = answer == "refuse";
                    break;
                case "--debug":
                    o.debug = true;
                    break;
                default:
                    throw new ArgumentException("unknown argument " + args[i] + "\n" + Usage);
            }
        }
        return o;
    }

    private static string Value(string[] args, ref int i)
    {
        if (i + 1 >= args.Length)
        {
            throw new ArgumentException(args[i] + " needs a value\n" + Usage);
        }
        i++;
        return args[i];
    }

    private static T ParseEnum<T>(string text) where T : struct, Enum
    {
        T value;
        if (!Enum.TryParse(text, true, out value) || !Enum.IsDefined(typeof(T), value))
        {
            throw new ArgumentException("unknown " + typeof(T).Name + " " + text + "\n" + Usage);
        }
        return value;
    }
}
