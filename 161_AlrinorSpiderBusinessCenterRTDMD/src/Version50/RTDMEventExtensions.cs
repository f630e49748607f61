/*
 * Gives each event object its tag by looking up the object's exact runtime type in a fixed private
 * table of 13 entries. GetEventType is the only public member. The table is built once, before its
 * first use, and nothing here ever changes it afterwards. Only exact types match, so an event
 * class that derives from a listed class still throws unless it has its own entry.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version50
{
    public static class RTDMEventExtensions
    {
        /// <summary>
        /// Returns the tag for the event's concrete class. A null receiver throws
        /// NullReferenceException from GetType rather than ArgumentException, because an extension
        /// method can be called on a null reference.
        /// </summary>
        public static RTDMEventType GetEventType(this RTDMEvent rtdmEvent)
        {
            RTDMEventType type;
            // Matching uses Type equality, so a derived class never falls back to its base class's
            // entry.
            if (!EventTypeLookup.TryGetValue(rtdmEvent.GetType(), out type))
            {
                // The second argument only sets the exception's ParamName; the first is the
                // message.
                throw new ArgumentException(@"Unknown RTDM Event", @"rtdmEvent");
            }

            return type;
        }

        /// <summary>
        /// Each new event class needs an entry here, because GetEventType rejects any class that is
        /// not listed. Field initializers run before the class is first used, so declaring the
        /// table after the method that reads it is harmless.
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
                                                                                           { typeof(RTDMRoverRemoveEvent), RTDMEventType.RoverRemove },
                                                                                           { typeof(RTDMRoverConnectionStartEvent), RTDMEventType.RoverConnectionStart },
                                                                                           { typeof(RTDMRoverUpdateEvent), RTDMEventType.RoverUpdate },
                                                                                           { typeof(RTDMRoverConnectionEndEvent), RTDMEventType.RoverConnectionEnd }
                                                                                       };
    }
}
