/*
 * Typed base for RTDM event processors. The untyped interface methods pass an event to the
 * abstract typed overloads only when it is of type T. This covers events from the server and
 * client events from data or control channel sessions.
 */
using Alrinor.Spider.BusinessCenter.RTDM.ControlChannel;
using Alrinor.Spider.BusinessCenter.RTDM.DataChannel;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;

namespace Alrinor.Spider.BusinessCenter.RTDM
{
    /// <summary>
    /// Basis for classes processing eventy with the RTDDMEventForwarder
    /// </summary>
    public abstract class RTDMEventProcessor<T> : IRTDMEventProcessor<T> where T : RTDMEvent
    {
        public abstract void ProcessEvent(T rtdmEvent);
        /// <summary>
        /// Handles an event of type T that came from a data channel session; the next overload does
        /// the same for control channel sessions.
        /// </summary>
        public abstract void ProcessClientEvent(RTDMDataChannelSession session, T rtdmEvent);
        public abstract void ProcessClientEvent(RTDMControlChannelSession session, T rtdmEvent);

        // Events of other types are not this processor's and pass by.
        void IRTDMEventProcessor.ProcessEvent(RTDMEvent rtdmEvent) { if (rtdmEvent is T typed) ProcessEvent(typed); }
        void IRTDMEventProcessor.ProcessClientEvent(RTDMDataChannelSession session, RTDMEvent rtdmEvent) { if (rtdmEvent is T typed) ProcessClientEvent(session, typed); }
        void IRTDMEventProcessor.ProcessClientEvent(RTDMControlChannelSession session, RTDMEvent rtdmEvent) { if (rtdmEvent is T typed) ProcessClientEvent(session, typed); }
    }
}
