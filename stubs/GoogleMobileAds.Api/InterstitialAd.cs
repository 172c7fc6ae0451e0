// Stand-in for AdMob's InterstitialAd: LoadAd marks it loaded, Show prints and uses it up, Destroy releases it; no ad is fetched or displayed.
namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            UnityEngine.Engine.Print("[AdMob] interstitial " + adUnitId + " loaded");
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
            {
                UnityEngine.Engine.Print("[AdMob] interstitial " + adUnitId + " not loaded");
                return;
            }
            // An interstitial can be shown once; a new one has to be loaded afterwards.
            loaded = false;
            UnityEngine.Engine.Print("[AdMob] showing interstitial " + adUnitId);
        }

        public void Destroy()
        {
            loaded = false;
        }
    }
}
