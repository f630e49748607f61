using System;
using System.Security;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;


namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    /// <summary>
    /// Wraps authorization information for Autodesk BIM360.
    /// </summary>
    internal sealed partial class AuthorizationInfo
    {
        /// <summary>
        /// Callback URL passed to Autodesk BIM360, which redirects to this url when authentication completes.
        /// </summary>
        internal const string CallbackUrl = "http://localhost:3006/oauth";

        private static readonly Lazy<string> ClientIdField = new Lazy<string>(() => "YOUR_CLIENT_ID");

        private static readonly Lazy<string> ClientSecretField = new Lazy<string>(() => "YOUR_CLIENT_SECRET");

        private string accessToken;

        private long expiresIn;

        private DateTime issued;

        private string refreshToken;

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthorizationInfo"/> class.
        /// </summary>
        public AuthorizationInfo()
        {
        }

        /// <summary>
        /// Gets the client identifier.
        /// </summary>
        public static string ClientId => ClientIdField.Value;

        /// <summary>
        /// Gets the client secret.
        /// </summary>
        public static string ClientSecret => ClientSecretField.Value;

        /// <summary>
        /// Gets or sets the access token.
        /// </summary>
        public string AccessToken
        {
            get { return this.accessToken; }
            set
            {
                this.accessToken = value;
            }
        }

        /// <summary>
        /// Gets or sets the lifespan in seconds of the <see cref="AccessToken"/> from when it was issued.
        /// </summary>
        public long ExpiresIn
        {
            get { return this.expiresIn; }
            set
            {
                this.expiresIn = value;
            }
        }

        /// <summary>
        /// Gets or sets the time when <see cref="AccessToken"/> was issued.
        /// </summary>
        public DateTime Issued
        {
            get { return this.issued; }
            set
            {
                this.issued = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="AccessToken"/> is valid or expired.
        /// </summary>
        public bool IsValid => (Issued + TimeSpan.FromSeconds(ExpiresIn)) > DateTime.Now;

        /// <summary>
        /// Gets or sets the refresh token.
        /// </summary>
        public string RefreshToken
        {
            get
            {
                return this.refreshToken;
            }
            set
            {
                this.refreshToken = value;
            }
        }

        /// <summary>
        /// Converts oAuth2 settings to an authorization info.
        /// </summary>
        /// <param name="oAuth2Settings">The oAuth2 settings.</param>
        public static AuthorizationInfo ToAuthorizationInfo(IOAuth2Settings oAuth2Settings)
        {
            // A missing settings object yields null rather than an empty instance, so callers must
            // test the result before use.
            if (oAuth2Settings == null)
            {
                return null;
            }

            // Both tokens are decrypted with the same KeyFile.Key that ToOAuth2Settings encrypts
            // with. Changing the key makes tokens saved earlier unreadable.
            AuthorizationInfo authorization = new AuthorizationInfo
            {
                AccessToken = oAuth2Settings.AccessToken.Decrypt(KeyFile.Key)
            };

            authorization.RefreshToken = oAuth2Settings.RefreshToken.Decrypt(KeyFile.Key);

            // Issued and ExpiresIn are copied as they are, not recalculated. A restored token
            // keeps its original expiry, and IsValid may already be false after loading.
            authorization.Issued = oAuth2Settings.Issued;
            authorization.ExpiresIn = oAuth2Settings.ExpiresIn;

            return authorization;
        }

        /// <summary>
        /// Converts an authorization info to oAuth2 settings.
        /// </summary>
        /// <param name="authorizationInfo">The authorization information.</param>
        public static IOAuth2Settings ToOAuth2Settings(AuthorizationInfo authorizationInfo)
        {
            // This method mirrors ToAuthorizationInfo. Only the tokens are encrypted, while Issued
            // and ExpiresIn are stored in plain form. Keep both methods in step when fields are
            // added.
            OAuth2Settings oAuth2Settings = new OAuth2Settings();

            oAuth2Settings.AccessToken = authorizationInfo.AccessToken.Encrypt(KeyFile.Key);
            oAuth2Settings.RefreshToken = authorizationInfo.RefreshToken.Encrypt(KeyFile.Key);
            oAuth2Settings.Issued = authorizationInfo.Issued;
            oAuth2Settings.ExpiresIn = authorizationInfo.ExpiresIn;

            return oAuth2Settings;
        }
    }
}
