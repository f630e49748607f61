namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// The category representing the object that the log entry is about.
    /// </summary>
    public enum LogCategory
    {
        /// <summary>
        /// A log entry concerns a subscription
        /// </summary>
        Subscriptions = 1,

        /// <summary>
        /// A log entry concerns a user
        /// </summary>
        Users = 2,

        /// <summary>
        /// A log entry concerns a configuration
        /// </summary>
        Settings = 3,

        /// <summary>
        /// A log entry concerns a region
        /// </summary>
        Regions = 4,

        /// <summary>
        /// A log entry concerns a product (e.g. product description or product type)
        /// </summary>
        Products = 5,

        /// <summary>
        /// A log entry concerns a service package (e.g. etc LIFE, SAFE, FREE)
        /// </summary>
        ServicePackages = 6,

        /// <summary>
        /// A log entry concerns a user group
        /// </summary>
        UserGroups = 7,

        /// <summary>
        /// A log entry concerns a dealer
        /// </summary>
        Dealer = 8,

        /// <summary>
        /// Distributor
        /// </summary>
        DistributionChannel = 9,

        /// <summary>
        /// A log entry concerns all product subscriptions of a user group
        /// </summary>
        GroupSubscriptions = 10,

        /// <summary>
        /// A log entry concerns a CLM license (online only)
        /// </summary>
        LicenseCheck = 11,

        /// <summary>
        /// A log entry concerns XposSettings
        /// </summary>
        XposSettings = 12,

        /// <summary>
        /// A log entry concerns Site Update, Site Removal
        /// </summary>
        Maintenance = 13,

        /// <summary>
        /// A log entry concerns Enterprise Consumers
        /// </summary>
        EnterpriseConsumer = 14,
    }
}
