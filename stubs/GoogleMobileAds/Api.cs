// Stand-ins for the Google Mobile Ads types that src/GoogleMobileAds names. Ads are not rebuilt and
// nothing in the project calls these, so they have no members.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }

    public enum AdPosition
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
