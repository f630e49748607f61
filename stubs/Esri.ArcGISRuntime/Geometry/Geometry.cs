// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
namespace Esri.ArcGISRuntime.Geometry
{
    public abstract class Geometry
    {
        protected Geometry(SpatialReference spatialReference)
        {
            this.SpatialReference = spatialReference;
        }

        public SpatialReference SpatialReference { get; }

        public virtual GeometryType GeometryType => GeometryType.Unknown;

        public virtual bool HasZ => false;

        /// <summary>The bounding envelope; null for an empty geometry.</summary>
        public abstract Envelope Extent { get; }
    }
}
