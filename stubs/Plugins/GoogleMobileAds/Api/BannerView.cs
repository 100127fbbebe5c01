// Stand-in for Google Mobile Ads' BannerView: a banner at a screen edge; a loaded banner shows until hidden, as the plugin's does (no network, no real ad).
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        /// <summary>Every banner made, for the host to read which are on screen.</summary>
        public static readonly List<BannerView> All = new List<BannerView>();

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            All.Add(this);
            Position = position;
        }

        public AdPosition Position { get; private set; }
        /// <summary>Whether the banner is on screen.</summary>
        public bool IsShown { get; private set; }

        public void LoadAd(AdRequest request)
        {
            IsShown = true;
        }

        public void Show()
        {
            IsShown = true;
        }

        public void Hide()
        {
            IsShown = false;
        }
    }
}
