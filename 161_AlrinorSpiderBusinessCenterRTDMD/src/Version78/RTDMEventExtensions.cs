/*
 * Maps each listed RTDM event class to its RTDMEventType value through a static dictionary keyed
 * by exact runtime type. The dictionary is built once and only read after that. GetEventType is an
 * extension on RTDMEvent that reads it. The two logging entries key on Version77 classes, so those
 * events resolve here as well.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version78
{
	public static class RTDMEventExtensions
	{
		private static readonly Dictionary<Type, RTDMEventType> EventTypeLookup = new Dictionary<Type, RTDMEventType>
		{
			[typeof(RTDMAuthenticateRequestEvent)] = RTDMEventType.AuthenticateRequest,
			[typeof(RTDMAuthenticateResponseEvent)] = RTDMEventType.AuthenticateResponse,
			[typeof(RTDMBatchEvent)] = RTDMEventType.Batch,
			[typeof(RTDMQualityOfServiceEvent)] = RTDMEventType.QualityOfService,
			[typeof(RTDMRoverCacheEvent)] = RTDMEventType.RoverCache,
			[typeof(RTDMRoverConnectionEndEvent)] = RTDMEventType.RoverConnectionEnd,
			[typeof(RTDMRoverConnectionStartEvent)] = RTDMEventType.RoverConnectionStart,
			[typeof(RTDMRoverRemoveEvent)] = RTDMEventType.RoverRemove,
			[typeof(RTDMRoverSendTextMessageEvent)] = RTDMEventType.RoverSendTextMessage,
			[typeof(RTDMRoverUpdateEvent)] = RTDMEventType.RoverUpdate,
			[typeof(RTDMTimeRequestEvent)] = RTDMEventType.TimeRequest,
			[typeof(RTDMTimeResponseEvent)] = RTDMEventType.TimeResponse,
			[typeof(RTDMDataProviderStatusUpdateEvent)] = RTDMEventType.DataProviderStatusUpdate,
			[typeof(RTDMRequestDataRefreshEvent)] = RTDMEventType.RequestDataRefresh,
			[typeof(RTDMRoverConnectionAliveEvent)] = RTDMEventType.RoverConnectionAlive,
			[typeof(RTDMSiteCacheEvent)] = RTDMEventType.SiteCache,
			[typeof(RTDMSiteNetworkFixingStatusUpdateEvent)] = RTDMEventType.SiteNetworkFixingStatusUpdate,
			[typeof(RTDMSiteNetworkFixingStatusRemoveEvent)] = RTDMEventType.SiteNetworkFixingStatusRemove,
			[typeof(Version77.RTDMLoggingEvent)] = RTDMEventType.Logging,
			[typeof(Version77.RTDMLoggingCacheEvent)] = RTDMEventType.LoggingCache
		};

		public static RTDMEventType GetEventType(this RTDMEvent rtdmEvent)
		{
			// Lookup uses the exact runtime type. A subclass of a listed event, or any type not in
			// the table, throws ArgumentException and does not fall back to a base class entry. A
			// null event throws NullReferenceException at GetType.
			if (!EventTypeLookup.TryGetValue(rtdmEvent.GetType(), out var evtType))
			{
				throw new ArgumentException("Unknown RTDM Event", nameof(rtdmEvent));
			}

			return evtType;
		}
	}
}
