/*
 * Maps each concrete RTDM event class to its RTDMEventType value through a static table keyed by
 * runtime type. The table is exposed as an extension method on RTDMEvent, and lookup matches the
 * exact class only, so subclasses of a listed event are not recognized.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version53
{
    public static class RTDMEventExtensions
    {
        /// <summary>
        /// A new event class needs its own entry here, or GetEventType throws for it. Index
        /// initializers assign rather than add, so a repeated key would overwrite the earlier entry
        /// without error.
        /// </summary>
        static readonly Dictionary<Type, RTDMEventType> EventTypeLookup = new Dictionary<Type, RTDMEventType>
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

        public static RTDMEventType GetEventType(this RTDMEvent rtdmEvent)
        {
            // GetType gives the runtime class, not the declared RTDMEvent type. A null argument
            // throws NullReferenceException here, before the lookup runs.
            if (!EventTypeLookup.TryGetValue(rtdmEvent.GetType(), out var eventType))
            {
                // Reached for any event class missing from the table, including subclasses of
                // listed ones.
                throw new ArgumentException("Unknown RTDM Event", nameof(rtdmEvent));
            }

            return eventType;
        }
    }
}
