using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// A set container for user existing ESR validities for Es migration
    /// </summary>
    public sealed class UserESMigrationSubscription
    {
        /// <summary>
        /// Gets or sets the subscription Id.
        /// </summary>
        /// <value>
        /// The subscription Id.
        /// </value>
        public String SubscriptionId { get; set; }

        /// <summary>
        /// Gets or sets the subscription articleName.
        /// </summary>
        /// <value>
        /// The article name.
        /// </value>
        public String ArticleName { get; set; }
    }
}
