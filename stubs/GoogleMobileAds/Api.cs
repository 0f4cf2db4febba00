// Stand-in for Google's mobile ads SDK (GoogleMobileAds.Api): only what GoogleAdsManager calls.
// No network; an ad shown or hidden prints one line.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom
    }

    public class BannerView
    {
        bool isShown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
        }

        public void Show()
        {
            if (!isShown)
                Console.WriteLine("ad: banner shown");
            isShown = true;
        }

        public void Hide()
        {
            if (isShown)
                Console.WriteLine("ad: banner hidden");
            isShown = false;
        }
    }

    public class InterstitialAd
    {
        bool isLoaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            // Loading finishes at once here, so IsLoaded is true right after LoadAd; the real SDK
            // loads over the network and reports later.
            isLoaded = true;
        }

        public bool IsLoaded()
        {
            return isLoaded;
        }

        public void Show()
        {
            Console.WriteLine("ad: interstitial shown");
            isLoaded = false;
        }
    }
}
