namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Order for correction service subscriptions; the constants name the filter and import
    /// parameters for its fields.
    /// </summary>
    public class Order : IEntity
    {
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

        public const string ExpiryDateFromParameter = "ExpiryDateFrom";

        public const string ExpiryDateToParameter = "ExpiryDateTo";

        public const string GracePeriodDaysParameter = "GracePeriodDays";

        public const string IsCancelledParameter = "IsCancelled";

        public const string IsTrialParameter = "IsTrial";
        public const string AlrinorSensorSerialNumberParameter = "AlrinorSensorSerialNumber";
        public const string AlrinorSensorHardwareIdParameter = "AlrinorSensorHardwareId";

        /// <summary>
        /// Starts with an empty subscription list so code can add to it without a null check.
        /// </summary>
        public Order()
        {
            Subscriptions = new List<Subscription>();
        }

        /// <summary>
        /// Gets or sets the identifier of the entity.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Order number.
        /// </summary>
        [Required]
        [StringLength(50)]
        public string OrderNumber { get; set; }

        /// <summary>
        /// Article number.
        /// </summary>
        [StringLength(256)]
        public string ArticleNumber { get; set; }

        /// <summary>
        /// Text.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Reference.
        /// </summary>
        [StringLength(20)]
        public string Reference { get; set; }

        /// <summary>
        /// Expiry date.
        /// </summary>
        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// Created date.
        /// </summary>
        [NotForWcf]
        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// Grace period days.
        /// </summary>
        public int GracePeriodDays { get; set; }

        /// <summary>
        /// Is cancelled.
        /// </summary>
        public bool IsCancelled { get; set; }

        /// <summary>
        /// Is trial.
        /// </summary>
        public bool IsTrial { get; set; }

        /// <summary>
        /// List of subscriptions.
        /// </summary>
        [NotForWcf]
        public IList<Subscription> Subscriptions { get; set; }

        /// <summary>
        /// Id of the quota count object.
        /// </summary>
        [NotForWcf]
        public int? QuotaCountId { get; set; }

        /// <summary>
        /// The QuotaCount model associated with this order.
        /// </summary>
        [NotForWcf]
        public QuotaCount QuotaCountModel { get; set; }

        /// <summary>
        /// Uses and exposes a quota count through order model for backward compatibility reasons (existing user interfaces read and write
        /// quota values directly from/into orders).
        /// </summary>>
        public long QuotaCount
        {
            // QuotaCountModel must be loaded before this is read or written; if it is null, both
            // the getter and the setter throw.
            get => QuotaCountModel.CurrentCount;
            set => QuotaCountModel.CurrentCount = value;
        }

        /// <summary>
        /// Id of the user under whom this order was created.
        /// </summary>
        [NotForWcf]
        public int? RelatedUserId { get; set; }

        /// <summary>
        /// Gets or sets the user under whom this order was created.
        /// </summary>
        [NotForWcf]
        public User RelatedUser { get; set; }

        /// <summary>
        /// Id of the distribution channel that this order was created for.
        /// </summary>
        public int? DistributionChannelId { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Model.DistributionChannel"/> that this
        /// order was created for.
        /// </summary>
        [NotForWcf]
        public DistributionChannel DistributionChannel { get; set; }

        /// <summary>
        /// Id of the sold to company.
        /// </summary>
        [NotForWcf]
        public int? SoldToCompanyId { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Model.Company"/> that this order was created for.
        /// </summary>
        public Company SoldToCompany { get; set; }

        /// <summary>
        /// Id of the operating company.
        /// </summary>
        [NotForWcf]
        public int? OperatingCompanyId { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Model.Company"/> that this order was created for.
        /// </summary>
        public Company OperatingCompany { get; set; }

        /// <summary>
        /// Sensor device assigned to this order; it is sent over WCF, unlike most of the navigation
        /// properties.
        /// </summary>
        public Device AssignedAlrinorSensor { get; set; }

        /// <summary>
        /// Quota the order draws on; its counter is held separately in QuotaCountModel.
        /// </summary>
        public Quota Quota { get; set; }

        [NotForWcf]
        public IList<InstallationQuotaHistory> InstallationQuotaHistories { get; set; }
    }
}
