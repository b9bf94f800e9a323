namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;
    using UnityEngine.SocialPlatforms;

    /// <summary>
    /// Interface defining the Google Play Games Events API.  This API exposes the <a href="http://developer.android.com/reference/com/google/android/gms/games/Events.html">Events</a> class in the Google Play Games SDK.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Retrieves the list of events.
        /// This method does not increment the number of times the events have been read by the user.
        /// </summary>
        /// <param name="source">Where to get the data from; <see cref="GooglePlayGames.BasicApi.DataSource" /></param>
        /// <param name="callback">Callback.</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Retrieves the events with ID <param name="eventId" />.
        /// This method does not increment the number of times the events have been read by the user.
        /// </summary>
        /// <param name="source">Where to get the data from; <see cref="GooglePlayGames.BasicApi.DataSource" /></param>
        /// <param name="eventId">Event identifier.  This is generated in the Developer Console.</param>
        /// <param name="callback">Callback.</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the specified event.  This is typically called when the user gets closer to
        /// gaining the event).
        /// </summary>
        /// <param name="eventId">Event identifier.  This is generated in the Developer Console.</param>
        /// <param name="stepsToIncrement">Steps to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
