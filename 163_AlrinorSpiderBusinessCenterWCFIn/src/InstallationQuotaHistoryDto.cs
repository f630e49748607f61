/*
 * History entry for installation quota in one region: consumption figures, a limit, a float
 * percentage and a creation date. The optional quota code is sent as a nullable int.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class InstallationQuotaHistoryDto
    {
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// This value is nullable, so an entry may carry no remaining quota.
        /// </summary>
        [DataMember]
        public long? RemainingQuota { get; set; }

        [DataMember]
        public long ConsumptionQuota { get; set; }

        [DataMember]
        public string RegionName { get; set; }

        [DataMember]
        public int RegionId { get; set; }

        [DataMember]
        public string Iso2Code { get; set; }

        [DataMember]
        public long ConsumptionLimit { get; set; }

        [DataMember]
        public float ConsumedPercent { get; set; }

        /// <summary>
        /// Nullable wrapper around QuotaCode. Null maps to null in both directions, and any other
        /// number is cast without a check, so 3 becomes the code with value 3.
        /// </summary>
        [DataMember]
        public int? QuotaCodeNumeric
        {
            get
            {
                return (int?)QuotaCode;
            }
            set
            {
                QuotaCode = (QuotaCode?)value;
            }
        }

        [IgnoreDataMember]
        public QuotaCode? QuotaCode { get; set; }

        [DataMember]
        public DateTime CreatedDate { get; set; }
    }
}
