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
        public abstract void ProcessClientEvent(RTDMDataChannelSession session, T rtdmEvent);
        public abstract void ProcessClientEvent(RTDMControlChannelSession session, T rtdmEvent);
    }
}
