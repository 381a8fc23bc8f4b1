using GoogleMobileAds.Api;

using System;

namespace GoogleMobileAds.Common
{
    /// <Summary>
    /// IAdLoader defines the behavior for types involved in loading an ad.
    /// </Summary>
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// LoadAd returns nothing, so its outcome reaches listeners only through these two events.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
