using Alrinor.Spider.SpiderBasics;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    /// <summary>
    /// Contains individual SFI's to be cached
    /// </summary>
    public class RTDMLoggingCacheEvent : RTDMEvent
    {
        /// <summary>
        /// List a collection of logging events
        /// </summary>
        public IList<SpiderRoverEventStatus> Events { get; set; }
    }
}
