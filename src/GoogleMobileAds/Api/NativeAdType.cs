namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Kinds of native ads that can be requested.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// CustomTemplate is 0 and the only kind, so it is also the default.
        /// </summary>
        CustomTemplate = 0,
    }
}
