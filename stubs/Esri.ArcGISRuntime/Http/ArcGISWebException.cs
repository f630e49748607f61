// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System;

namespace Esri.ArcGISRuntime.Http
{
    public class ArcGISWebException : Exception
    {
        public ArcGISWebException(string message) : base(message)
        {
        }

        /// <summary>The HTTP status code the server answered with (0: none).</summary>
        public System.Net.HttpStatusCode Code { get; set; }
    }
}
