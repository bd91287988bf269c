// Stand-in for the Google Mobile Ads SDK: nothing goes to a network. LoadAd makes an ad ready,
// Show prints it and uses it up, and a shown rewarded video pays its reward at once.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
        }

        public void Show()
        {
            Engine.Log("[ad] banner shown");
        }

        public void Hide()
        {
            Engine.Log("[ad] banner hidden");
        }

        public void Destroy()
        {
            Engine.Log("[ad] banner destroyed");
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Engine.Log("[ad] interstitial shown");
            loaded = false;
        }

        public void Destroy()
        {
            loaded = false;
        }
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        public event EventHandler<Reward> OnAdRewarded;
        bool loaded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        // The video is watched to its end here, so its reward is paid at once.
        public void Show()
        {
            Engine.Log("[ad] rewarded video shown");
            loaded = false;
            if (OnAdRewarded != null)
            {
                OnAdRewarded(this, new Reward { Type = "coins", Amount = 100 });
            }
        }
    }
}

namespace GoogleMobileAds.Common
{
    public class CustomNativeTemplateAd
    {
    }
}
