using System;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// An interstitial client.
    /// </summary>
    public interface IInterstitialClient
    {
        #region Events
        /// <summary>
        /// On an interstitial ad loaded event.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// On an ad failed to load event with an AdFailedToLoadEventArgs
        /// argument containing the error message.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// On an ad opened event.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// On an ad closed event.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// On an ad left application event.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        #endregion

        /// <summary>
        /// Creates an interstitial ad.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);
        
        /// <summary>
        /// Loads an interstitial ad.
        /// </summary>
        /// <param name="request"></param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Determines whether the interstitial has loaded.
        /// </summary>
        /// <returns><c>true</c> if is loaded; otherwise, <c>false</c>.</returns>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial.
        /// </summary>
        void ShowInterstitial();
        
        /// <summary>
        /// Destroys the interstitial.
        /// </summary>
        void DestroyInterstitial();
    }
}
