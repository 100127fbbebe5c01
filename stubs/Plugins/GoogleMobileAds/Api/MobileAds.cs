// Stand-in for Google Mobile Ads' MobileAds: the SDK's start with the app id (no network: it does nothing).
namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }
}
