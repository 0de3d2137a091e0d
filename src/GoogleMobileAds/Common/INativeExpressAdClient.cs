using System;
using System.Linq;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// A native express ad client.
    /// </summary>
    public interface INativeExpressAdClient
    {
        #region Events
        /// <summary>
        /// On a native express ad loaded event.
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
        /// Creates an instance of NativeExpressAdView.
        /// </summary>
        /// <param name="adSize">An advertisement size.</param>
        /// <param name="position">An enum representing the banner position
        /// at the top or bottom of the device screen.</param>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Creates an instance of BannerView.
        /// </summary>
        /// <param name="adSize">An advertisement size.</param>
        /// <param name="x">The X position.</param>
        /// <param name="y">The Y position.</param>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);
        
        /// <summary>
        /// Loads an advertisement for display in the NativeExpressAdView.
        /// </summary>
        /// <param name="request">An advertisement request.</param>
        void LoadAd(AdRequest request);
        
        /// <summary>
        /// Display a NativeExpressAdView on the device screen.
        /// </summary>
        void ShowNativeExpressAdView();
        
        /// <summary>
        /// Hides a NativeExpressAdView from the device screen.
        /// </summary>
        void HideNativeExpressAdView();
        
        /// <summary>
        /// Destroys a NativeExpressAdView.
        /// </summary>
        void DestroyNativeExpressAdView();
    }
}
