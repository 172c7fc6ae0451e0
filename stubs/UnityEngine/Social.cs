// Stand-in for UnityEngine.Social: forwards to Social.Active, which defaults to a local platform that refuses sign-in (no Game Center or other service).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        private static ISocialPlatform active;

        public static ISocialPlatform Active
        {
            get
            {
                if (active == null)
                {
                    active = new LocalPlatform();
                }
                return active;
            }
            set
            {
                active = value;
            }
        }

        public static ILocalUser localUser => Active.localUser;

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        internal static void ResetStandIn()
        {
            active = null;
        }
    }
}
