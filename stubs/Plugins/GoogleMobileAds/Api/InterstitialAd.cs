// Stand-in for Google Mobile Ads' InterstitialAd: a full-screen ad that, once loaded, Show plays through at once (no network, no real ad).
using System;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdClosed;

        /// <summary>Interstitials played since the session began (all instances).</summary>
        public static int ShownCount { get; private set; }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>Plays a loaded ad to its end: it is used up, then OnAdClosed is raised. Without a loaded ad nothing happens.</summary>
        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            ShownCount++;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
