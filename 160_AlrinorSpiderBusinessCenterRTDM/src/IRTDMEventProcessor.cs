/*
 * Contracts for event processors. The untyped one receives source events and client events from
 * either channel, and the generic one adds typed overloads for a single event type. The hosts call
 * the untyped methods on each processor in turn.
 */
using Alrinor.Spider.BusinessCenter.RTDM.ControlChannel;
using Alrinor.Spider.BusinessCenter.RTDM.DataChannel;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;

namespace Alrinor.Spider.BusinessCenter.RTDM
{
    public interface IRTDMEventProcessor
    {
        void ProcessEvent(RTDMEvent rtdmEvent);
        void ProcessClientEvent(RTDMDataChannelSession session, RTDMEvent rtdmEvent);
        void ProcessClientEvent(RTDMControlChannelSession session, RTDMEvent rtdmEvent);
    }
    
    public interface IRTDMEventProcessor<in T> : IRTDMEventProcessor where T : RTDMEvent
    {
        void ProcessEvent(T rtdmEvent);
        void ProcessClientEvent(RTDMDataChannelSession session, T rtdmEvent);
        void ProcessClientEvent(RTDMControlChannelSession session, T rtdmEvent);
    }
}
