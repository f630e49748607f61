/*
 * Reports subscription region status over WCF as an inconsistency count, a region count and a
 * status sent as an integer.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SystemPanelSubscriptionInfo
    {
        [DataMember]
        public int? InconsistentCount { get; set; }

        /// <summary>
        /// The enum is sent only through this int. The casts in both directions keep any value,
        /// including values the enum does not define.
        /// </summary>
        [DataMember]
        public int RegionStatusNumeric 
        {
            get => (int)RegionStatus; 
            set => RegionStatus = (SubscriptionRegionsStatusType) value;
        }

        [IgnoreDataMember]
        public SubscriptionRegionsStatusType RegionStatus { get; set; }


        [DataMember]
        public int RegionCount { get; set; }
    }
}
