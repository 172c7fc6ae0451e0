// Stand-in for Unity Analytics: events are printed through Engine.Print instead of being sent to Unity's servers.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok
    }

    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName)
        {
            Engine.Print("[Analytics] " + customEventName);
            return AnalyticsResult.Ok;
        }

        /// <summary>
        /// This always answers Ok; Unity Analytics can return other results, such as when it is
        /// disabled or an event has too many parameters.
        /// </summary>
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            StringBuilder line = new StringBuilder("[Analytics] " + customEventName);
            if (eventData != null && eventData.Count > 0)
            {
                line.Append(": ");
                bool first = true;
                foreach (KeyValuePair<string, object> pair in eventData)
                {
                    if (!first)
                    {
                        line.Append(", ");
                    }
                    line.Append(pair.Key).Append('=').Append(pair.Value);
                    first = false;
                }
            }
            Engine.Print(line.ToString());
            return AnalyticsResult.Ok;
        }
    }
}
