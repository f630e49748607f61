using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// The user properties.
    /// </summary>
    public class UserProperties
    {
        /// <summary>
        /// Gets or sets the property id.
        /// </summary>
        public int PropertyId { get; set; }

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        public int UserId { get; set; }


        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        [StringLength(1000)]
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the user data entry
        /// </summary>
        public UserDataEntries UserDataEntries { get; set; }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        public User User { get; set; }
    }
}
