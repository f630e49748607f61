using System;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    /// <summary>
    /// Statistics about the consumed eventes published from the RTDM-Adapter.
    /// </summary>
    public class RTDMQualityOfServiceEvent : RTDMEvent
    {
        /// <summary>
        /// Current latency.
        /// </summary>
        public uint Latency { get; set; }

        /// <summary>
        /// Number of failed messages.
        /// </summary>
        public uint MessagesFailed { get; set; }

        /// <summary>
        /// Number of success messages.
        /// </summary>
        public uint MessagesSuccess { get; set; }

        /// <summary>
        /// Last event time in UTC.
        /// </summary>
        public DateTime LastEventTime { get; set; }

        /// <summary>
        /// Reset quality of service values after event was consumed.
        /// </summary>
        public bool Reset { get; set; }

        /// <summary>
        /// Status of the Data Provider
        /// </summary>
        public RTDMDataProviderStatus DataProviderStatus { get; set; }
    }
}
