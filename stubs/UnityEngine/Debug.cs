// Stand-in for UnityEngine.Debug: log lines go to Engine's output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print("[Log] " + message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Engine.Print("[Warning] " + message);
        }

        public static void LogError(object message)
        {
            Engine.Print("[Error] " + message);
        }

        public static void LogException(Exception exception)
        {
            Engine.ReportException(exception);
        }
    }
}
