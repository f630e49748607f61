/*
 * Maps each concrete RTDM event class to its RTDMEventType value by using a static dictionary
 * keyed by runtime Type, built once when the class is first used. GetEventType reads that table
 * and throws for any type without an entry, so every new event class needs a matching entry here.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version70
{
    /// <summary>
    /// Extension methods for RTDMEvents
    /// </summary>
    public static class RTDMEventExtensions
    {
        /// <summary>
        /// A lookup to retrieve the dataType for a given type
        /// </summary>
        private static readonly Dictionary<Type, RTDMEventType> EventTypeLookup = new Dictionary<Type, RTDMEventType>
        {
            [typeof(RTDMAuthenticateResponseEvent)]          = RTDMEventType.AuthenticateResponse,
            [typeof(RTDMTimeResponseEvent)]                  = RTDMEventType.TimeResponse,
            [typeof(RTDMDataProviderStatusUpdateEvent)]      = RTDMEventType.DataProviderStatusUpdate,
            [typeof(RTDMQualityOfServiceEvent)]              = RTDMEventType.QualityOfService,
            [typeof(RTDMBatchEvent)]                         = RTDMEventType.Batch,
            [typeof(RTDMTimeRequestEvent)]                   = RTDMEventType.TimeRequest,
            [typeof(RTDMSiteCacheEvent)]                     = RTDMEventType.SiteCache,
            [typeof(RTDMSiteNetworkFixingStatusRemoveEvent)] = RTDMEventType.SiteNetworkFixingStatusRemove,
            [typeof(RTDMRoverCacheEvent)]                    = RTDMEventType.RoverCache,
            [typeof(RTDMSiteNetworkFixingStatusUpdateEvent)] = RTDMEventType.SiteNetworkFixingStatusUpdate,
            [typeof(RTDMAuthenticateRequestEvent)]           = RTDMEventType.AuthenticateRequest,
            [typeof(RTDMRoverSendTextMessageEvent)]          = RTDMEventType.RoverSendTextMessage,
            [typeof(RTDMRequestDataRefreshEvent)]            = RTDMEventType.RequestDataRefresh,
            [typeof(RTDMRoverRemoveEvent)]                   = RTDMEventType.RoverRemove,
            [typeof(RTDMRoverConnectionStartEvent)]          = RTDMEventType.RoverConnectionStart,
            [typeof(RTDMRoverUpdateEvent)]                   = RTDMEventType.RoverUpdate,
            [typeof(RTDMRoverConnectionEndEvent)]            = RTDMEventType.RoverConnectionEnd,
            [typeof(RTDMRoverConnectionAliveEvent)]          = RTDMEventType.RoverConnectionAlive
        };

        /// <summary>
        /// Returns the EventType for an RTDMEvent. Throws an ArgumentException if this RTDMEvent type is unknown
        /// </summary>
        /// <param name="rtdmEvent"> The parameter for which eventType is requested </param>
        /// <returns> for matching event type </returns>
        public static RTDMEventType GetEventType(this RTDMEvent rtdmEvent)
        {
            // The match is on the exact runtime type, so a class derived from a listed event type
            // is not found and throws. A null rtdmEvent fails on GetType with a
            // NullReferenceException rather than the ArgumentException below.
            if (!EventTypeLookup.TryGetValue(rtdmEvent.GetType(), out var eventType))
            {
                // The message does not name the unmatched type; only the parameter name rtdmEvent
                // is attached.
                throw new ArgumentException("Unknown RTDM Event", nameof(rtdmEvent));
            }

            // The result depends only on the instance's class, never on its contents; for example,
            // every RTDMBatchEvent yields RTDMEventType.Batch.
            return eventType;
        }
    }
}
