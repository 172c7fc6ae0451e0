// Stand-in bookkeeping for the outside services: puts every service stand-in setting and record back to its default (called by Engine.Reset).
namespace UnityEngine
{
    internal static class ServiceStandIns
    {
        internal static void Reset()
        {
            UnityEngine.Advertisements.Advertisement.ResetStandIn();
            GooglePlayGames.PlayGamesPlatform.ResetStandIn();
            Social.ResetStandIn();
            EasyMobile.MobileNativeShare.Shared.Clear();
        }
    }
}
