using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Subscription of a user to a service package. The *Parameter constants are property names
    /// built with nameof, so renaming a property keeps them in step.
    /// </summary>
    public class Subscription
    {
        /// <summary>
        /// RegionalRestrictions starts empty, not null. GroupSubscriptionsNames is not initialized
        /// and may be null.
        /// </summary>
        public Subscription()
        {
            RegionalRestrictions = new List<SubscriptionsXRegions>();
        }
        public const string ServicePackageNameParameter = nameof(ServicePackageName);
        public const string StatusParameter = nameof(Status);
        public const string ExpiryDateParameter = nameof(ExpiryDate);
        public const string IsGroupSubscriptionParameter = nameof(IsGroupSubscription);
        public const string LifetimeParameter = nameof(Lifetime);
        public const string ArticleNumberParameter = nameof(ArticleNumber);

		/// <summary>
		/// Error identifiers. Each value equals its own constant name.
		/// </summary>
		public const string LicenseCountExceededException = nameof(LicenseCountExceededException);
        public const string NoAccesToArticle = nameof(NoAccesToArticle);
        public const string SubscriptionIdMustBeUnique = nameof(SubscriptionIdMustBeUnique);
        public const string CreateSubscriptionException = nameof(CreateSubscriptionException);
        public const string NoRegionSelectedException = nameof(NoRegionSelectedException);
        public const string NonUserPrivilegeEnterpriseSubscriptionException = nameof(NonUserPrivilegeEnterpriseSubscriptionException);
        public const string NoBulkActionPermission = nameof(NoBulkActionPermission);

        /// <summary>
        /// UserId together with ServicePackageId identifies the subscription, as the region join
        /// entity carries the same pair.
        /// </summary>
        public int UserId { get; set; }
        public int ServicePackageId { get; set; }
        public SubscriptionStatus Status { get; set; }
        /// <summary>
        /// This is not sent over WCF
        /// </summary>
        [Required]
        [NotForWcf]
        public bool IsXposExceeded { get; set; }
        /// <summary>
        /// A null value means no expiry date is set.
        /// </summary>
        public DateTime? ExpiryDate { get; set; }
        [NotForWcf]
        public int? SentNotification { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? FirstActivationDate { get; set; }
        [NotForWcf]
        public int? OrderId { get; set; }
        public Order Order { get; set; }
        [NotForWcf]
        public bool MarkForAutoRenewal { get; set; }
        [NotForWcf]
        public ServicePackages ServicePackages { get; set; }
        [NotForWcf]
        public User User { get; set; }
        /// <summary>
        /// Means a subscription created from a group subscription.
        /// </summary>
        [NotForWcf]
        public int? UserGroupId { get; set; }
        [NotForWcf]
        public UserGroup UserGroups { get; set; }
        [NotForWcf]
        public int? ShipToCompanyId { get; set; }
        [NotForWcf]
        public Company ShipToCompany { get; set; }

        [NotForWcf]
        public IList<SubscriptionsXRegions> RegionalRestrictions { get; set; }

		/// <summary>
		/// If this is true this subscription was created by a group subscription.
		/// They are not to be managed by anything else than a group subscription.
		/// </summary>
		public bool IsGroupSubscription => UserGroupId.HasValue;
        /// <summary>
        /// This is NOT automatically kept in sync but assigned by hand during subscription queries.
        /// </summary>
		public bool IsCancelled { get; set; }

        public bool IsTrial { get; set; }

        public ServicePackageLifetime Lifetime { get; set; }

        /// <summary>
        /// Get or sets a value indicating if this subscription has a quota and has run over its maximum
        /// if such a quota exists.
        /// </summary>
		public bool QuotaOverRun { get; set; }

        /// <summary>
        /// Gets or sets the number of grace period days of the subscription.
        /// </summary>
		public int GracePeriodDays { get; set; }
		
		/// <summary>
		/// Gets or sets the number of days a subscription lasts, for example, "PolikalaK" or "PolikalaS" product.  
		/// This parameter is used as return parameter only (i.e. it cannot be used to ADD/UPDATE subscription). 
        /// The parameter is viewable for rovers for the remaining validity period or before the quota run over in days and hours. 
        /// This parameter is also viewable for an rovers/admin to view the data volume in MBytes.
        /// </summary>
        public int SubscriptionPeriodInDays { get; set; }
		
		/// <summary>
		/// Gets the group subscription names list.
		/// </summary>
		public IList<string> GroupSubscriptionsNames { get; set; }

        /// <summary>
        /// Goes through the ServicePackages navigation property. Reading or writing throws
        /// NullReferenceException if it is not loaded, and the setter renames the package itself,
        /// not just this subscription.
        /// </summary>
        public string ServicePackageName
        {
            get => this.ServicePackages.Name;
            set => this.ServicePackages.Name = value;
        }

        /// <summary>
        /// Same rule as ServicePackageName: it needs the ServicePackages property loaded, and
        /// writing changes the package's article number.
        /// </summary>
        public string ArticleNumber
        {
            get => this.ServicePackages.ArticleNumber;
            set => this.ServicePackages.ArticleNumber = value;
        }
    }
}
