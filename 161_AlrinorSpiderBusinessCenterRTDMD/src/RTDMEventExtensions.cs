/*
 * Maps each concrete event class to its RTDMEventType so the client can switch on a type code
 * instead of testing classes. The table is filled once in the static constructor and only read
 * afterwards.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    public static class RTDMEventExtensions
    {
        static RTDMEventExtensions()
        {
            // Static field initializers run before this constructor body, so the dictionary exists
            // here even though it is declared below. Keys are exact runtime types: a subclass of a
            // listed class is not found.
            EventTypeLookup[typeof(RTDMAuthenticateRequestEvent)] = RTDMEventType.AuthenticateRequest;
            EventTypeLookup[typeof(RTDMAuthenticateResponseEvent)] = RTDMEventType.AuthenticateResponse;
            EventTypeLookup[typeof(RTDMBatchEvent)] = RTDMEventType.Batch;
            EventTypeLookup[typeof(RTDMQualityOfServiceEvent)] = RTDMEventType.QualityOfService;
            EventTypeLookup[typeof(RTDMRoverCacheEvent)] = RTDMEventType.RoverCache;
            EventTypeLookup[typeof(RTDMRoverConnectionEndEvent)] = RTDMEventType.RoverConnectionEnd;
            EventTypeLookup[typeof(RTDMRoverConnectionStartEvent)] = RTDMEventType.RoverConnectionStart;
            EventTypeLookup[typeof(RTDMRoverRemoveEvent)] = RTDMEventType.RoverRemove;
            EventTypeLookup[typeof(RTDMRoverSendTextMessageEvent)] = RTDMEventType.RoverSendTextMessage;
            EventTypeLookup[typeof(RTDMRoverUpdateEvent)] = RTDMEventType.RoverUpdate;
            EventTypeLookup[typeof(RTDMTimeRequestEvent)] = RTDMEventType.TimeRequest;
            EventTypeLookup[typeof(RTDMTimeResponseEvent)] = RTDMEventType.TimeResponse;
            EventTypeLookup[typeof(RTDMDataProviderStatusUpdateEvent)] = RTDMEventType.DataProviderStatusUpdate;
            EventTypeLookup[typeof(RTDMRequestDataRefreshEvent)] = RTDMEventType.RequestDataRefresh;
            EventTypeLookup[typeof(RTDMRoverConnectionAliveEvent)] = RTDMEventType.RoverConnectionAlive;
            EventTypeLookup[typeof(RTDMSiteCacheEvent)] = RTDMEventType.SiteCache;
            EventTypeLookup[typeof(RTDMSiteNetworkFixingStatusUpdateEvent)] = RTDMEventType.SiteNetworkFixingStatusUpdate;
            EventTypeLookup[typeof(RTDMSiteNetworkFixingStatusRemoveEvent)] = RTDMEventType.SiteNetworkFixingStatusRemove;
            EventTypeLookup[typeof(RTDMLoggingEvent)] = RTDMEventType.Logging;
            EventTypeLookup[typeof(RTDMLoggingCacheEvent)] = RTDMEventType.LoggingCache;
        }

        /// <summary>
        /// Written only in the static constructor.
        /// </summary>
        private static readonly Dictionary<Type, RTDMEventType> EventTypeLookup = new Dictionary<Type, RTDMEventType>();

        /// <summary>
        /// Looks up the object's exact runtime type; an unlisted type throws ArgumentException
        /// instead of returning a default, and a null event throws from the GetType call.
        /// </summary>
        public static RTDMEventType GetEventType(this RTDMEvent rtdmEvent)
        {
            if (!EventTypeLookup.TryGetValue(rtdmEvent.GetType(), out var eventType))
            {
                throw new ArgumentException("Unknown RTDM Event", nameof(rtdmEvent));
            }

            return eventType;
        }
    }
}
