/*
 * Declares a Version77 event class that adds nothing to RTDMEvent's members.
 */
using Alrinor.Spider.BusinessCenter.RTDM.Dom.Version75;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version77
{
    public class RTDMLoggingCacheEvent : RTDMEvent
    {
    }
}
