// Stand-in for AdMob's BannerView: loading only prints; no banner is fetched or drawn.
namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        private readonly string adUnitId;
        private readonly AdSize size;
        private readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            size = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            UnityEngine.Engine.Print("[AdMob] banner " + adUnitId + " loaded (" + size + ", " + position + ")");
        }
    }
}
