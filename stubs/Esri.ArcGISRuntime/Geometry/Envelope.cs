// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System;

namespace Esri.ArcGISRuntime.Geometry
{
    public class Envelope : Geometry
    {
        public Envelope(double xMin, double yMin, double xMax, double yMax, SpatialReference spatialReference) : base(spatialReference)
        {
            this.XMin = xMin;
            this.YMin = yMin;
            this.XMax = xMax;
            this.YMax = yMax;
        }

        public double XMin { get; }

        public double YMin { get; }

        public double XMax { get; }

        public double YMax { get; }

        public override GeometryType GeometryType => GeometryType.Envelope;

        public override Envelope Extent => this;

        internal Envelope Union(Envelope other)
        {
            return other == null ? this : new Envelope(Math.Min(this.XMin, other.XMin), Math.Min(this.YMin, other.YMin), Math.Max(this.XMax, other.XMax), Math.Max(this.YMax, other.YMax), this.SpatialReference);
        }
    }
}
