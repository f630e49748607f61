using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// A set container for user ESR validities for Es migration
    /// </summary>
    public sealed class UserESMigrationResult
    {
        /// <summary>
        /// Gets or sets the list of users.
        /// </summary>
        /// <value>
        /// An enumerator over the list of users.
        /// </value>
        public IList<UserESMigration> Users { get; set; }

        /// <summary>
        /// Gets or sets the total count of users.
        /// </summary>
        /// <value>
        /// The total count of users.
        /// </value>
        public int TotalCount { get; set; }
    }
}
