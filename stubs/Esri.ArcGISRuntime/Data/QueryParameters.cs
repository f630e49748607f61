// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using Esri.ArcGISRuntime.Geometry;

namespace Esri.ArcGISRuntime.Data
{
    public class QueryParameters
    {
        public string WhereClause { get; set; }

        public SpatialReference OutSpatialReference { get; set; }

        public bool ReturnGeometry { get; set; }

        public Geometry.Geometry Geometry { get; set; }

        public int MaxFeatures { get; set; }

        public int ResultOffset { get; set; }
    }
}
