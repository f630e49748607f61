using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using Alrinor.Spider.DataDispatcher.Abstractions;

namespace Alrinor.Spider.BusinessCenter.RTDM.Impl
{
    /// <summary>
    /// Payload of a data dispatcher transfer that carries one live view event.
    /// </summary>
    public class RTDMEventStreamObject : IStreamObject
    {
        public RTDMEventStreamObject(RTDMEvent rtdmEvent)
        {
            Event = rtdmEvent;
        }

        public RTDMEvent Event { get; }
    }
}
