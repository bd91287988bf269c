/*
 * Wraps Google Mobile Ads banner, interstitial and rewarded-video ads behind one lazily created
 * instance. Each Request method must run before its matching show call, since BannerShow,
 * BannerHide and showInterstitial dereference the fields those requests assign. The banner is
 * loaded hidden and shown on demand, and the interstitial shows only once loaded. Rewarded videos
 * go through the SDK's shared RewardBasedVideoAd, whose reward event sets
 * ConstantManager.adCompleted.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleAd
{
    private GoogleAd()
    {
        adUnitIdInter = "ca-app-pub-0000000000000000/0000000001";
        adUnitBanner = "ca-app-pub-0000000000000000/0000000002";
        adUnitId = "ca-app-pub-0000000000000000/0000000003";
    }
    
    public static GoogleAd instace = null;
    /// <summary>
    /// Creates the object on first read, so the constructor's unit IDs are set before any request
    /// uses them.
    /// </summary>
    public static GoogleAd Instance
    {
        get
        {
            if(instace == null)
            {
                instace = new GoogleAd();
            }
            return instace;
        }
    }

    private BannerView bannerView;
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;

    private string adUnitIdInter;
    private string adUnitBanner;
    private string adUnitId;


    public void RequestBanner()
    {
        // A new request frees the previous banner, which could otherwise no longer be hidden.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        bannerView = new BannerView(adUnitBanner, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder()
            .AddTestDevice("TEST_DEVICE_ID")
            .Build();
        bannerView.LoadAd(request);

        // Hides the new banner so it stays out of view until BannerShow is called.
        BannerHide();
    }

    public void BannerShow()
    {
        bannerView.Show();
    }

    public void BannerHide()
    {
        bannerView.Hide();

    }

    //Interstial

    public void RequestInterstitial()
    {
        // Each request frees the previous interstitial and replaces it with a new object.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        interstitial = new InterstitialAd(adUnitIdInter);

        AdRequest request = new AdRequest.Builder()
            .AddTestDevice("TEST_DEVICE_ID")
            .Build();

        interstitial.LoadAd(request);
    }

    public void showInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    //Video

    public void RequestRewardBasedVideo()
    {
        // Re-reads the SDK singleton, the same object the field initializer took.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        
        // RewardBasedVideoAd is a singleton, so the handler is taken off before it is added again.
        this.rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;

        // Unlike the banner and interstitial requests, this request adds no test device.
        AdRequest request = new AdRequest.Builder().Build();
        this.rewardBasedVideo.LoadAd(request, adUnitId);
        
    }

    public void ShowRewaredAd()
    {
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
        else
        {
            Debug.LogError("Ad not loaded");
        }
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        // The flag stays true until other code assigns it again.
        ConstantManager.adCompleted = true;
    }
}
