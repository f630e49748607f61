namespace Alrinor.Sprout.Dom.Extensions
{
    using System.Net;
    using Alrinor.Sprout.Extensions;

    /// <summary>
    /// Network credentials from stored credential infos, whose password is kept encrypted
    /// (<see cref="SecureExtension.Encrypt"/> under <see cref="PasswordKey"/>).
    /// </summary>
    public static class NetworkCredentialInfoExtensions
    {
        public const string PasswordKey = "Alrinor.Sprout.Dom.NetworkCredentialInfo";

        /// <summary>
        /// The user with the decrypted password; no stored password gives an empty one.
        /// </summary>
        public static NetworkCredential GetNetworkCredential(this INetworkCredentialInfo credentialInfo)
        {
            var password = string.IsNullOrEmpty(credentialInfo.EncryptedPassword) ? string.Empty : credentialInfo.EncryptedPassword.Decrypt(PasswordKey);
            return new NetworkCredential(credentialInfo.User, password);
        }

        /// <summary>
        /// Stores <paramref name="password"/> encrypted, as <see cref="GetNetworkCredential"/> reads it back; null stores none.
        /// </summary>
        public static void SetPassword(this INetworkCredentialInfo credentialInfo, System.Security.SecureString password)
        {
            var plain = password == null ? string.Empty : new NetworkCredential(string.Empty, password).Password;
            credentialInfo.EncryptedPassword = string.IsNullOrEmpty(plain) ? string.Empty : plain.Encrypt(PasswordKey);
        }
    }
}
