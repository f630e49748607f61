using System;
using System.Threading.Tasks;
using Esri.ArcGISRuntime.Security;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Geospatial
{
    /// <summary>
    /// Sign-in to the ArcGIS Online portal with the OAuth tokens the service settings keep. A token still valid (issued plus its
    /// lifetime after now) gives a token credential; without one the user is not signed in (null), since no ArcGIS sign-in
    /// service is reached from here to issue a new token.
    /// </summary>
    public static class ArcGISPortalAuthorization
    {
        /// <summary>The portal's sharing service, signed in to by OAuth (the product's client id is not held by this repository).</summary>
        public static ServerInfo ServerInfo { get; } = new ServerInfo(new Uri("https://www.arcgis.com/sharing/rest"))
        {
            TokenAuthenticationType = AuthenticationType.OAuthAuthorizationCode
        };

        public static Task<Credential> AuthorizeAndUpdateSettings(ISettingGovernor<ServiceSettings> governor)
        {
            return AuthorizeAndUpdateSettings(governor?.Current?.ArcGISOnline, governor);
        }

        public static Task<Credential> AuthorizeAndUpdateSettings(IOAuth2Settings settings, ISettingGovernor<ServiceSettings> governor)
        {
            if (settings == null || string.IsNullOrEmpty(settings.AccessToken))
            {
                return Task.FromResult<Credential>(null);
            }

            if (settings.Issued.AddSeconds(settings.ExpiresIn) <= DateTime.UtcNow)
            {
                return Task.FromResult<Credential>(null);
            }

            Credential credential = new TokenCredential { Token = settings.AccessToken, ServiceUri = ServerInfo.ServerUri };
            AuthenticationManager.Current.AddCredential(credential);
            return Task.FromResult(credential);
        }
    }
}
