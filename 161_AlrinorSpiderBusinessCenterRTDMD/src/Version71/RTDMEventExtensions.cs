/*
 * Resolves the RTDMEventType enum value for an RTDM event object by looking up its exact runtime
 * class in a fixed static table, so callers can branch on a type tag instead of testing classes
 * one by one.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version71
{
    public static class RTDMEventExtensions
    {
        /// <summary>
        /// Built once when the class is initialized and only read afterwards; each key is a
        /// concrete class, so a new event class needs an entry here or GetEventType rejects it.
        /// </summary>
        private static readonly Dictionary<Type, RTDMEventType> EventTypeLookup = new Dictionary<Type, RTDMEventType>
        {
            { typeof(RTDMAuthenticateRequestEvent), RTDMEventType.AuthenticateRequest },
            { typeof(RTDMAuthenticateResponseEvent), RTDMEventType.AuthenticateResponse },

            { typeof(RTDMBatchEvent), RTDMEventType.Batch },
            { typeof(RTDMQualityOfServiceEvent), RTDMEventType.QualityOfService },

            { typeof(RTDMRoverCacheEvent), RTDMEventType.RoverCache },
            { typeof(RTDMRoverConnectionEndEvent), RTDMEventType.RoverConnectionEnd },
            { typeof(RTDMRoverConnectionStartEvent), RTDMEventType.RoverConnectionStart },
            { typeof(RTDMRoverRemoveEvent), RTDMEventType.RoverRemove },
            { typeof(RTDMRoverSendTextMessageEvent), RTDMEventType.RoverSendTextMessage },
            { typeof(RTDMRoverUpdateEvent), RTDMEventType.RoverUpdate },

            { typeof(RTDMTimeRequestEvent), RTDMEventType.TimeRequest },
            { typeof(RTDMTimeResponseEvent), RTDMEventType.TimeResponse },

            { typeof(RTDMDataProviderStatusUpdateEvent), RTDMEventType.DataProviderStatusUpdate },
            { typeof(RTDMRequestDataRefreshEvent), RTDMEventType.RequestDataRefresh },
            { typeof(RTDMRoverConnectionAliveEvent), RTDMEventType.RoverConnectionAlive },
            { typeof(RTDMSiteCacheEvent), RTDMEventType.SiteCache },
            { typeof(RTDMSiteNetworkFixingStatusUpdateEvent), RTDMEventType.SiteNetworkFixingStatusUpdate },
            { typeof(RTDMSiteNetworkFixingStatusRemoveEvent), RTDMEventType.SiteNetworkFixingStatusRemove }
        };

        public static RTDMEventType GetEventType(this RTDMEvent rtdmEvent)
        {
            // Matches only the exact runtime type, so a subclass of a listed class is not found; a
            // null event throws NullReferenceException from GetType before any lookup.
            if (!EventTypeLookup.TryGetValue(rtdmEvent.GetType(), out RTDMEventType eventType))
            {
                // Unlisted types throw rather than fall back to a default enum value.
                throw new ArgumentException("Unknown RTDM Event", nameof(rtdmEvent));
            }

            return eventType;
        }
    }
}
