namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// The action make by a user for an object.
    /// </summary>
    public enum LogAction
    {
        /// <summary>
        /// Add a Subscription
        /// </summary>
        Add = 1,

        /// <summary>
        /// Modify the Expiray Date for a Subscription with LogCategory Subscriptions
        /// </summary>
        ModifyExpiryDate = 2,

        /// <summary>
        /// Modify the Subscription Owner for LogCategory Subscriptions
        /// Modify the Dealer for a User with LogCategory Users
        /// </summary>
        ModifyOwner = 3,

        /// <summary>
        /// Delete a Subscription with LogCategory Subscriptions
        /// Delete a Product With LogCategory = Products,
        /// Server Configuration with LogCategory = Settings
        /// Delete a Region with LogCategory = Region
        /// Delete a ServicePackage with LogCategory = ServicePackages
        /// </summary>
        Delete = 4,

        /// <summary>
        /// Activation of a Subscription with LogCategory Subscriptions
        /// including
        /// Failed activation with LogCategory Subscriptions
        /// </summary>
        Activate = 5,

        /// <summary>
        /// Renew a Subscription with LogCategory Subscriptions
        /// </summary>
        Renew = 6,

        /// <summary>
        /// Set a Subscription to Expired.
        /// Uses LogCategory Subscriptions
        /// </summary>
        Expired = 7,

        /// <summary>
        /// Set a Subscription to Exceeded.
        /// Uses LogCategory Subscriptions
        /// </summary>
        Exceeded = 8,

        /// <summary>
        /// Reset the Quota for a Subscription with LogCategory Subscriptions.
        /// Only valid for Time based quota counter
        /// </summary>
        QuotaReset = 9,

        /// <summary>
        /// Add a User To a Group for a Subscription with LogCategory Subscriptions
        /// </summary>
        AddMember = 10,

        /// <summary>
        /// Create a User with LogCategory Users
        /// </summary>
        CreateUser = 11,

        /// <summary>
        /// Activate a Newly Created User With LogCategory Users
        /// </summary>
        ActivateUser = 12,

        /// <summary>
        /// Increase the Quota for a Subscription with LogCategory Subscriptions
        /// </summary>
        QuotaIncreased = 13,

        /// <summary>
        /// Modify the size of the increment for a Subscription with LogCategory Subscriptions
        /// </summary>
        ModifyOrder = 14,

        /// <summary>
        /// Modify a User  with LogCategory Users
        /// </summary>
        ModifyUser = 15,

        /// <summary>
        /// Remove a User with LogCategory Users
        /// </summary>
        DeleteUser = 16,

        /// <summary>
        /// Change a Setting on the LiveNet server with LogCategory Settings
        /// </summary>
        ChangeSetting = 17,

        /// <summary>
        /// Change the DistributionChannel (old) with LogCategory Users
        /// </summary>
        ChangeDCOld = 18,

        /// <summary>
        /// Remove a User group with LogCategory UserGroups
        /// </summary>
        DeleteUserGroup = 19,

        /// <summary>
        /// Remove all Subscriptions from a UserGroup with LogCategory GroupSubscriptions
        /// </summary>
        DeleteGroupSubscriptions = 20,

        /// <summary>
        /// Change the DistributionChannel (new) with LogCategory Users
        /// </summary>
        ChangeDCNew = 21,

        /// <summary>
        /// Change the Quota for a subscription
        /// </summary>
        ArticleQuotaChanged = 22,

        /// <summary>
        /// Change the LifeTimePeriod for a subscription
        /// </summary>
        ArticleLifetimeChanged = 23,

        /// <summary>
        /// Deactivate a User
        /// </summary>
        DeactivateUser = 24,

        /// <summary>
        /// A Action with failure
        /// </summary>
        Failed = 25,

        /// <summary>
        /// Import Antenna Xml
        /// LogCategory XposSettings
        /// </summary>
        XposImportAntenna = 26,

        /// <summary>
        /// Import Antennae From Ftp share
        /// LogCategory XposSettings
        /// </summary>
        XposImportAntennaeFromFtp = 27,

        /// <summary>
        /// Change RegionalRestriction for a subscription
        /// </summary>
        ChangeRegionalRestriction = 28,

        /// <summary>
        /// Upload local file for iXML etc
        /// </summary>
        XposUploadLocalFile = 29,

        /// <summary>
        /// Xpos Coordinate System is deleted
        /// </summary>
        XposCoordinateSystemDeleted = 30,

        /// <summary>
        /// Xpos Configure Coordinate computation max cutoff
        /// </summary>
        XposCoordinateComputationCutoffAngle = 31,

        /// <summary>
        /// Xpos Coordinate Computation satellite disabled from computation
        /// </summary>
        XposCoordinateComputationDisableSatellite = 32,

        /// <summary>
        /// Coordinate Computation Satellite system Configuration
        /// </summary>
        XposCoordinateComputationSatelliteSystem = 33,

        /// <summary>
        /// Keep Project Files during centralserver processing
        /// </summary>
        XposCoordinateComputationKeepProjectFiles = 34,

        /// <summary>
        /// SAP Inconsistency Uploaded
        /// </summary>
        SapInconsistencyUpload = 35,

        /// <summary>
        /// SAP Inconsistency Cleared
        /// </summary>
        SapInconsistencyClear = 36,

        /// <summary>
        /// Subscription quota transferred
        /// </summary>
        SubscriptionQuotaTransferred = 37,

        /// <summary>
        /// Max sim access changed
        /// </summary>
        MaxSimAccessChanges = 38,

        /// <summary>
        /// Subscription renewal scheduled
        /// </summary>
        SubscriptionRenewalScheduled = 39,

        /// <summary>
        /// Disable connection log changed
        /// </summary>
        DisableConnectionLogChanged = 40,

        /// <summary>
        /// Article max consumers changed
        /// </summary>
        ArticleMaxConsumersChanged = 41,

        /// <summary>
        /// Records migrating a user to an enterprise consumer.
        /// </summary>
        UserToConsumerMigration = 42,

        /// <summary>
        /// Records migrating a product.
        /// </summary>
        MigrateProduct = 43,

        /// <summary>
        /// Records changes made to an article.
        /// </summary>
        ModifyArticle = 44,

        /// <summary>
        /// Records a change of article price.
        /// </summary>
        ArticlePriceChanged = 45,

        /// <summary>
        /// Records adding a product to an article.
        /// </summary>
        ArticleProductAdded = 46,

        /// <summary>
        /// Records removing a product from an article.
        /// </summary>
        ArticleProductRemoved = 47,

        /// <summary>
        /// Records a change of article quota type.
        /// </summary>
        ArticleQuotaTypeChanged = 48,

        /// <summary>
        /// Xpos Configure Coordinate computation max size of all files together uploaded
        /// </summary>
        XposCoordinateComputationMaxUploadedFilesSizeInBytes = 49,

        /// <summary>
        /// Subscription rinex quota transferred
        /// </summary>
        SubscriptionRinexQuotaTransferred = 50,
    }
}
