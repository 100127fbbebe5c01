// Stand-in for Google Mobile Ads' AdFailedToLoadEventArgs: the arguments of a failed ad load.
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
    }
}
