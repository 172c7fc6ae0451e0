// Stand-in for UnityEngine.Debug: log lines go to Engine's output.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print("[Log] " + message);
        }

        public static void LogWarning(object message)
        {
            Engine.Print("[Warning] " + message);
        }

        public static void LogError(object message)
        {
            Engine.Print("[Error] " + message);
        }
    }
}
