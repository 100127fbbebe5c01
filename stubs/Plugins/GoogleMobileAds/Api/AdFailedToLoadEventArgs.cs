// Stand-in for Google Mobile Ads' AdFailedToLoadEventArgs: why an ad failed to load.
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
