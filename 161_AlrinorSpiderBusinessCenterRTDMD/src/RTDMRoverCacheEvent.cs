namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    /// <summary>
    /// Contains individual SFI's to be cached
    /// </summary>
    public class RTDMRoverCacheEvent : RTDMBatchEvent
    {
    }
}
