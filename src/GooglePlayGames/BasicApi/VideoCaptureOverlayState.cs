namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Definition of the enum used for the overlay state callback in the
    /// <see cref="IVideoClient"/> interface.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// If the <c>VideoCaptureOverlayState</c> is not recognized by
        /// the plugin.
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// Denotes the <c>VideoCaptureOverlayState</c> held inside the
        /// <see cref="GooglePlayGames.BasicApi.VideoCaptureOverlayStateListener"/>
        /// object when the overlay is being <i>shown</i>.
        /// </summary>
        Shown = 1,
        /// <summary>
        /// Denotes the <c>VideoCaptureOverlayState</c> held inside the
        /// <see cref="GooglePlayGames.BasicApi.VideoCaptureOverlayStateListener"/>
        /// object when a video capture session is being <i>started</i>.
        /// </summary>
        Started = 2,
        /// <summary>
        /// Denotes the <c>VideoCaptureOverlayState</c> held inside the
        /// <see cref="GooglePlayGames.BasicApi.VideoCaptureOverlayStateListener"/>
        /// object when the video capture session is being <i>stopped</i>.
        /// </summary>
        Stopped = 3,
        /// <summary>
        /// Denotes the <c>VideoCaptureOverlayState</c> held inside the
        /// <see cref="GooglePlayGames.BasicApi.VideoCaptureOverlayStateListener"/>
        /// object when the overlay UI has been <i>dismissed</i>.
        /// </summary>
        Dismissed = 4
    }
}
