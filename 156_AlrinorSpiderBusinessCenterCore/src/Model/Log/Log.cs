using System;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model.Log
{
    /// <summary>
    /// Log base container model
    /// </summary>
    public class Log
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        public LogCategory Category { get; set; }

        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        /// <value>
        /// The action.
        /// </value>
        public LogAction Action { get; set; }

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        /// <value>
        /// The user id.
        /// </value>
        public int CreatedByUserId { get; set; }

        /// <summary>
        /// Gets or sets the date the change was made
        /// </summary>
        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// Gets or sets the object's unique identifier
        /// </summary>
        [Required,StringLength(200)]
        public string ObjectId { get; set; }

        /// <summary>
        /// Gets or sets the distribution channel id if applicable
        /// </summary>
        public int? DistributionChannelId { get; set; }

        /// <summary>
        /// Gets or sets the dealer id if applicable
        /// </summary>
        public int? DealerId { get; set; }

        /// <summary>
        /// Gets or sets the log actions.
        /// </summary>
        /// <value>
        /// The log actions.
        /// </value>
        public LogActionType Actions { get; set; }

        /// <summary>
        /// Gets or sets the log category.
        /// </summary>
        /// <value>
        /// The log category.
        /// </value>
        public LogCategoryType Category1 { get; set; }

        /// <summary>
        /// Gets or sets the log license checks.
        /// </summary>
        /// <value>
        /// The log license check.
        /// </value>
        public LogLicenseCheck LogLicenseCheck { get; set; }

        /// <summary>
        /// Gets or sets the log dealers.
        /// </summary>
        /// <value>
        /// The log dealers.
        /// </value>
        public LogDealer LogDealer { get; set; }

        /// <summary>
        /// Gets or sets the log distribution channels.
        /// </summary>
        /// <value>
        /// The log distribution channels.
        /// </value>
        public LogDistributionChannel LogDistributionChannels { get; set; }

        /// <summary>
        /// Gets or sets the log group subscriptions.
        /// </summary>
        /// <value>
        /// The log group subscriptions.
        /// </value>
        public LogGroupSubscription LogGroupSubscriptions { get; set; }

        /// <summary>
        /// Gets or sets the log enterprise consumers.
        /// </summary>
        /// <value>
        /// The log enterprise consumers.
        /// </value>
        public LogEnterpriseConsumer LogEnterpriseConsumers { get; set; }

        /// <summary>
        /// Gets or sets the log products.
        /// </summary>
        /// <value>
        /// The log products.
        /// </value>
        public LogProduct LogProducts { get; set; }

        /// <summary>
        /// Gets or sets the log regions.
        /// </summary>
        /// <value>
        /// The log regions.
        /// </value>
        public LogRegion LogRegions { get; set; }

        /// <summary>
        /// Gets or sets the log service packages.
        /// </summary>
        /// <value>
        /// The log service packages.
        /// </value>
        public LogServicePackage LogServicePackages { get; set; }

        /// <summary>
        /// Gets or sets the log settings.
        /// </summary>
        /// <value>
        /// The log settings.
        /// </value>
        public LogSetting LogSettings { get; set; }

        /// <summary>
        /// Gets or sets the log user groups.
        /// </summary>
        /// <value>
        /// The log user groups.
        /// </value>
        public LogUserGroup LogUserGroups { get; set; }

        /// <summary>
        /// Gets or sets the log users.
        /// </summary>
        /// <value>
        /// The log users.
        /// </value>
        public LogUser LogUsers { get; set; }

        /// <summary>
        /// Gets or sets the log subscriptions.
        /// </summary>
        /// <value>
        /// The log subscriptions.
        /// </value>
        public LogSubscription LogSubscriptions { get; set; }

        /// <summary>
        /// Gets or sets the log user maintenance.
        /// </summary>
        /// <value>
        /// The log user maintenance.
        /// </value>
        public LogMaintenance LogMaintenance { get; set; }
    }
}
