using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Receives calls from a native ad loader.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Processes the on ad failed to load custom native event.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Processes the on custom native template ad loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Loads an ad request with the current native ad loader.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
