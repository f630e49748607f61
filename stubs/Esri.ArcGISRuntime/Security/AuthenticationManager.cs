// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Esri.ArcGISRuntime.Http;

namespace Esri.ArcGISRuntime.Security
{
    /// <summary>Keeps the credentials it is given; it signs in nowhere, so generating a credential fails.</summary>
    public sealed class AuthenticationManager
    {
        private readonly List<Credential> credentials = new List<Credential>();

        private readonly List<ServerInfo> servers = new List<ServerInfo>();

        public static AuthenticationManager Current { get; } = new AuthenticationManager();

        public IEnumerable<Credential> Credentials => this.credentials;

        public void AddCredential(Credential credential)
        {
            this.credentials.Add(credential);
        }

        /// <summary>The handler that shows the OAuth sign-in page; nothing calls it here, since no sign-in service answers.</summary>
        public IOAuthAuthorizeHandler OAuthAuthorizeHandler { get; set; }

        public IEnumerable<ServerInfo> ServerInfos => this.servers;

        public void RemoveAllCredentials()
        {
            this.credentials.Clear();
        }

        public void RegisterServer(ServerInfo serverInfo)
        {
            this.servers.Add(serverInfo);
        }

        public Task<Credential> GenerateCredentialAsync(Uri serviceUri, string username, string password)
        {
            throw new ArcGISWebException("No ArcGIS sign-in service is available.");
        }
    }
}
