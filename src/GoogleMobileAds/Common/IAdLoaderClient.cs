/*
 * Declares an ad loader client that loads from an AdRequest and reports either a load failure or a
 * loaded custom native template ad through events.
 */
namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds;
    using GoogleMobileAds.Api;

    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
