// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System.Collections.Generic;

namespace Esri.ArcGISRuntime.Data
{
    /// <summary>A row of a feature table: attribute values and a geometry.</summary>
    public class Feature : GeoElement
    {
        public Feature(FeatureTable featureTable, IDictionary<string, object> attributes, Geometry.Geometry geometry)
        {
            this.FeatureTable = featureTable;
            this.Attributes = attributes ?? new Dictionary<string, object>();
            this.Geometry = geometry;
        }

        public FeatureTable FeatureTable { get; }

        public IDictionary<string, object> Attributes { get; }

        public Geometry.Geometry Geometry { get; set; }
    }
}
