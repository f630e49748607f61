/*
 * Server message carrying the data provider status the client exposes.
 */
namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    public class RTDMDataProviderStatusUpdateEvent : RTDMEvent
    {
        public RTDMDataProviderStatus Status { get; set; }
    }
}
