// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System.Net.Http;
using Esri.ArcGISRuntime.Security;

namespace Esri.ArcGISRuntime.Http
{
    /// <summary>A plain HTTP handler that carries the credential it was given.</summary>
    public class ArcGISHttpClientHandler : HttpClientHandler
    {
        public Credential ArcGISCredential { get; set; }
    }
}
