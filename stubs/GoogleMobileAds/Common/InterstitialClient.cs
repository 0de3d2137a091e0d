// Stand-in for the Google Mobile Ads SDK's platform client (not Google's code): no ad server is asked.
// A load prints the kind of request and makes an ad ready; a ready ad is shown once, and that is printed.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
#pragma warning disable 67
    public class InterstitialClient : IInterstitialClient
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        string adUnitId;
        bool ready;

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("ad request for " + adUnitId + ": " + (request.TestDevices.Count > 0 ? "test devices " + string.Join(", ", request.TestDevices) : request.TagForChildDirectedTreatment == true ? "child-directed" : "plain"));
            ready = true;
        }

        public bool IsLoaded()
        {
            return ready;
        }

        public void ShowInterstitial()
        {
            if (ready)
            {
                Console.WriteLine("ad: interstitial shown");
                ready = false;
            }
        }

        public void DestroyInterstitial()
        {
            ready = false;
        }
    }
}
