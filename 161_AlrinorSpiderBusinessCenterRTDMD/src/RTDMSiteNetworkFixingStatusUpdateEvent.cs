namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    using System.Collections.Concurrent;

    /// <summary>
    /// A data object that represents the current fixing status regarding site network.
    /// </summary>
    public class RTDMSiteNetworkFixingStatusUpdateEvent : RTDMSiteSatelliteStatusEvent
    {
        /// <summary> Gets or sets the fixing status. </summary>
        public RTDMSiteNetworkFixingStatus FixingStatus { get; set; }
    }

    /// <summary>
    /// A look up table.
    /// </summary>
    /// <seealso cref="ConcurrentDictionary{TKey, TValue}" />
    public class RTDMSiteNetworkFixingStatusUpdateEventLookup : ConcurrentDictionary<uint, RTDMSiteNetworkFixingStatusUpdateEvent>
    {
        /// <summary>
        /// Gets the <see cref="RTDMSiteNetworkFixingStatusUpdateEvent"/> with the best fixing status
        /// available.
        /// </summary>
        public RTDMSiteNetworkFixingStatusUpdateEvent GetStatusWithBestFixing()
        {
            // Stays null when the lookup is empty, so callers get null rather than an exception
            // when no site has reported.
            RTDMSiteNetworkFixingStatusUpdateEvent result = null;
            foreach(RTDMSiteNetworkFixingStatusUpdateEvent r in Values)
            {
                // Strict greater-than keeps the first entry seen on ties; ConcurrentDictionary
                // gives no fixed enumeration order, so which tied entry wins can vary.
                if(null == result || r.FixingStatus > result.FixingStatus) result = r;
            }
            // Enumerating Values takes a snapshot, so entries added or removed during the scan may
            // not be seen.
            return result;
        }
    }
}
