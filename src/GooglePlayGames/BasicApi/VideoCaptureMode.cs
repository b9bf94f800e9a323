namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Mode for video capture when <see cref="IVideoClient.GetCaptureMode"/>
    /// </summary>
    public enum VideoCaptureMode
    {
        /// <summary>
        /// Mode for video capture when the <c>VideoClient</c> is unknown to
        /// the plugin.
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// Mode for video capture when <c>VideoCaptureMode</c> is set to
        /// FILE.
        /// </summary>
        File = 0,
        /// <summary>
        /// Mode for video capture when <c>VideoCaptureMode</c> is set to
        /// STREAM.
        /// </summary>
        Stream = 1
    }
}
