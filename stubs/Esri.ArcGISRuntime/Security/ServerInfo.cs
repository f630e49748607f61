// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System;

namespace Esri.ArcGISRuntime.Security
{
    /// <summary>A server the authentication manager knows: its address and how it signs in (OAuth client id and redirect).</summary>
    public class ServerInfo
    {
        public ServerInfo(Uri serverUri)
        {
            this.ServerUri = serverUri;
        }

        public Uri ServerUri { get; }

        public AuthenticationType TokenAuthenticationType { get; set; }

        public OAuthClientInfo OAuthClientInfo { get; set; }
    }

    public enum AuthenticationType
    {
        Token,
        OAuthImplicit,
        OAuthAuthorizationCode
    }

    public class OAuthClientInfo
    {
        public string ClientId { get; set; }

        public Uri RedirectUri { get; set; }
    }
}
