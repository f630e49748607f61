namespace Alrinor.Sprout.Interactivity
{
    using Alrinor.Sprout.Geomatics.Geospatial;

    /// <summary>
    /// Picks the coordinate reference system that base-map tiles are requested in: Web Mercator,
    /// or geographic WGS84 when the tiles are draped over relief (their elevation grid is sampled
    /// in latitude and longitude).
    /// </summary>
    internal static class MercatorSridMapper
    {
        public static string CoordinateSystem(bool reliefEnabled)
        {
            return reliefEnabled ? Epsg4326SpatialReference.DefaultInstance.Name : Epsg3857SpatialReference.DefaultInstance.Name;
        }
    }
}
