using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the host as its user does, in a data folder of its own, and keeps what it prints.
/// </summary>
public sealed class TestGame : IDisposable
{
    public readonly StringWriter Log = new StringWriter();
    public readonly HostOptions Options;
    public Host Host { get; private set; }

    public TestGame(Action<HostOptions> configure = null)
    {
        Options = new HostOptions { dataFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")) };
        configure?.Invoke(Options);
        Engine.Output = Log;
        Host = Host.Start(Options);
    }

    public string Output
    {
        get { return Log.ToString(); }
    }

    /// <summary>Quits and starts the host again on the same data folder, as a player reopening the app.</summary>
    public void Restart()
    {
        Engine.Quit();
        Host = Host.Start(Options);
    }

    /// <summary>From the logo to the main menu.</summary>
    public TestGame ToMenu()
    {
        Host.Wait(5.5f);
        Assert.Equal(GameState.MainMenu, GameManager.Instance.state);
        return this;
    }

    /// <summary>How many printed lines hold the text.</summary>
    public int Lines(string text)
    {
        return Output.Split('\n').Count(l => l.Contains(text));
    }

    public string Screen()
    {
        return Host.Show();
    }

    /// <summary>The tutorial counts as done, so Play goes straight into a round.</summary>
    public TestGame SkipTutorial()
    {
        PlayerPrefs.SetInt("TutorialDone", 1);
        TutorialManager.Instance.LoadData();
        return this;
    }

    public static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    /// <summary>Reads a private field of a game object, as the inspector shows it.</summary>
    public static T Get<T>(object target, string field)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (f != null)
            {
                return (T)f.GetValue(target);
            }
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }

    public void Dispose()
    {
        Engine.Output = Console.Out;
        Assert.Empty(Engine.Exceptions);
        Engine.Reset();
        if (Directory.Exists(Options.dataFolder))
        {
            Directory.Delete(Options.dataFolder, true);
        }
    }
}
