/*
 * Subscription read model that adds display strings to GroupSubscription: article number, package,
 * creator, channel, dealer and group names. KnownType admits the further derived view type.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    [KnownType(typeof(GroupSubscriptionViewDto))]
    public class GroupSubscriptionOverviewDto : GroupSubscription
    {
        [DataMember]
        public string ArticleNumber { get; set; }

        [DataMember]
        public string ServicePackageName { get; set; }

        [DataMember]
        public string CreatedByUser { get; set; }

        [DataMember]
        public string DistributionChannelName { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public string UserGroupName { get; set; }
    }
}
