using Alrinor.Spider.BusinessCenter.RTDM.Dom.Version75;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version77
{
    /// <summary>
    /// RTDMLoggingEvent is sent from server to client, it contains the realtime logging items
    /// </summary>
    public class RTDMLoggingEvent : RTDMEvent
    {
    }
}
