// Stand-in for Unity's default local social platform: refuses sign-in and every report, printing what was asked.
using System;

namespace UnityEngine.SocialPlatforms
{
    internal sealed class LocalPlatform : ISocialPlatform
    {
        private sealed class LocalUser : ILocalUser
        {
            private readonly LocalPlatform platform;

            public LocalUser(LocalPlatform platform)
            {
                this.platform = platform;
            }

            public bool authenticated => false;

            public void Authenticate(Action<bool> callback)
            {
                platform.Authenticate(this, callback);
            }
        }

        private readonly LocalUser user;

        public LocalPlatform()
        {
            user = new LocalUser(this);
        }

        public ILocalUser localUser => user;

        public void Authenticate(ILocalUser user, Action<bool> callback)
        {
            // Unity's local platform signs the user in; this one always refuses.
            Engine.Print("[Social] local platform: sign-in refused");
            callback?.Invoke(false);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Engine.Print("[Social] local platform: ReportScore " + board + " " + score + " refused (not signed in)");
            callback?.Invoke(false);
        }
    }
}
