/*
 * Pairs a data dispatcher event type with the RTDM event it belongs to, for handlers that forward
 * events.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.RTDM
{
    public class RTDMEventForwardEventArgs : EventArgs
    {
        public Communication.DataDispatcher.EventTypes EventType { get; }
        public Dom.RTDMEvent Event { get; }


        public RTDMEventForwardEventArgs(Communication.DataDispatcher.EventTypes eventType, Dom.RTDMEvent rtdmEvent)
        {
            EventType = eventType;
            Event = rtdmEvent;
        }
    }
}
