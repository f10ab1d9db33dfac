using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Describes whether an event is visible.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// If an event is hidden, it does not appear when data it is requested from the event client.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// If an event is revealed, it does appear when data is requested from the event client.
        /// </summary>
        Revealed = 2
    }

    /// <summary>
    /// Event (quest) client.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all events. This will asynchronously retrieve the player's
        /// data for all quests.
        /// </summary>
        /// <param name="source">The data source to fetch events from.</param>
        /// <param name="callback">The method to invoke when the fetch completes.</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches a single event.
        /// </summary>
        /// <param name="source">The data source to fetch events from.</param>
        /// <param name="eventId">The ID of the event to fetch.</param>
        /// <param name="callback">The method to invoke when the fetch completes.</param>
        void FetchEvent(DataSource source, string eventId,
            Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the event by the specified number of steps. This will be
        /// cached if there is no network connectivity and submitted as soon as the network
        /// is available again.
        /// </summary>
        /// <param name="eventId">The id of the event to increment.</param>
        /// <param name="stepsToIncrement">The number of steps to increment the event by.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
