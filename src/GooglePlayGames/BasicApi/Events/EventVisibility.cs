namespace GooglePlayGames.BasicApi.Events
{
    using GooglePlayGames.OurUtils;
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// Enumeration of the possible visibility values of a event.  This MUST match the
    /// values in Event.java.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// An event hidden from the UI.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// An event visible in the UI.
        /// </summary>
        Revealed = 2
    }
}
