namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Readiness of a mediation adapter.
    /// </summary>
    public enum AdapterState
    {
        /// <summary>
        /// NotReady is 0, so it is the enum's default value.
        /// </summary>
        NotReady = 0,
        Ready = 1,
    }
}
