// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System.Threading.Tasks;

namespace Esri.ArcGISRuntime.Mapping
{
    /// <summary>A map layer; with no engine behind it, loading fails and leaves it without a name.</summary>
    public abstract class Layer
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string Attribution { get; set; }

        public LoadStatus LoadStatus { get; protected set; } = LoadStatus.NotLoaded;

        public virtual Esri.ArcGISRuntime.Geometry.Envelope FullExtent => null;

        public virtual Task LoadAsync()
        {
            this.LoadStatus = LoadStatus.FailedToLoad;
            return Task.FromResult(0);
        }
    }
}
