/*
 * Resolves an RTDMEventType value for a v0.75 event object by looking up the object's runtime
 * class in a fixed static table. The lookup is exposed as an extension method on RTDMEvent. The
 * table is filled once, when the class is first used, and is only read afterwards. Matching is on
 * the exact runtime type, not on inheritance.
 */
using Alrinor.Spider.BusinessCenter.RTDM.Dom.Version75;
using System.Collections.Generic;
using System;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version75
{
    /// <summary>
    /// Contains functionality to get specific information about events based on v0.75.* classes.
    /// </summary>
    public static class RTDMEventExtensions
    {
        /// <summary>
        /// Holds eighteen class-to-type pairs. An event class missing from here makes GetEventType
        /// throw, so each new event class needs its own entry.
        /// </summary>
        private static readonly Dictionary<Type, RTDMEventType> EventTypeLookup = new Dictionary<Type, RTDMEventType>
        {
            [typeof(RTDMAuthenticateResponseEvent)] = RTDMEventType.AuthenticateResponse,
            [typeof(RTDMTimeResponseEvent)] = RTDMEventType.TimeResponse,
            [typeof(RTDMDataProviderStatusUpdateEvent)] = RTDMEventType.DataProviderStatusUpdate,
            [typeof(RTDMQualityOfServiceEvent)] = RTDMEventType.QualityOfService,
            [typeof(RTDMBatchEvent)] = RTDMEventType.Batch,
            [typeof(RTDMTimeRequestEvent)] = RTDMEventType.TimeRequest,
            [typeof(RTDMSiteCacheEvent)] = RTDMEventType.SiteCache,
            [typeof(RTDMSiteNetworkFixingStatusRemoveEvent)] = RTDMEventType.SiteNetworkFixingStatusRemove,
            [typeof(RTDMRoverCacheEvent)] = RTDMEventType.RoverCache,
            [typeof(RTDMSiteNetworkFixingStatusUpdateEvent)] = RTDMEventType.SiteNetworkFixingStatusUpdate,
            [typeof(RTDMAuthenticateRequestEvent)] = RTDMEventType.AuthenticateRequest,
            [typeof(RTDMRoverSendTextMessageEvent)] = RTDMEventType.RoverSendTextMessage,
            [typeof(RTDMRequestDataRefreshEvent)] = RTDMEventType.RequestDataRefresh,
            [typeof(RTDMRoverRemoveEvent)] = RTDMEventType.RoverRemove,
            [typeof(RTDMRoverConnectionStartEvent)] = RTDMEventType.RoverConnectionStart,
            [typeof(RTDMRoverUpdateEvent)] = RTDMEventType.RoverUpdate,
            [typeof(RTDMRoverConnectionEndEvent)] = RTDMEventType.RoverConnectionEnd,
            [typeof(RTDMRoverConnectionAliveEvent)] = RTDMEventType.RoverConnectionAlive,
        };

        /// <summary>
        /// Gets the RTDM event type by the <see cref="RTDMEvent"/>.
        /// </summary>
        /// <param name="rtdmEvent">The event to return type for.</param>
        /// <returns>Event Type of the RTDM Event</returns>
        public static RTDMEventType GetEventType(this RTDMEvent rtdmEvent)
        {
            // GetType yields the most-derived class, so a subclass of a listed event, or an
            // unlisted RTDMEvent subclass such as the Version77 logging events, misses the lookup.
            // A null argument throws NullReferenceException here.
            if (!EventTypeLookup.TryGetValue(rtdmEvent.GetType(), out RTDMEventType result))
            {
                // An unknown type is reported as an argument error against rtdmEvent rather than
                // returned as a default enum value.
                throw new ArgumentException("Unknown RTDM Event", nameof(rtdmEvent));
            }

            return result;
        }
    }
}
