using GoogleMobileAds.Api;

using System;

namespace GoogleMobileAds.Common
{
    /// <Summary>
    /// This class represents the basic operations of an interstitial, that is, the publisher facing
    /// interactions that an interstitial might support, like determining if an ad
    /// is available, requesting a new ad or showing an available ad.
    /// </Summary>
    internal interface IInterstitialClient
    {
        /// <summary>
        /// LoadAd returns nothing. Results arrive through OnAdLoaded or OnAdFailedToLoad, and the
        /// other events cover showing and closing.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        /// <Summary>
        /// Returns whether an interstitial has been successfully loaded and is ready to be presented.
        /// </Summary>
        /// <returns><c>true</c>, if interstitial ad is loaded,
        /// <c>false</c> otherwise.</returns>
        bool IsLoaded();

        /// <summary>
        /// This returns nothing to say whether an ad appeared, so callers check IsLoaded before
        /// showing.
        /// </summary>
        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
