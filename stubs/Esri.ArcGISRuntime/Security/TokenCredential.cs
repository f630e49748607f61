// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
namespace Esri.ArcGISRuntime.Security
{
    /// <summary>A credential holding a token issued to a user of a server.</summary>
    public class TokenCredential : Credential
    {
        public string UserName { get; set; }

        public string Token { get; set; }

        public System.Uri ServiceUri { get; set; }
    }
}
