// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System.Threading;
using System.Threading.Tasks;
using Esri.ArcGISRuntime.Geometry;

namespace Esri.ArcGISRuntime.Data
{
    /// <summary>A table of features; with no engine behind it, every query finds none.</summary>
    public abstract class FeatureTable
    {
        public Envelope Extent { get; protected set; }

        public Task<FeatureQueryResult> QueryFeaturesAsync(QueryParameters parameters, CancellationToken cancellationToken)
        {
            return Task.FromResult(new FeatureQueryResult(new Feature[0]));
        }
    }
}
