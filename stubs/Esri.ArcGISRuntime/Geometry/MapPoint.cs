// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
namespace Esri.ArcGISRuntime.Geometry
{
    public class MapPoint : Geometry
    {
        public MapPoint(double x, double y, SpatialReference spatialReference) : this(x, y, double.NaN, spatialReference)
        {
        }

        public MapPoint(double x, double y, double z, SpatialReference spatialReference) : base(spatialReference)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public override bool HasZ => !double.IsNaN(this.Z);

        public override GeometryType GeometryType => GeometryType.Point;

        public override Envelope Extent => new Envelope(this.X, this.Y, this.X, this.Y, this.SpatialReference);
    }
}
