// Stand-in for UnityEngine's Application, SystemInfo and Screen: values the host sets through Engine.
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch,
        English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic,
        Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese,
        Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return Engine.Platform; }
        }

        public static SystemLanguage systemLanguage
        {
            get { return Engine.Language; }
        }

        public static int targetFrameRate { get; set; } = -1;

        public static bool isEditor
        {
            // False even for an editor Platform, unlike Unity inside the editor.
            get { return false; }
        }

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(Engine.DataPath);
                return Engine.DataPath;
            }
        }

        public static void OpenURL(string url)
        {
            // Logs the address only; Unity opens it with the system's default handler.
            Engine.Print("[Application] OpenURL " + url);
        }

        public static void Quit()
        {
            Engine.Print("[Application] Quit");
            Engine.QuitRequested = true;
        }
    }

    public static class SystemInfo
    {
        public static string operatingSystem
        {
            get { return Engine.OperatingSystem; }
        }

        public static string deviceUniqueIdentifier
        {
            // One fixed value; Unity gives an identifier per device.
            get { return "host-device-0001"; }
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return Engine.ScreenWidth; }
        }

        public static int height
        {
            get { return Engine.ScreenHeight; }
        }
    }
}
