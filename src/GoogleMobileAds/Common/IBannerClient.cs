using System;
using System.Linq;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// A banner client.
    /// </summary>
    public interface IBannerClient
    {
        #region Events

        /// <summary>
        /// On an banner ad loaded event.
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
        /// Creates an instance of the BannerView.
        /// </summary>
        /// <param name="adSize">An advertisement size.</param>
        /// <param name="position">An enum representing the banner position
        /// at the top or bottom of the device screen.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Creates an instance of the BannerView.
        /// </summary>
        /// <param name="adSize">An advertisement size.</param>
        /// <param name="x">The X position.</param>
        /// <param name="y">The Y position.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        /// <summary>
        /// Loads an advertisement for display in BannerView.
        /// </summary>
        /// <param name="request">An advertisement request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows a BannerView on the device screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides a BannerView from the device screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys a BannerView.
        /// </summary>
        void DestroyBannerView();
    }
}
