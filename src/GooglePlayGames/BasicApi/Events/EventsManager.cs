using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
	/// <summary>
	/// Known visibility states for events.
	/// </summary>
	public enum EventVisibility
	{
		/// <summary>
		/// The event is hidden (not currently active).
		/// </summary>
		Hidden = 1,
		/// <summary>
		/// The event is revealed (currently active).
		/// </summary>
		Revealed,
	}

	/// <summary>
	/// Revealed takes 2 because Hidden starts at 1. Fetch results arrive through callbacks with a
	/// ResponseStatus; IncrementEvent has no callback, and its uint step count can never be
	/// negative.
	/// </summary>
	public interface IEventsClient
	{
		/// <summary>
		/// Fetch all events visible to the current user.
		/// </summary>
		/// <param name="source">Whether to refresh from the network.</param>
		/// <param name="callback">Callback invoked once events are loaded.</param>
		void FetchAllEvents(DataSource source,
		                    Action<ResponseStatus, List<IEvent>> callback);

		/// <summary>
		/// Fetch a single event by its normalized identifier.
		/// </summary>
		/// <param name="source">Whether to refresh from the network.</param>
		/// <param name="eventId">Event identifier.</param>
		/// <param name="callback">Callback invoked once the event is loaded.</param>
		void FetchEvent(DataSource source, string eventId,
		                Action<ResponseStatus, IEvent> callback);

		/// <summary>
		/// Increments an event. This value is cumulative and is used to track
		/// event progress. Only do this if a user has actually made progress
		/// towards an event.
		/// </summary>
		/// <param name="eventId">Normalized identifier of the event.</param>
		/// <param name="stepsToIncrement">Number of steps to increment.</param>
		void IncrementEvent(string eventId, uint stepsToIncrement);
	}
}
