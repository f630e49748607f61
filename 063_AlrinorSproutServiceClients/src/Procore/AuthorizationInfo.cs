using System;
using System.Collections.Generic;

using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Service.Clients.Procore
{
    /// <summary>
    /// Represents authorization information for Procore calls,
    /// including the tokens and also expiration and duration.
    /// </summary>
    internal sealed partial class AuthorizationInfo
    {
        /// <summary>
        /// The callback URL for Procore requests.
        /// </summary>
        internal const string CallbackUrl = "http://localhost";

        /// <summary>
        /// Gets the client ID.
        /// </summary>
        /// <returns>The client ID.</returns>
        public static string GetClientId()
        {
            return ClientIdField.Value;
        }

        /// <summary>
        /// Gets the client secret.
        /// </summary>
        /// <returns>The client secret.</returns>
        public static string GetClientSecret()
        {
            return ClientSecretField.Value;
        }

        /// <summary>
        /// Determines whether this <see cref="AuthorizationInfo"/> is valid or not.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Expiry is issued time plus lifetime; issued 10:00 with 3600 seconds is valid
                // until 11:00 local time. With no expires_in the lifetime is zero, so a new
                // instance reads as expired at once.
                return (issued + expiresIn) > DateTime.Now;
            }
        }

        /// <summary>
        /// Converts an <see cref="IOAuth2Settings"/> object into an <see cref="AuthorizationInfo"/>.
        /// </summary>
        /// <param name="oAuth2Settings">Specifies the <see cref="IOAuth2Settings"/> object to convert.</param>
        /// <returns>An <see cref="AuthorizationInfo"/> object based on the supplied <see cref="IOAuth2Settings"/> object.</returns>
        public static AuthorizationInfo ToAuthorizationInfo(IOAuth2Settings oAuth2Settings)
        {
            // A null settings object gives a null result instead of an exception, so callers must
            // check for null.
            return oAuth2Settings == null ? null :
                new AuthorizationInfo
                {
                    issued = oAuth2Settings.Issued,
                    accessToken = oAuth2Settings.AccessToken,
                    expiresIn = TimeSpan.FromSeconds(oAuth2Settings.ExpiresIn),
                    refreshToken = oAuth2Settings.RefreshToken
                };
        }

        /// <summary>
        /// Converts an <see cref="AuthorizationInfo"/> object into an <see cref="IOAuth2Settings"/>.
        /// </summary>
        /// <param name="authorizationInfo">Specifies the <see cref="AuthorizationInfo"/> object to convert.</param>
        /// <returns>An <see cref="IOAuth2Settings"/> object based on the supplied <see cref="AuthorizationInfo"/> object.</returns>
        public static IOAuth2Settings ToOAuth2Settings(AuthorizationInfo authorizationInfo)
        {
            // Both tokens are copied still encrypted, so the stored settings never hold them in
            // plain text.
            var oAuth2Settings = new OAuth2Settings
                {
                    AccessToken = authorizationInfo.accessToken,
                    RefreshToken = authorizationInfo.refreshToken
                };
            oAuth2Settings.Issued = authorizationInfo.issued;
            // Fractional seconds are truncated by the cast; 3599.9 seconds is stored as 3599.
            oAuth2Settings.ExpiresIn = (long)authorizationInfo.expiresIn.TotalSeconds;

            return oAuth2Settings;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthorizationInfo"/> class.
        /// </summary>
        /// <param name="info">Specifies a <see cref="Dictionary{String, Object}"/> object which
        /// contains the access and refresh tokens, and the expiration info.</param>
        public AuthorizationInfo(Dictionary<string, object> info)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Both tokens are required; expires_in is optional and is read further down.
            if (!info.ContainsKey("access_token") ||
                !info.ContainsKey("refresh_token"))
            {
                throw new ArgumentException();
            }

            // Tokens are encrypted at once with the joined key halves, so only encrypted text is
            // kept in the fields.
            accessToken = info["access_token"].ToString().Encrypt(
                Encryption.ProcoreAppKey1 + Encryption.ProcoreAppKey2);

            refreshToken = info["refresh_token"].ToString().Encrypt(
                Encryption.ProcoreAppKey1 + Encryption.ProcoreAppKey2);

            // Issue time is taken on receipt, not from the response, so any delay before
            // construction shortens the real lifetime as seen here.
            issued = DateTime.Now;
            if (info.ContainsKey("expires_in"))
            {
                // The unboxing cast needs the value to be a boxed long; an int or string value
                // throws InvalidCastException.
                expiresIn = TimeSpan.FromSeconds((long)info["expires_in"]);
            }
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="AuthorizationInfo"/> class from being created.
        /// </summary>
        public AuthorizationInfo()
        {
        }

        /// <summary>
        /// Returns the client ID.
        /// </summary>
        private static readonly Lazy<string> ClientIdField = new Lazy<string>(() =>
        {
            // Loaded on first use and then cached, so configuration changes after that call are
            // not seen until restart.
            return Configuration.Open().ConnectionStrings.ConnectionStrings["ProcorePrimary"].User;
        });

        /// <summary>
        /// Returns the client secret.
        /// </summary>
        private static readonly Lazy<string> ClientSecretField = new Lazy<string>(() =>
        {
            return Configuration.Open().ConnectionStrings.ConnectionStrings["ProcorePrimary"].Password;
        });

        /// <summary>
        /// Gets the access token.
        /// </summary>
        /// <returns>The access token.</returns>
        public string GetAccessToken()
        {
            if (accessToken == null)
            {
                return null;
            }

            // Decryption needs the same joined key used in the constructor; changing either half
            // makes stored tokens unreadable.
            return accessToken.Decrypt(
                Encryption.ProcoreAppKey1 + Encryption.ProcoreAppKey2);
        }

        /// <summary>
        /// Gets the refresh token.
        /// </summary>
        /// <returns>The refresh token.</returns>
        public string GetRefreshToken()
        {
            if (refreshToken == null)
            {
                return null;
            }

            // Same key as for the access token; both tokens must always be encrypted and decrypted
            // together.
            return refreshToken.Decrypt(
                Encryption.ProcoreAppKey1 + Encryption.ProcoreAppKey2);
        }
        
        private string accessToken;
        private string refreshToken;
        private TimeSpan expiresIn;
        private DateTime issued;
    }
}
