// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System;
using System.Collections.Generic;
using Esri.ArcGISRuntime.ArcGISServices;

namespace Esri.ArcGISRuntime.Mapping
{
    public class ArcGISMapImageLayer : Layer
    {
        public ArcGISMapImageLayer(Uri uri)
        {
            this.Source = uri;
        }

        public Uri Source { get; }

        public string Id { get; set; } = string.Empty;

        public IList<ArcGISSublayer> Sublayers { get; } = new List<ArcGISSublayer>();

        public ArcGISMapServiceInfo ServiceInfo { get; set; }
    }
}
