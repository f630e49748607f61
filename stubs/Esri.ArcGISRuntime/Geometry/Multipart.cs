// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System.Collections.Generic;
using System.Linq;

namespace Esri.ArcGISRuntime.Geometry
{
    /// <summary>A geometry made of parts (paths or rings) of points.</summary>
    public abstract class Multipart : Geometry
    {
        protected Multipart(IEnumerable<IEnumerable<MapPoint>> parts, SpatialReference spatialReference) : base(spatialReference)
        {
            this.Parts = parts.Select(p => new ReadOnlyPart(p)).ToList();
        }

        public IReadOnlyList<ReadOnlyPart> Parts { get; }

        public override bool HasZ => this.Parts.SelectMany(p => p.Points).Any() && this.Parts.SelectMany(p => p.Points).All(p => p.HasZ);

        public override Envelope Extent => ExtentOf(this.Parts.SelectMany(p => p.Points), this.SpatialReference);

        internal static Envelope ExtentOf(IEnumerable<MapPoint> points, SpatialReference spatialReference)
        {
            List<MapPoint> list = points.ToList();
            return list.Count == 0 ? null : new Envelope(list.Min(p => p.X), list.Min(p => p.Y), list.Max(p => p.X), list.Max(p => p.Y), spatialReference);
        }
    }

    public class ReadOnlyPart
    {
        public ReadOnlyPart(IEnumerable<MapPoint> points)
        {
            this.Points = points.ToList();
        }

        public IReadOnlyList<MapPoint> Points { get; }

        public bool IsEmpty => this.Points.Count == 0;
    }

    public class Polyline : Multipart
    {
        public Polyline(IEnumerable<IEnumerable<MapPoint>> parts, SpatialReference spatialReference) : base(parts, spatialReference)
        {
        }

        public override GeometryType GeometryType => GeometryType.Polyline;
    }

    public class Polygon : Multipart
    {
        public Polygon(IEnumerable<IEnumerable<MapPoint>> parts, SpatialReference spatialReference) : base(parts, spatialReference)
        {
        }

        public override GeometryType GeometryType => GeometryType.Polygon;
    }

    public class PolylineBuilder
    {
        public PolylineBuilder(SpatialReference spatialReference)
        {
            this.SpatialReference = spatialReference;
        }

        public SpatialReference SpatialReference { get; }

        public IList<IList<MapPoint>> Parts { get; } = new List<IList<MapPoint>>();

        public void AddPart(IEnumerable<MapPoint> points) => this.Parts.Add(points.ToList());

        public Polyline ToGeometry() => new Polyline(this.Parts, this.SpatialReference);
    }

    public class PolygonBuilder
    {
        public PolygonBuilder(SpatialReference spatialReference)
        {
            this.SpatialReference = spatialReference;
        }

        public SpatialReference SpatialReference { get; }

        public IList<IList<MapPoint>> Parts { get; } = new List<IList<MapPoint>>();

        public void AddPart(IEnumerable<MapPoint> points) => this.Parts.Add(points.ToList());

        public Polygon ToGeometry() => new Polygon(this.Parts, this.SpatialReference);
    }
}
