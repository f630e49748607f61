/*
 * Contract for a startable event source whose Receive event the data host subscribes to, and which
 * takes events forwarded back with a type.
 */
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using Alrinor.Spider.Communication.DataDispatcher;
using System;

namespace Alrinor.Spider.BusinessCenter.RTDM
{
    public interface IRTDMDataSource : IRTDMProcessComponent
    {
        event Action<RTDMEvent> Receive;

        void ForwardToSource(EventTypes eventType, RTDMEvent rtdmEvent);
    }
}
