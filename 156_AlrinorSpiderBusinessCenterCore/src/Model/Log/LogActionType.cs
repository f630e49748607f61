using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model.Log
{
    /// <summary>
    /// A model representing the lookup values for log action types
    /// </summary>
    public class LogActionType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogActionType"/> class.
        /// </summary>
        public LogActionType()
        {
            // Starts with an empty list so log entries can be attached without a null check. Id is
            // the LogAction value itself, so each action has one lookup row.
            Log = new List<Log>();
        }

        /// <summary>
        /// Gets or sets the type of the identifier.
        /// </summary>
        /// <value>
        /// The type of the identifier.
        /// </value>
        public LogAction Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the action.
        /// </summary>
        /// <value>
        /// The name of the action.
        /// </value>
        [Required,StringLength(50)]
        public string ActionName { get; set; }

        /// <summary>
        /// Gets or sets the log action lookup values.
        /// </summary>
        /// <value>
        /// The log actions.
        /// </value>
        public IList<Log> Log { get; set; }
    }
}
