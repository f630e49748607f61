/*
 * Gives each event object its tag by looking up the object's exact runtime type in a fixed private
 * table of 14 entries. RTDMEventSerializer.Serialize calls GetEventType before it writes anything,
 * so the tag written first on the wire comes from this table. An event class that is not listed is
 * rejected before any byte is written. Only exact types match, so a derived event class needs its
 * own entry even when its base class is listed.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version52
{
    public static class RTDMEventExtensions
    {
        /// <summary>
        /// Returns the tag for the event's concrete class. A null receiver throws
        /// NullReferenceException from GetType, because an extension method can be called on null.
        /// </summary>
        public static RTDMEventType GetEventType(this RTDMEvent rtdmEvent)
        {
            // Matching uses Type equality, so a derived class never resolves through its base
            // class's entry.
            if (!EventTypeLookup.TryGetValue(rtdmEvent.GetType(), out var type))
            {
                // Serialize lets this exception through, so an unknown type fails before its tag
                // byte reaches the writer.
                throw new ArgumentException(@"Unknown RTDM Event", @"rtdmEvent");
            }

            return type;
        }

        /// <summary>
        /// Each type that Serialize's switch handles needs an entry here, or its case is never
        /// reached. Each entry also needs a matching case, or Serialize throws from its default
        /// branch instead.
        /// </summary>
        private static readonly Dictionary<Type, RTDMEventType> EventTypeLookup = new Dictionary<Type, RTDMEventType>
                                                                                       {
                                                                                           { typeof(RTDMAuthenticateResponseEvent),  RTDMEventType.AuthenticateResponse },
                                                                                           { typeof(RTDMTimeResponseEvent), RTDMEventType.TimeResponse },
                                                                                           { typeof(RTDMDataProviderStatusUpdateEvent), RTDMEventType.DataProviderStatusUpdate },
                                                                                           { typeof(RTDMQualityOfServiceEvent), RTDMEventType.QualityOfService },
                                                                                           { typeof(RTDMBatchEvent), RTDMEventType.Batch },
                                                                                           { typeof(RTDMTimeRequestEvent), RTDMEventType.TimeRequest },
                                                                                           { typeof(RTDMRoverCacheEvent), RTDMEventType.RoverCache },
                                                                                           { typeof(RTDMAuthenticateRequestEvent),  RTDMEventType.AuthenticateRequest },
                                                                                           { typeof(RTDMRoverSendTextMessageEvent), RTDMEventType.RoverSendTextMessage },
                                                                                           { typeof(RTDMRequestDataRefreshEvent), RTDMEventType.RequestDataRefresh },
                                                                                           { typeof(RTDMRoverRemoveEvent), RTDMEventType.RoverRemove },
                                                                                           { typeof(RTDMRoverConnectionStartEvent), RTDMEventType.RoverConnectionStart },
                                                                                           { typeof(RTDMRoverUpdateEvent), RTDMEventType.RoverUpdate },
                                                                                           { typeof(RTDMRoverConnectionEndEvent), RTDMEventType.RoverConnectionEnd }
                                                                                       };
    }
}
