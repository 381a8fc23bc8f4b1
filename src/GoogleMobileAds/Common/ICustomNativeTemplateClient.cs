using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <Summary>
    /// ICustomNativeTemplateClient defines the behavior for custom native template ad types.
    /// </Summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <Summary>
        /// Gets the template id of the custom native template ad.
        /// </Summary>
        /// <value>The template id.</value>
        string GetTemplateId();

        /// <Summary>
        /// Gets the image data in the ad from its custom template assets.
        /// </Summary>
        /// <param name="key">The asset key to the image data.</param>
        /// <returns>The unencoded image bytes.</returns>
        byte[] GetImageByteArray(string key);

        /// <Summary>
        /// Gets the list of the names of the ad's custom template assets.
        /// </Summary>
        /// <returns>The list of asset names.</returns>
        List<string> GetAvailableAssetNames();

        /// <Summary>
        /// Gets the string data from a specified asset of the ad.
        /// </Summary>
        /// <param name="key">The asset key.</param>
        string GetText(string key);

        /// <Summary>
        /// Performs the click action for a specified asset.
        /// </Summary>
        /// <param name="assetName">The asset name.</param>
        void PerformClick(string assetName);

        /// <Summary>
        /// Records an impression for the ad.
        /// </Summary>
        void RecordImpression();
    }
}
