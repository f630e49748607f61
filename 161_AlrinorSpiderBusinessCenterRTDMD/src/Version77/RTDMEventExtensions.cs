/*
 * Maps each concrete RTDM event class to its RTDMEventType value, so callers can get an event's
 * kind from its runtime type alone. The static constructor fills a dictionary once, before the
 * class is first used. GetEventType then looks up the event's exact runtime type and throws for
 * any type without an entry. A new event class therefore needs its own entry here, or GetEventType
 * rejects it.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version77
{
	/// <summary>
	/// RTDM Event extensions
	/// </summary>
	public static class RTDMEventExtensions
	{
		/// <summary>
		/// The event type lookup
		/// </summary>
		private static readonly Dictionary<Type, RTDMEventType> EventTypeLookup;

		/// <summary>
		/// Static initializer
		/// </summary>
		static RTDMEventExtensions()
		{
			// Keys are exact Type objects, so a class derived from a registered event type is not
			// found by the lookup and gets no inherited mapping. The dictionary is written only in
			// this constructor and only read afterwards.
			EventTypeLookup = new Dictionary<Type, RTDMEventType>();

			////? doing this imperatively because it's so many items and this avoids massive amount of spaces at the beginning of each line--I'm not sure if this is bad practice :)
			var rtdmAuthenticateRequestEvent = typeof(RTDMAuthenticateRequestEvent);
			// The indexer is used rather than Add, so registering the same type twice overwrites
			// the earlier value instead of throwing.
			EventTypeLookup[rtdmAuthenticateRequestEvent] = RTDMEventType.AuthenticateRequest;

			var rtdmAuthenticateResponseEvent = typeof(RTDMAuthenticateResponseEvent);
			EventTypeLookup[rtdmAuthenticateResponseEvent] = RTDMEventType.AuthenticateResponse;

			var rtdmBatchEvent = typeof(RTDMBatchEvent);
			EventTypeLookup[rtdmBatchEvent] = RTDMEventType.Batch;

			var rtdmQualityOfServiceEvent = typeof(RTDMQualityOfServiceEvent);
			EventTypeLookup[rtdmQualityOfServiceEvent] = RTDMEventType.QualityOfService;

			var rtdmRoverCacheEvent = typeof(RTDMRoverCacheEvent);
			EventTypeLookup[rtdmRoverCacheEvent] = RTDMEventType.RoverCache;

			var rtdmRoverConnectionEndEvent = typeof(RTDMRoverConnectionEndEvent);
			EventTypeLookup[rtdmRoverConnectionEndEvent] = RTDMEventType.RoverConnectionEnd;

			var rtdmRoverConnectionStartEvent = typeof(RTDMRoverConnectionStartEvent);
			EventTypeLookup[rtdmRoverConnectionStartEvent] = RTDMEventType.RoverConnectionStart;

			var rtdmRoverRemoveEvent = typeof(RTDMRoverRemoveEvent);
			EventTypeLookup[rtdmRoverRemoveEvent] = RTDMEventType.RoverRemove;

			var rtdmRoverSendTextMessageEvent = typeof(RTDMRoverSendTextMessageEvent);
			EventTypeLookup[rtdmRoverSendTextMessageEvent] = RTDMEventType.RoverSendTextMessage;

			var rtdmRoverUpdateEvent = typeof(RTDMRoverUpdateEvent);
			EventTypeLookup[rtdmRoverUpdateEvent] = RTDMEventType.RoverUpdate;

			var rtdmTimeRequestEvent = typeof(RTDMTimeRequestEvent);
			EventTypeLookup[rtdmTimeRequestEvent] = RTDMEventType.TimeRequest;

			var rtdmTimeResponseEvent = typeof(RTDMTimeResponseEvent);
			EventTypeLookup[rtdmTimeResponseEvent] = RTDMEventType.TimeResponse;

			var rtdmDataProviderStatusUpdateEvent = typeof(RTDMDataProviderStatusUpdateEvent);
			EventTypeLookup[rtdmDataProviderStatusUpdateEvent] = RTDMEventType.DataProviderStatusUpdate;

			var rtdmRequestDataRefreshEvent = typeof(RTDMRequestDataRefreshEvent);
			EventTypeLookup[rtdmRequestDataRefreshEvent] = RTDMEventType.RequestDataRefresh;

			var rtdmRoverConnectionAliveEvent = typeof(RTDMRoverConnectionAliveEvent);
			EventTypeLookup[rtdmRoverConnectionAliveEvent] = RTDMEventType.RoverConnectionAlive;

			var rtdmSiteCacheEvent = typeof(RTDMSiteCacheEvent);
			EventTypeLookup[rtdmSiteCacheEvent] = RTDMEventType.SiteCache;

			var rtdmSiteNetworkFixingStatusUpdateEvent = typeof(RTDMSiteNetworkFixingStatusUpdateEvent);
			EventTypeLookup[rtdmSiteNetworkFixingStatusUpdateEvent] = RTDMEventType.SiteNetworkFixingStatusUpdate;

			var rtdmSiteNetworkFixingStatusRemoveEvent = typeof(RTDMSiteNetworkFixingStatusRemoveEvent);
			EventTypeLookup[rtdmSiteNetworkFixingStatusRemoveEvent] = RTDMEventType.SiteNetworkFixingStatusRemove;

			// RTDMLoggingEvent and RTDMLoggingCacheEvent each get their own entry with distinct
			// values, because the lookup does not relate one class to another.
			var rtdmLoggingEvent = typeof(RTDMLoggingEvent);
			EventTypeLookup[rtdmLoggingEvent] = RTDMEventType.Logging;

			var rtdmLoggingCacheEvent = typeof(RTDMLoggingCacheEvent);
			EventTypeLookup[rtdmLoggingCacheEvent] = RTDMEventType.LoggingCache;
		}

		/// <summary>
		/// Gets the type of the event.
		/// </summary>
		/// <param name="rtdmEvent">The RTDM event.</param>
		/// <returns>The RTDMEventType</returns>
		/// <exception cref="System.ArgumentException">Unknown RTDM Event;rtdmEvent</exception>
		public static RTDMEventType GetEventType(this RTDMEvent rtdmEvent)
		{
			// GetType returns the most derived runtime type, which is the dictionary key; a null
			// rtdmEvent throws a NullReferenceException here, before any lookup happens.
			if (!EventTypeLookup.TryGetValue(rtdmEvent.GetType(), out RTDMEventType eventType))
			{
				// Reached for any RTDMEvent subclass that has no entry in the static constructor,
				// with the parameter name as the reported argument.
				throw new ArgumentException("Unknown RTDM Event", nameof(rtdmEvent));
			}

			// The result depends only on the event's class, never on its field values.
			return eventType;
		}

	}
}
