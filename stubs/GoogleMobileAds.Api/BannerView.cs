// Stand-in for AdMob's BannerView: loading, showing and hiding only set flags and print; no banner is fetched or drawn.
namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        private readonly string adUnitId;
        private readonly AdSize size;
        private readonly AdPosition position;

        public bool IsLoaded { get; private set; }
        public bool IsShown { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            size = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            IsLoaded = true;
            IsShown = true;
            UnityEngine.Engine.Print("[AdMob] banner " + adUnitId + " loaded (" + size + ", " + position + ")");
        }

        public void Show()
        {
            IsShown = true;
            UnityEngine.Engine.Print("[AdMob] banner " + adUnitId + " shown");
        }

        public void Hide()
        {
            IsShown = false;
            UnityEngine.Engine.Print("[AdMob] banner " + adUnitId + " hidden");
        }

        public void Destroy()
        {
            IsLoaded = false;
            IsShown = false;
            UnityEngine.Engine.Print("[AdMob] banner " + adUnitId + " destroyed");
        }
    }
}
