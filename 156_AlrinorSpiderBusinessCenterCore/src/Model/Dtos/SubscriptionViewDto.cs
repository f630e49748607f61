namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    using System;
    using System.Collections.Generic;

    /// <summary>Defines the subscription DTO.</summary>
    public sealed class SubscriptionViewDto : SubscriptionOverviewDto
    {
        /// <summary>
        /// Remaining time in days
        /// </summary>
        public long Remaining { get; set; }

        /// <summary>
        /// True when the Xpos quota of this subscription is exceeded; read together with QuotaCode.
        /// </summary>
        public bool IsXposExceeded { get; set; }


        /// <summary>
        /// contains quota type (UNLIMITED, POSITIONS)
        /// </summary>
        public QuotaCode? QuotaCode { get; set; }


        /// <summary>Gets or sets the article number.</summary>
        public string ExpectedArticleNumber { get; set; }

        /// <summary>Gets or sets the name of the user.</summary>
        public string ExpectedUserName { get; set; }

        /// <summary>Gets or sets the renewal date.</summary>
        public DateTime? ExpectedRenewalDate { get; set; }

        /// <summary>Gets or sets the renewal date.</summary>
        public DateTime? RenewalDate { get; set; }

        /// <summary>Gets or sets the name of the sales org.</summary>
        public string ExpectedSalesOrgName { get; set; }

        /// <summary>
        /// Marks an enterprise subscription.
        /// </summary>
        public bool IsEnterprise { get; set; }

        /// <summary>
        /// Null when the RTK product state is not known.
        /// </summary>
        public bool? HasRtkProduct { get; set; }

        public string AlrinorSensorSerialNumber { get; set; }

        public string AlrinorSensorHardwareId { get; set; }

        /// <summary>
        /// Installation quota history entries, listed with the subscription view.
        /// </summary>
        public IList<InstallationQuotaHistoryDto> InstallationQuotaHistoryDetails { get; set; }
    }
}
