/*
 * Extends the subscription overview with remaining amount, quota code, creation and renewal dates,
 * and several status flags, forming one row of SubscriptionsQueryResult.
 */
using System;
using System.Runtime.Serialization;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Helpers;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SubscriptionIndexDto : SubscriptionOverviewDtoBase
    {
        [DataMember]
        public long Remaining { get; set; }

        /// <summary>
        /// The nullable cast keeps null as null; a non-null int becomes a QuotaCode without any
        /// range check.
        /// </summary>
        [DataMember]
        public int? QuotaCodeNumeric
        {
            get { return (int?) QuotaCode; }
            set { QuotaCode = (QuotaCode?) value; }
        }

        [IgnoreDataMember]
        public QuotaCode? QuotaCode { get; set; }

        [DataMember]
        public DateTime? CreationDate { get; set; }

        [DataMember]
        public DateTime? RenewalDate { get; set; }

        /// <summary>
        /// Null here and in SapInconsistentStatus means no value was sent, which is distinct from 0
        /// or false.
        /// </summary>
        [DataMember]
        public sbyte? RegionalRestrictionStatus { get; set; }

		[DataMember]
		public bool? SapInconsistentStatus { get; set; }

        [DataMember]
        public bool IsEnterprise { get; set; }

        [DataMember]
        public bool IsXposExceeded { get; set; }
    }
}
