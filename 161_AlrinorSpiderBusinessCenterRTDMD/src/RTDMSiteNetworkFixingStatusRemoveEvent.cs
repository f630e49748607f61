namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    /// <summary>
    /// A data object for network site fixing status remove events.
    /// </summary>
    public class RTDMSiteNetworkFixingStatusRemoveEvent : RTDMSiteEvent
    {
    }
}
