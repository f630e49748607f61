using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// A model containing user preferences
    /// </summary>
    public class UserPreferences
    {
        /// <summary>
        /// Gets or sets the credential identifier.
        /// </summary>
        /// <value>
        /// The identifier for the credentials being associated with the preferences.
        /// </value>
        public int CredentialId { get; set; }

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        [StringLength(128)]
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the credential.
        /// </summary>
        /// <value>
        /// The credential.
        /// </value>
        public Credential Credential { get; set; }
    }
}
