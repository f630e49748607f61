/*
 * Maps a concrete event object to its RTDMEventType tag by looking up the object's runtime class
 * in a fixed table built once when the class initializes. Callers use the GetEventType extension
 * on an RTDMEvent. Classes absent from the table are rejected with an exception rather than given
 * a default tag.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version72
{
    public static class RTDMEventExtensions
    {

        /// <summary>
        /// Keys are exact runtime types, so a class deriving from one of these events has no entry
        /// of its own and is not matched through its base class; each new event class needs its own
        /// row here.
        /// </summary>
        private static readonly Dictionary<Type, RTDMEventType> EventTypeLookup = new Dictionary<Type, RTDMEventType>
        {
            {typeof(RTDMAuthenticateResponseEvent), RTDMEventType.AuthenticateResponse},
            {typeof(RTDMTimeResponseEvent), RTDMEventType.TimeResponse},
            {typeof(RTDMDataProviderStatusUpdateEvent), RTDMEventType.DataProviderStatusUpdate},
            {typeof(RTDMQualityOfServiceEvent), RTDMEventType.QualityOfService},
            {typeof(RTDMBatchEvent), RTDMEventType.Batch},
            {typeof(RTDMTimeRequestEvent), RTDMEventType.TimeRequest},
            {typeof(RTDMSiteCacheEvent), RTDMEventType.SiteCache},
            {typeof(RTDMSiteNetworkFixingStatusRemoveEvent), RTDMEventType.SiteNetworkFixingStatusRemove},
            {typeof(RTDMRoverCacheEvent), RTDMEventType.RoverCache},
            {typeof(RTDMSiteNetworkFixingStatusUpdateEvent), RTDMEventType.SiteNetworkFixingStatusUpdate},
            {typeof(RTDMAuthenticateRequestEvent), RTDMEventType.AuthenticateRequest},
            {typeof(RTDMRoverSendTextMessageEvent), RTDMEventType.RoverSendTextMessage},
            {typeof(RTDMRequestDataRefreshEvent), RTDMEventType.RequestDataRefresh},
            {typeof(RTDMRoverRemoveEvent), RTDMEventType.RoverRemove},
            {typeof(RTDMRoverConnectionStartEvent), RTDMEventType.RoverConnectionStart},
            {typeof(RTDMRoverUpdateEvent), RTDMEventType.RoverUpdate},
            {typeof(RTDMRoverConnectionEndEvent), RTDMEventType.RoverConnectionEnd},
            {typeof(RTDMRoverConnectionAliveEvent), RTDMEventType.RoverConnectionAlive}

        };

        public static RTDMEventType GetEventType(this RTDMEvent rtdmEvent)
        {
            // GetType returns the most derived type of the instance, and a null argument throws
            // NullReferenceException at this call before any lookup happens.
            if (!EventTypeLookup.TryGetValue(rtdmEvent.GetType(), out RTDMEventType eventType))
            {
                // Reached for every type without a row in the table, so callers get a failure
                // instead of a wrong or default tag.
                throw new ArgumentException("Unknown RTDM Event", nameof(rtdmEvent));
            }
            return eventType;
        }
    }
}
