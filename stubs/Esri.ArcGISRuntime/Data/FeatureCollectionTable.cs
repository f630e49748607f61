// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System.Collections.Generic;
using System.Linq;
using Esri.ArcGISRuntime.Geometry;
using Esri.ArcGISRuntime.Symbology;

namespace Esri.ArcGISRuntime.Data
{
    /// <summary>An in-memory feature table of a feature collection.</summary>
    public class FeatureCollectionTable : FeatureTable
    {
        public FeatureCollectionTable(IEnumerable<Field> fields, GeometryType geometryType, SpatialReference spatialReference, bool hasZ, bool hasM)
        {
            this.Fields = fields?.ToList() ?? new List<Field>();
            this.GeometryType = geometryType;
            this.SpatialReference = spatialReference;
            this.HasZ = hasZ;
            this.HasM = hasM;
        }

        public SpatialReference SpatialReference { get; }

        public bool HasZ { get; }

        public bool HasM { get; }

        public string Title
        {
            get => this.TableName;
            set => this.TableName = value;
        }

        public Renderer Renderer { get; set; }
    }
}
