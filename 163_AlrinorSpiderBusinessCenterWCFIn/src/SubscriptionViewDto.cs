/*
 * Carries the detailed view of one subscription over WCF, adding remaining amount, renewal dates,
 * expected assignment values, sensor identifiers and a quota history list to the overview contract
 * it extends. The quota code travels only as a nullable integer. The enum property is left out of
 * the contract, and both sides convert through casts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SubscriptionViewDto : SubscriptionOverviewDto
    {
        [DataMember]
        public long Remaining { get; set; }

        [DataMember]
        public bool IsXposExceeded { get; set; }

        /// <summary>
        /// A null passes through as null in both directions. Any other integer is cast without a
        /// check, so it round-trips unchanged whether or not the enum defines it.
        /// </summary>
        [DataMember]
        public int? QuotaCodeNumeric
        {
            get => (int?)QuotaCode;
            set => QuotaCode = (QuotaCode?)value;
        }

        [IgnoreDataMember]
        public QuotaCode? QuotaCode { get; set; }

        [DataMember]
        public string ExpectedArticleNumber { get; set; }

        [DataMember]
        public string ExpectedUserName { get; set; }

        [DataMember]
        public DateTime? ExpectedRenewalDate { get; set; }

        [DataMember]
        public DateTime? RenewalDate { get; set; }

        [DataMember]
        public string ExpectedSalesOrgName { get; set; }

        [DataMember]
        public bool IsEnterprise { get; set; }

        [DataMember]
        public bool? HasRtkProduct { get; set; }

        [DataMember]
        public string AlrinorSensorSerialNumber { get; set; }

        [DataMember]
        public string AlrinorSensorHardwareId { get; set; }

        [DataMember]
        public IList<InstallationQuotaHistoryDto> InstallationQuotaHistoryDetails { get; set; }
    }
}
