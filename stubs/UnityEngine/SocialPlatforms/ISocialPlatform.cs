// Stand-in for UnityEngine.SocialPlatforms.ISocialPlatform: the interface a social platform (here the Play Games stand-in or the local default) implements.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void Authenticate(ILocalUser user, Action<bool> callback);
    }
}
