namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    /// <summary>
    /// A data object for site cache event.
    /// </summary>
    public class RTDMSiteCacheEvent : RTDMBatchEvent
    {
    }
}
