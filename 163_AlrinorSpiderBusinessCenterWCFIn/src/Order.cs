/*
 * Order contract with identifying strings, expiry and grace settings, flags, a quota count, and
 * nested company, device and quota objects serialized in the same graph. String constants supply
 * parameter names that match most of these fields.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class Order
    {
        /// <summary>
        /// These parameter-name constants are not DataMembers. Some differ from the property names:
        /// OperatingCompanyNumberParameter is "Company", and the SoldToCompany constants use text
        /// that starts with "Dealer".
        /// </summary>
        public const string OrderNumberParameter = "OrderNumber";
        public const string ArticleNumberParameter = "ArticleNumber";
        public const string OperatingCompanyNumberParameter = "Company";
        public const string OperatingCompanyNameParameter = "CompanyName";
        public const string SoldToCompanyNumberParameter = "DealerNumber";
        public const string SoldToCompanyNameParameter = "DealerName";
        public const string SoldToCompanyEmailAddressParameter = "DealerEmailAddress";
        public const string TextParameter = "Text";
        public const string ReferenceParameter = "Reference";
        public const string ExpiryDateParameter = "ExpiryDate";
        /// <summary>
        /// These two names have no property of their own; only ExpiryDate is a member.
        /// </summary>
        public const string ExpiryDateFromParameter = "ExpiryDateFrom";
        public const string ExpiryDateToParameter = "ExpiryDateTo";
        public const string GracePeriodDaysParameter = "GracePeriodDays";
        public const string IsCancelledParameter = "IsCancelled";
        public const string IsTrialParameter = "IsTrial";
        public const string AlrinorSensorSerialNumberParameter = "AlrinorSensorSerialNumber";
        public const string AlrinorSensorHardwareIdParameter = "AlrinorSensorHardwareId";

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string OrderNumber { get; set; }

        [DataMember]
        public string ArticleNumber { get; set; }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public string Reference { get; set; }

        /// <summary>
        /// Nullable, so an order can have no expiry date.
        /// </summary>
        [DataMember]
        public DateTime? ExpiryDate { get; set; }

        [DataMember]
        public int GracePeriodDays { get; set; }

        [DataMember]
        public bool IsCancelled { get; set; }

        [DataMember]
        public bool IsTrial { get; set; }

        /// <summary>
        /// A long count that is separate from the nested Quota object below.
        /// </summary>
        [DataMember]
        public long QuotaCount { get; set; }

        [DataMember]
        public int? DistributionChannelId { get; set; }

        [DataMember]
        public Company SoldToCompany { get; set; }

        [DataMember]
        public Company OperatingCompany { get; set; }

        [DataMember]
        public Device AssignedAlrinorSensor { get; set; }

        [DataMember]
        public Quota Quota { get; set; }
    }
}
