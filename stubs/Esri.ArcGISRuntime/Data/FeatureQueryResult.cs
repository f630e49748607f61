// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System.Collections;
using System.Collections.Generic;

namespace Esri.ArcGISRuntime.Data
{
    public class FeatureQueryResult : IEnumerable<Feature>
    {
        private readonly IReadOnlyList<Feature> features;

        public FeatureQueryResult(IReadOnlyList<Feature> features)
        {
            this.features = features;
        }

        public IEnumerator<Feature> GetEnumerator() => this.features.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }
}
