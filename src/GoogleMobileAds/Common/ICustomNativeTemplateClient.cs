using System.Collections.Generic;
using System.Linq;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Receives calls from an NativeCustomTemplateAd.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the custom native template id.
        /// </summary>
        /// <returns>The template id.</returns>
        string GetTemplateId();

        /// <summary>
        /// Gets the a byte array of the image associated with the given key.
        /// </summary>
        /// <returns>The byte array of the image.</returns>
        /// <param name="key">Key.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets the available asset names.
        /// </summary>
        /// <returns>A list of asset names.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets the text associated with the given key.
        /// </summary>
        /// <returns>The text.</returns>
        /// <param name="key">The key we use to find the string.</param>
        string GetText(string key);

        /// <summary>
        /// Processes the clicking event.
        /// </summary>
        /// <param name="assetName">Asset name.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records the impression.
        /// </summary>
        void RecordImpression();
    }
}
