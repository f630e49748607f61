// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System;
using System.Threading;
using System.Threading.Tasks;
using Esri.ArcGISRuntime.Security;

namespace Esri.ArcGISRuntime.Data
{
    public class ServiceFeatureTable : ArcGISFeatureTable
    {
        public ServiceFeatureTable(Uri uri)
        {
            this.Source = uri;
        }

        public Uri Source { get; }

        public Credential Credential { get; set; }

        public Task<FeatureQueryResult> QueryFeaturesAsync(QueryParameters parameters, QueryFeatureFields queryFeatureFields, CancellationToken cancellationToken)
        {
            return this.QueryFeaturesAsync(parameters, cancellationToken);
        }
    }
}
