// Stand-in for Google Mobile Ads' Reward: what a rewarded video grants (its type and amount).
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }
}
