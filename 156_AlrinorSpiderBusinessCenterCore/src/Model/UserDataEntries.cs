using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Represents the structure of the dynamic properties
    /// </summary>
    public class UserDataEntries
    {
        /// <summary>
        /// The dynamic properties.
        /// </summary>
        public UserDataEntries()
        {
            // Starts with an empty list so that property values can be attached to a new entry
            // without a null check.
            this.UserProperties = new List<UserProperties>();
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        [Required]
        [StringLength(50)]
        public string Label { get; set; }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// Gets or sets the length.
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// Gets or sets the assistance text.
        /// </summary>
        [Required]
        [StringLength(50)]
        public string AssistanceText { get; set; }

        /// <summary>
        /// Gets or sets the multiline.
        /// </summary>
        public bool Multiline { get; set; }

        /// <summary>
        /// Gets or sets the published.
        /// </summary>
        public bool Published { get; set; }

        /// <summary>
        /// Gets or sets the mandatory.
        /// </summary>
        public bool Mandatory { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// Gets or sets the user properties.
        /// </summary>
        public IList<UserProperties> UserProperties { get; set; }
    }
}
