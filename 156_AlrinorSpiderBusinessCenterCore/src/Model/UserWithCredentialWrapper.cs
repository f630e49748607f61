namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// A wrapper to convey a <see cref="User"/> and his credential
    /// </summary>
    public sealed class UserWithCredentialWrapper
    {
        /// <summary>
        /// Gets or sets the credential owner.
        /// </summary>
        public User CredentialOwner { get; set; }

        /// <summary>
        /// Gets or sets the type of the credential.
        /// </summary>
        public CredentialType CredentialType { get; set; }
    }
}
