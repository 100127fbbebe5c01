// Stand-in for Google Mobile Ads' AdRequest: a request for an ad, made by AdRequest.Builder().Build().
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
