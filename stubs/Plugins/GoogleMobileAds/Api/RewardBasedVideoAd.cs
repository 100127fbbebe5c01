// Stand-in for Google Mobile Ads' RewardBasedVideoAd: the one rewarded video; a loaded one, once shown, plays for VideoLength seconds, then grants its Reward and closes (no network, no real ad).
using System;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;
        bool loaded;
        bool playing;

        RewardBasedVideoAd()
        {
        }

        public static RewardBasedVideoAd Instance
        {
            get { return instance ?? (instance = new RewardBasedVideoAd()); }
        }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        /// <summary>What a watched video grants (set by the ad unit; the host may change it).</summary>
        public Reward Reward { get; set; } = new Reward { Type = "Reward", Amount = 1 };

        /// <summary>Seconds of unscaled time a shown video plays before it ends.</summary>
        public float VideoLength { get; set; } = 30f;

        /// <summary>Loads a video for the unit; a missing unit id fails with OnAdFailedToLoad.</summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
            if (request == null || string.IsNullOrEmpty(adUnitId))
            {
                loaded = false;
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
                return;
            }
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>Starts a loaded video: it is used up at once; when it ends OnAdRewarded, then OnAdClosed, are raised.</summary>
        public void Show()
        {
            if (!loaded || playing)
                return;
            loaded = false;
            playing = true;
            MobileAdsEventExecutor.ExecuteAfter(VideoLength, Finish);
        }

        void Finish()
        {
            playing = false;
            OnAdRewarded?.Invoke(this, new Reward { Type = Reward.Type, Amount = Reward.Amount });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
