// Stand-in for Google Mobile Ads' AdPosition: the screen edge a banner sits on.
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
    }
}
