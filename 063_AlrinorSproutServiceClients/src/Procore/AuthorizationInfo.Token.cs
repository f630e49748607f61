using System;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Service.Clients.Procore
{
    internal sealed partial class AuthorizationInfo
    {
        /// <summary>
        /// The token answer of the sign-in service; the tokens are kept encrypted, as the settings store them.
        /// </summary>
        public string AccessToken
        {
            set => accessToken = value.Encrypt(Encryption.ProcoreAppKey1 + Encryption.ProcoreAppKey2);
        }

        public string RefreshToken
        {
            set => refreshToken = value.Encrypt(Encryption.ProcoreAppKey1 + Encryption.ProcoreAppKey2);
        }

        /// <summary>
        /// The lifetime of the access token in seconds.
        /// </summary>
        public long ExpiresIn
        {
            set => expiresIn = TimeSpan.FromSeconds(value);
        }

        /// <summary>
        /// Starts the lifetime of a token just received.
        /// </summary>
        public void FillExpirationDate() => issued = DateTime.Now;
    }
}
