/*
 * Abstract middle layer adding the subscription id, package, article, user, company, dealer,
 * channel, limit and grace fields shared by the overview and index contracts.
 */
using System.Runtime.Serialization;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Helpers;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	/// <summary>
	/// Members without an Order are written base class first and then alphabetically, so these
	/// fields follow the SubscriptionDtoBase fields and precede those of each derived type on the
	/// wire.
	/// </summary>
	[DataContract]
    [KnownType(typeof(SubscriptionOverviewDto))]
    [KnownType(typeof(SubscriptionIndexDto))]
    public abstract class SubscriptionOverviewDtoBase : SubscriptionDtoBase
    {
        [DataMember]
        public string SubscriptionId { get; set; }

        [DataMember]
        public string ServicePackageName { get; set; }

        [DataMember]
        public string ArticleNumber { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string CompanyName { get; set; }

        [DataMember]
        public long ConsumptionLimit { get; set; }

        [DataMember]
        public string CreatedByUser { get; set; }

        [DataMember]
        public string DistributionChannelName { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public int GracePeriodDays { get; set; }
    }
}
