// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System.Collections.Generic;
using System.Threading.Tasks;
using Esri.ArcGISRuntime.ArcGISServices;

namespace Esri.ArcGISRuntime.Mapping
{
    /// <summary>A sublayer of a map image layer; with no engine behind it, loading fails.</summary>
    public class ArcGISSublayer
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public IList<ArcGISSublayer> Sublayers { get; } = new List<ArcGISSublayer>();

        public ArcGISMapServiceSublayerInfo MapServiceSublayerInfo { get; set; }

        public LoadStatus LoadStatus { get; private set; } = LoadStatus.NotLoaded;

        // Appended for 076 (Geospatial): the feature-info tool queries visible sublayers only.
        public bool IsVisible { get; set; } = true;

        public Task LoadAsync()
        {
            this.LoadStatus = LoadStatus.FailedToLoad;
            return Task.FromResult(0);
        }
    }
}
