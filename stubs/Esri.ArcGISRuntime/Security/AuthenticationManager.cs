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

        public static AuthenticationManager Current { get; } = new AuthenticationManager();

        public IEnumerable<Credential> Credentials => this.credentials;

        public void AddCredential(Credential credential)
        {
            this.credentials.Add(credential);
        }

        public Task<Credential> GenerateCredentialAsync(Uri serviceUri, string username, string password)
        {
            throw new ArcGISWebException("No ArcGIS sign-in service is available.");
        }
    }
}
