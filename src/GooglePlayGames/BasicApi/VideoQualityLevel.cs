namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Used to determine the quality of video captured when a player invokes
    /// a video capture session.
    /// </summary>
    public enum VideoQualityLevel
    {
        /// <summary>
        /// Used when <c>VideoQualityLevel</c> is unknown and therefore not
        /// set by the plugin.
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// Used to denote video quality as SD. When
        /// <see cref="IVideoClient.GetCaptureCapabilities" /> is called, one
        /// or more <c>VideoCapabilities</c> are returned. This enum is used to
        /// check for the capabilities.
        /// </summary>
        SD = 0,
        /// <summary>
        /// Used to denote video quality as HD. When
        /// <see cref="IVideoClient.GetCaptureCapabilities" /> is called, one
        /// or more <c>VideoCapabilities</c> are returned. This enum is used to
        /// check for the capabilities.
        /// </summary>
        HD = 1,
        /// <summary>
        /// Used to denote video quality as XHD. When
        /// <see cref="IVideoClient.GetCaptureCapabilities" /> is called, one
        /// or more <c>VideoCapabilities</c> are returned. This enum is used to
        /// check for the capabilities.
        /// </summary>
        XHD = 2,
        /// <summary>
        /// Used to denote video quality as FULLHD. When
        /// <see cref="IVideoClient.GetCaptureCapabilities" /> is called, one
        /// or more <c>VideoCapabilities</c> are returned. This enum is used to
        /// check for the capabilities.
        /// </summary>
        FullHD = 3,
    }
}
