using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model.Log
{
    /// <summary>
    /// A model representing the lookup values for log category types
    /// </summary>
    public class LogCategoryType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogCategoryType"/> class.
        /// </summary>
        public LogCategoryType()
        {
            // Starts with an empty list so log entries can be attached without a null check. Id is
            // the LogCategory value itself, so each category has one lookup row.
            Log = new List<Log>();
        }

        /// <summary>
        /// Gets or sets the type of the identifier.
        /// </summary>
        /// <value>
        /// The type of the identifier.
        /// </value>
        public LogCategory Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the category.
        /// </summary>
        /// <value>
        /// The name of the category.
        /// </value>
        [Required,StringLength(50)]
        public string CategoryName { get; set; }

        /// <summary>
        /// Gets or sets the log category lookup values.
        /// </summary>
        /// <value>
        /// The log entries.
        /// </value>
        public IList<Log> Log { get; set; }
    }
}
