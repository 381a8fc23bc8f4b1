/*
 * Declares the client contract for a native express ad view. The view is created at a preset
 * position or at x, y coordinates and loaded with a request, then shown, hidden or destroyed. It
 * raises events for load, load failure, opening, closing and leaving the application.
 */
using GoogleMobileAds.Api;

using System;

namespace GoogleMobileAds.Common
{
    /// <Summary>
    /// NativeExpressAd defines the behavior of the NativeExpressAd type.
    /// </Summary>
    internal interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
