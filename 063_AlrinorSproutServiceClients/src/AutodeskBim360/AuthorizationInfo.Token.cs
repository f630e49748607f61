using System;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    internal sealed partial class AuthorizationInfo
    {
        /// <summary>
        /// Gets the time when the <see cref="AccessToken"/> expires.
        /// </summary>
        public DateTime ExpiresAt => Issued + TimeSpan.FromSeconds(ExpiresIn);

        /// <summary>
        /// Gets or sets the token type ("Bearer").
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the authorization header value: the token type and the access token.
        /// </summary>
        public string Oauth2AccessToken { get; set; }
    }
}
