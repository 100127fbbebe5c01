/*
 * Keeps one ad controller alive across scenes. At startup it loads a bottom banner, a top banner,
 * an interstitial and a rewarded video. After that it shows the interstitial on a timer that
 * reschedules itself, and holds it back while the first mouse button is held or a "MiniGame
 * (Clone)" object exists. A rewarded video either removes a chosen button or grants random
 * diamonds. buttonToUnlock and isUnlocking carry that choice from the Show call to the reward
 * callback.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class AdsManager : MonoBehaviour
{

    /// <summary>
    /// Set by the first instance to run Awake; any later copy destroys its own GameObject.
    /// </summary>
    public static AdsManager Instance;
    const string appID = "YOUR_ADMOB_APP_ID";

    const string bannerID = "YOUR_ADMOB_BANNER_UNIT_ID";
    const string interstitalID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

    const string rewardAdID = "YOUR_ADMOB_REWARDED_UNIT_ID";

    BannerView bannerView;
    BannerView topBannerView;

    InterstitialAd interstitalAd;
    /// <summary>
    /// Assigned from the SDK's shared RewardBasedVideoAd.Instance, so one rewarded video object
    /// serves every request.
    /// </summary>
    RewardBasedVideoAd rewardAd;

    /// <summary>
    /// UnlockButton sets these two fields and the reward handler reads them to decide between
    /// destroying the button and adding diamonds.
    /// </summary>
    GameObject buttonToUnlock;
    bool isUnlocking;

    void Awake()
    {

        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
            MobileAds.Initialize(appID);
            // rewardAd must be assigned before RequestRewardAd runs, because that method calls
            // LoadAd on it.
            rewardAd = RewardBasedVideoAd.Instance;
                RequestInterstital();
                RequestRewardAd();
                RequestBanner();
                RequestTopBanner();


            rewardAd.OnAdLoaded += HandleRewardBasedVideoLoaded;
            rewardAd.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            rewardAd.OnAdRewarded += HandleRewardBasedVideoRewarded;
            rewardAd.OnAdClosed += HandleRewardBasedVideoClosed;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {
        // The first interstitial attempt comes 60 seconds after Start; ShowInterstital then keeps
        // scheduling its own next call.
        Invoke("ShowInterstital", 60f);
    }

    public void RequestBanner()
    {
        bannerView = new BannerView(bannerID, AdSize.Banner , AdPosition.Bottom);
        AdRequest adRequest = new AdRequest.Builder().Build();
        bannerView.LoadAd(adRequest);
    }
    public void RequestTopBanner()
    {
        topBannerView = new BannerView(bannerID, AdSize.Banner, AdPosition.Top);
        AdRequest adRequest = new AdRequest.Builder().Build();
        topBannerView.LoadAd(adRequest);
    }

    public void RequestInterstital()
    {
        interstitalAd = new InterstitialAd(interstitalID);

        AdRequest adRequest = new AdRequest.Builder().Build();
        interstitalAd.LoadAd(adRequest);
    }

    public void ShowInterstital()
    {
        // Every path schedules a next attempt: 15 seconds when the ad isn't loaded or the player
        // is busy, 100 seconds after a successful show.
        if (interstitalAd.IsLoaded())
        {
            if(Input.GetMouseButton(0)||GameObject.Find("MiniGame (Clone)")!=null)
            {
                // CancelInvoke runs first so only one pending timer exists, even when QuitApp
                // calls this method directly.
                CancelInvoke("ShowInterstital");
                Invoke("ShowInterstital", 15f);
            }
            else
            {
                CancelInvoke("ShowInterstital");
                Invoke("ShowInterstital", 100f);
                interstitalAd.Show();
                // A shown interstitial isn't shown again here; a new one is requested right after
                // Show.
                RequestInterstital();
            }
        }
        else
        {
            RequestInterstital();
            Invoke("ShowInterstital", 15f);
        }
    }

    public void QuitApp()
    {
        if (interstitalAd.IsLoaded())
        {
            // Exit quits the application once the interstitial closes.
            interstitalAd.OnAdClosed += Exit;
            ShowInterstital();
        }
        else
        {
            Application.Quit();
        }
    }

    public void RequestRewardAd()
    {
        AdRequest adRequest = new AdRequest.Builder().Build();
        rewardAd.LoadAd(adRequest, rewardAdID);
    }
    public void ShowRewardAd()
    {
        if (rewardAd.IsLoaded())
        {
            rewardAd.Show();
            // Clearing the flag makes the reward callback grant diamonds rather than destroy a
            // button chosen earlier.
            isUnlocking = false;
        }
    }

    private void Exit(object sender, System.EventArgs args)
    {
        Application.Quit();
    }

    public void UnlockButton(GameObject button)
    {
        if (rewardAd.IsLoaded())
        {
            rewardAd.Show();
            buttonToUnlock = button;
            isUnlocking = true;
        }
    }

    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        print("Rewarded Video ad loaded successfully");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print("You have been rewarded with  " + amount.ToString() + " " + type);
        if (isUnlocking)
        {
            Destroy(buttonToUnlock);
            isUnlocking = false;
        }
        else
        {
            // Random.Range with int bounds excludes the maximum, so the grant is between 500 and
            // 1500 inclusive.
            DiamondsManager.Instance.AddPoints(UnityEngine.Random.Range(500, 1501));
        }
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        print("Rewarded video has closed");
        // Reloading after every close means the next Show call finds a loaded video.
        RequestRewardAd();
    }

    public void HideAllBanners()
    {
        // Both banners are created in Awake; these methods only toggle their visibility.
        bannerView.Hide();
        topBannerView.Hide();
    }

    public void ShowBotBanner()
    {
        topBannerView.Hide();
        bannerView.Show();
    }

    public void ShowTopBanner()
    {
        bannerView.Hide();
        topBannerView.Show();
    }
}
