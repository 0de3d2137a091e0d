namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Possible native ad types to build an AdLoader with.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Loads a custom native template ad.
        /// </summary>
        CustomTemplate
    }
}
