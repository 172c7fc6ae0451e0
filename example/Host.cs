using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity player's part: sets up the engine stand-in, registers the two scenes, loads
/// "Logo", and turns the player's commands (clicks, mouse, touch, keys, waiting) into engine input
/// and frames. Everything it prints goes through Engine.Print.
/// </summary>
public sealed class Host
{
    public const string Usage = "commands: wait S | show | click NAME | left X Y S | right X Y | touch X Y S | key NAME | quit";

    public HostOptions Options { get; }

    /// <summary>True after `quit` or once the game asked to quit (Application.Quit).</summary>
    public bool Done => quitCommand || Engine.QuitRequested;

    private bool quitCommand;

    private Host(HostOptions options)
    {
        Options = options;
    }

    public static Host Start(HostOptions o)
    {
        Engine.Reset();
        Engine.Platform = o.platform;
        Engine.Language = o.language;
        Engine.DataPath = Path.GetFullPath(o.dataFolder);
        PlayGamesPlatform.SignInAnswer = !o.signInRefused;

        Engine.RegisterScene("Logo", Scenes.BuildLogo);
        Engine.RegisterScene("Main", () => Scenes.BuildMain(o.debug));

        // As in the project's Script Execution Order settings: these three are read by other
        // scripts' Awake (LanguageStrings.Instance, GameManager.Instance, SaveManager.Instance).
        Engine.SetExecutionOrder(typeof(LanguageStrings), -300);
        Engine.SetExecutionOrder(typeof(GameManager), -200);
        Engine.SetExecutionOrder(typeof(SaveManager), -100);

        Engine.LoadScene("Logo");
        return new Host(o);
    }

    /// <summary>
    /// Runs one command line. Unknown or malformed commands print the usage line.
    /// </summary>
    public void Execute(string line)
    {
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        try
        {
            switch (words[0].ToLowerInvariant())
            {
                case "wait" when words.Length == 2:
                    Wait(Number(words[1]));
                    return;
                case "show" when words.Length == 1:
                    Engine.Print(Show());
                    return;
                case "click" when words.Length == 2:
                    Click(words[1]);
                    return;
                case "left" when words.Length == 4:
                    Left(Number(words[1]), Number(words[2]), Number(words[3]));
                    return;
                case "right" when words.Length == 3:
                    Right(Number(words[1]), Number(words[2]));
                    return;
                case "touch" when words.Length == 4:
                    Touch(Number(words[1]), Number(words[2]), Number(words[3]));
                    return;
                case "key" when words.Length == 2:
                    Key(words[1]);
                    return;
                case "quit" when words.Length == 1:
                    quitCommand = true;
                    return;
            }
        }
        catch (FormatException)
        {
        }
        catch (ArgumentException)
        {
        }
        Engine.Print(Usage);
    }

    public void Wait(float s)
    {
        Engine.Run(s);
    }

    /// <summary>
    /// Presses the first active Button whose GameObject has this name, as the EventSystem would.
    /// </summary>
    public void Click(string name)
    {
        foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
        {
            if (button.gameObject.name == name && button.isActiveAndEnabled && button.interactable)
            {
                try
                {
                    button.onClick.Invoke();
                }
                catch (Exception e)
                {
                    // As Unity's event system does: the error is logged and the game goes on.
                    Engine.Exceptions.Add(e);
                    Engine.Print("[Exception] " + e);
                }
                return;
            }
        }
        Engine.Print(name + " isn't on screen");
    }

    /// <summary>Left mouse button held at a screen point for s seconds, then released.</summary>
    public void Left(float x, float y, float s)
    {
        Engine.SetMousePosition(new Vector3(x, y, 0f));
        Engine.SetMouseButton(0, true);
        RunAtLeastOneFrame(s);
        Engine.SetMouseButton(0, false);
        Engine.Frame();
    }

    /// <summary>Right mouse click (one frame down, one frame up) at a screen point.</summary>
    public void Right(float x, float y)
    {
        Engine.SetMousePosition(new Vector3(x, y, 0f));
        Engine.SetMouseButton(1, true);
        Engine.Frame();
        Engine.SetMouseButton(1, false);
        Engine.Frame();
    }

    /// <summary>One finger on a screen point for s seconds, then lifted.</summary>
    public void Touch(float x, float y, float s)
    {
        Engine.SetTouch(0, new Vector2(x, y));
        RunAtLeastOneFrame(s);
        Engine.ReleaseTouch(0);
        Engine.Frame();
    }

    /// <summary>A key pressed for one frame, e.g. "Escape".</summary>
    public void Key(string name)
    {
        Engine.PressKey(Enum.Parse<KeyCode>(name, true));
        Engine.Frame();
    }

    /// <summary>
    /// The screen as text: the game state, the active texts and buttons, the playing music and
    /// ambience, and the moon, player, enemies and free stars with their screen points.
    /// </summary>
    public string Show()
    {
        StringBuilder sb = new StringBuilder();
        GameManager gameManager = GameManager.Instance;
        sb.Append("state ").Append(gameManager != null ? gameManager.state.ToString() : "-").Append('\n');

        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            if (text.isActiveAndEnabled)
            {
                sb.Append("text ").Append(text.gameObject.name);
                // Faded texts (canvas alpha or colour alpha) say how visible they are.
                float alpha = text.color.a * text.canvasRenderer.GetAlpha();
                if (alpha < 0.995f)
                {
                    sb.Append(" (alpha ").Append(alpha.ToString("0.00", CultureInfo.InvariantCulture)).Append(')');
                }
                sb.Append(": \"").Append(text.text).Append("\"\n");
            }
        }
        foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
        {
            if (button.isActiveAndEnabled)
            {
                sb.Append("button ").Append(button.gameObject.name).Append('\n');
            }
        }
        AppendSound(sb, "music", "musicSource");
        AppendSound(sb, "ambience", "ambienceMusicSource");
        AppendTagged(sb, "moon", "Moon");
        AppendTagged(sb, "player", "Player");
        AppendTagged(sb, "enemy", "Enemy");
        foreach (Star star in UnityEngine.Object.FindObjectsOfType<Star>())
        {
            if (star.gameObject.activeInHierarchy && star.IsFree)
            {
                AppendObject(sb, "star", star.gameObject);
            }
        }
        return sb.ToString().TrimEnd('\n');
    }

    /// <summary>One of SoundManager's sources, while it plays: its clip and its volume.</summary>
    private static void AppendSound(StringBuilder sb, string label, string field)
    {
        SoundManager soundManager = SoundManager.Instance;
        AudioSource source = soundManager != null ? (AudioSource)typeof(SoundManager).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(soundManager) : null;
        if (source != null && source.isPlaying)
        {
            sb.Append(label).Append(' ').Append(source.clip.name).Append(' ').Append(source.volume.ToString("0.00", CultureInfo.InvariantCulture)).Append('\n');
        }
    }

    private static void AppendTagged(StringBuilder sb, string label, string tag)
    {
        foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag))
        {
            if (go.activeInHierarchy)
            {
                AppendObject(sb, label, go);
            }
        }
    }

    private static void AppendObject(StringBuilder sb, string label, GameObject go)
    {
        sb.Append(label).Append(' ').Append(go.name);
        Camera camera = Camera.main;
        if (camera != null)
        {
            Vector3 p = camera.WorldToScreenPoint(go.transform.position);
            sb.Append(" at ").Append(Mathf.RoundToInt(p.x)).Append(' ').Append(Mathf.RoundToInt(p.y));
        }
        sb.Append('\n');
    }

    private static void RunAtLeastOneFrame(float s)
    {
        if (s > 0f)
        {
            Engine.Run(s);
        }
        else
        {
            Engine.Frame();
        }
    }

    private static float Number(string word)
    {
        return float.Parse(word, NumberStyles.Float, CultureInfo.InvariantCulture);
    }
}
