namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// The kinds of geospatial service (IGeospatialServiceSettings.ServiceKind) that the tile display
    /// manager builds a tile source for. None is the plain tiled base map (a tile URL template).
    /// </summary>
    internal static class ServiceType
    {
        public const string None = "BaseMap";

        public const string ArcGISMapImage = "ArcGIS";

        public const string WebMapService = "WMS";

        public const string WebMapTileService = "WMTS";
    }
}
