// Stand-in for AdMob's AdPosition: where a banner would sit on screen (only printed).
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }
}
