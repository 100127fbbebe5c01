// Stand-in for Google Mobile Ads' MobileAds: the SDK's start with the app id (no network: it only records the id).
namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>The app id given to Initialize, or null before it.</summary>
        public static string AppId { get; private set; }

        public static void Initialize(string appId)
        {
            AppId = appId;
        }
    }
}
