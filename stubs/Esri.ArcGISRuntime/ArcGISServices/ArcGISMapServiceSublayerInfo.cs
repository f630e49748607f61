// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System;

namespace Esri.ArcGISRuntime.ArcGISServices
{
    public class ArcGISMapServiceSublayerInfo
    {
        public Uri Source { get; set; }

        public string Description { get; set; }

        public MapServiceCapabilities Capabilities { get; set; }
    }
}
