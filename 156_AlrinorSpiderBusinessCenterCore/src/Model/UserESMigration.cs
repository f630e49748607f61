using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// A set container for user existing ESR validities for Es migration
    /// </summary>
    public sealed class UserESMigration
    {
        /// <summary>
        /// Gets or sets the user Id.
        /// </summary>
        /// <value>
        /// The user Id.
        /// </value>
        public int UserId { get; set; }

        /// <summary>
        /// Gets or sets the user Sp Id.
        /// </summary>
        /// <value>
        /// The user Sp Id.
        /// </value>
        public int SpId { get; set; }

        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        /// <value>
        /// The user name.
        /// </value>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the company.
        /// </summary>
        /// <value>
        /// The company.
        /// </value>
        public string Company { get; set; }

        /// <summary>
        /// Gets or sets the name of the dealer.
        /// </summary>
        /// <value>
        /// The name of the dealer.
        /// </value>
        public string DealerName { get; set; }

        /// <summary>
        /// Gets or sets the name of the sales org.
        /// </summary>
        /// <value>
        /// The name of the sales org.
        /// </value>
        public string SalesOrgName { get; set; }

        /// <summary>
        /// Gets or sets the subscriptions.
        /// </summary>
        /// <value>
        /// The subscriptions.
        /// </value>
        public IList<UserESMigrationSubscription> Subscriptions { get; set; }
    }
}
