// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System.Collections.Generic;
using System.Linq;

namespace Esri.ArcGISRuntime.Geometry
{
    public class Multipoint : Geometry
    {
        public Multipoint(IEnumerable<MapPoint> points, SpatialReference spatialReference) : base(spatialReference)
        {
            this.Points = points.ToList();
        }

        public IReadOnlyList<MapPoint> Points { get; }

        public override bool HasZ => this.Points.Count > 0 && this.Points.All(p => p.HasZ);

        public override GeometryType GeometryType => GeometryType.Multipoint;

        public override Envelope Extent => Multipart.ExtentOf(this.Points, this.SpatialReference);
    }
}
