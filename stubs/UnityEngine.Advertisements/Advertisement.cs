// Stand-in for Unity Ads: no video is played; Show prints the zone, records it in ShownZones and answers with the static Result.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>Host/test setting: whether IsReady answers true (default true).</summary>
        public static bool Ready = true;

        /// <summary>Host/test setting: the result every shown ad reports (default Finished).</summary>
        public static ShowResult Result = ShowResult.Finished;

        /// <summary>Zones shown so far, in order.</summary>
        public static readonly List<string> ShownZones = new List<string>();

        public static bool IsReady(string placementId)
        {
            return Ready;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result;
            if (Ready)
            {
                Engine.Print("[Ads] showing " + placementId);
                ShownZones.Add(placementId);
                result = Result;
            }
            else
            {
                Engine.Print("[Ads] " + placementId + " not ready");
                result = ShowResult.Failed;
            }
            Engine.Print("[Ads] " + placementId + " result " + result);
            showOptions?.resultCallback?.Invoke(result);
        }

        internal static void ResetStandIn()
        {
            Ready = true;
            Result = ShowResult.Finished;
            ShownZones.Clear();
        }
    }
}
