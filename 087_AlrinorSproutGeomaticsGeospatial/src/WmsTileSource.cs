using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

using NLog;

using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// A tile source that uses <see cref="Alrinor.Sprout.Geomatics.Geospatial.Wms.WmsServer" /> to fetch tiles from a
    /// WMS server.
    /// </summary>
    public sealed partial class WmsTileSource : TileSource
    {
        /// <summary>
        /// The logger for tracing in the library.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The custom coordinate reference system.
        /// </summary>
        private readonly string crsCode;

        /// <summary>
        /// The WMS server which will be used to get imagery data for a WMS service.
        /// </summary>
        private readonly Alrinor.Sprout.Geomatics.Geospatial.Wms.WmsServer wmsServer;

        /// <summary>
        /// Gets a value indicating whether this <see cref="TileSource" /> is inverted for the y coordinates. This means
        /// that the origin is in the left top corner of the tile map.
        /// </summary>
        public override bool IsYAxisInversed
        {
            get
            {
                // Projected references count rows from the top, while geodetic ones do not; the Y
                // handling in GetRelativePosition depends on this.
                return !this.SpatialReference.IsGeodetic;
            }
        }

        /// <summary>
        /// Gets or sets the name for the ServiceLayer that the tile source shall handles tiles for.
        /// </summary>
        /// <value>
        /// The name of the service layer.
        /// </value>
        public override string Name
        {
            get;
            protected set;
        }

        /// <summary>
        /// Gets the service server reference.
        /// </summary>
        public override IServiceServer ServiceServer
        {
            get
            {
                return this.wmsServer;
            }
        }

        /// <summary>
        /// Gets the feature info.
        /// </summary>
        /// <param name="serviceLayer">
        /// The service layer.
        /// </param>
        /// <param name="tileDefinition">
        /// The tile definition.
        /// </param>
        /// <param name="wgs84Latitude">
        /// The WGS84 latitude.
        /// </param>
        /// <param name="wgs84Longitude">
        /// The WGS84 longitude.
        /// </param>
        /// <param name="webFeatureInfoKind">
        /// The web feature info kind.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// The <see cref="Task" />.
        /// </returns>
        public override Task<object> GetFeatureInfo(
            IServiceLayer serviceLayer,
            TileDefinition tileDefinition,
            double wgs84Latitude,
            double wgs84Longitude,
            WebFeatureInfoKind webFeatureInfoKind,
            CancellationToken cancellationToken)
        {
            // Both angles are normalized to degrees first, because the tile corners used below are
            // compared in those units.
            double latitude = wgs84Latitude.ToLatitudeInUnit(AngularUnit.DecimalDegrees);
            double longitude = wgs84Longitude.ToLongitudeInUnit(AngularUnit.DecimalDegrees);
            // Corner X values are used as latitude and Y values as longitude, so the matrix maps
            // (1, lat, lon) to pixel positions.
            var m01 = tileDefinition.NorthWestCorner.GetX();
            var m11 = tileDefinition.NorthEastCorner.GetX();
            var m21 = tileDefinition.SouthWestCorner.GetX();
            var m02 = tileDefinition.NorthWestCorner.GetY();
            var m12 = tileDefinition.NorthEastCorner.GetY();
            var m22 = tileDefinition.SouthWestCorner.GetY();
            // The columns hold (1, lat, lon) for the NW, NE and SW corners. Inverting the matrix
            // gives weights that place a point by its pixel offsets from NW. Three corners lying
            // on one line make the matrix singular.
            var wgsToTileTransformation = Matrix3D.Invert(
                new Matrix3D(
                    1, 1, 1,
                    m01, m11, m21,
                    m02, m12, m22));
            // (0, size, 0) is the pixel position of the NE corner relative to NW. Transforming it
            // gives the coefficients for tile X, and the SW vector gives those for tile Y.
            var xVector =
                new Vector3D(0, tileDefinition.TileSize, 0);
            var yVector =
                new Vector3D(0, 0, tileDefinition.TileSize);
            var pixelPerDegreeLatitude = Vector3D.Transform(xVector, wgsToTileTransformation);
            var pixelPerDegreeLongitude = Vector3D.Transform(yVector, wgsToTileTransformation);

            // For example, with a 256-pixel tile and a point halfway between the NW and NE
            // corners, the result is 128.
            double tileCoordX = pixelPerDegreeLatitude.X
                                + pixelPerDegreeLatitude.Y * latitude
                                + pixelPerDegreeLatitude.Z * longitude;
            double tileCoordY = pixelPerDegreeLongitude.X
                                + pixelPerDegreeLongitude.Y * latitude
                                + pixelPerDegreeLongitude.Z * longitude;
            // The casts truncate toward zero. A point just outside the north or west edge
            // therefore still gives pixel 0, not -1.
            return this.wmsServer.GetFeatureInfo(
                serviceLayer,
                new GeographicBoundingBox() { SouthBoundLatitude = tileDefinition.SouthWestCorner.GetX(), NorthBoundLatitude = tileDefinition.NorthWestCorner.GetX(), WestBoundLongitude = tileDefinition.SouthWestCorner.GetY(), EastBoundLongitude = tileDefinition.SouthEastCorner.GetY() },
                tileDefinition.TileSize,
                tileDefinition.TileSize,
                (int)tileCoordX,
                (int)tileCoordY,
                webFeatureInfoKind,
                cancellationToken);
        }

        /// <inheritdoc/>
        public override void GetRelativePosition(
            TileDefinition tileDefinition,
            int rowMin,
            int rowMax,
            int colMin,
            int colMax,
            out int relTileX,
            out int relTileY)
        {
            // Rows are paired with X and columns with Y; the result is a pixel offset from the
            // minimum tile, one tile size for each step.
            relTileX = (tileDefinition.X - rowMin) * tileDefinition.TileSize;
            if (this.IsYAxisInversed)
            {
                // With an inverted Y axis the offset is counted down from colMax, so the highest
                // tile index lands at offset 0.
                relTileY = (colMax - tileDefinition.Y) * tileDefinition.TileSize;
            }
            else
            {
                relTileY = (tileDefinition.Y - colMin) * tileDefinition.TileSize;
            }
        }

        /// <inheritdoc/>
        public override SpatialBoundingBox GetTileBounds(TileDefinition tileDefinition)
        {
            return this.SpatialReference.GetTileBounds(tileDefinition);
        }

        /// <inheritdoc/>
        public override TileDefinition GetTileDefinition(double latitude, double longitude, int zoomLevel)
        {
            // The cast assumes the spatial reference returns a TileDefinition and will throw if it
            // returns any other type.
            return (TileDefinition)this.SpatialReference.GetTileDefinition(latitude, longitude, zoomLevel, this);
        }
    }
}
