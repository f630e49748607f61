/*
 * Bundles the status blocks of a system panel into one WCF contract: live view site status,
 * subscription region status, license manager info and external connection state.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
   [DataContract]
    public class SystemPanelInfo
    {
        [DataMember]
        public LiveViewSiteStatusInfo LiveViewDetails { get; set; }
        [DataMember]
        public SystemPanelSubscriptionInfo SubscriptionsStatus { get; set; }
        [DataMember]
        public ClmInfoVM ClmInfo { get; set; }
        [DataMember]
        public ExternalSourceConnStatus ExternalConnectionStatus { get; set; }
    }
}
