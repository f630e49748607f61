using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    using Math = System.Math;

    /// <summary>Represents a EPSG:3857 (Pseudo-Mercator) Spatial Reference implementation.</summary>
    public class Epsg3857SpatialReference : SpatialReference
    {
        /// <summary>
        /// Lazy creation gives one shared instance across threads, built on first use of
        /// DefaultInstance.
        /// </summary>
        private static readonly Lazy<Epsg3857SpatialReference> DefaultInstanceField = new Lazy<Epsg3857SpatialReference>(() => new Epsg3857SpatialReference());
        private readonly IReadOnlyList<string> aliases;

        /// <summary>Initializes a new instance of the <see cref="Epsg3857SpatialReference"/> class.</summary>
        public Epsg3857SpatialReference()
        {
            this.aliases = new List<string> { "EPSG:3857", "ALIAS_PLACEHOLDER" };
        }

        /// <summary>
        /// Gets the default instance of <see cref="Epsg3857SpatialReference"/> class.
        /// </summary>
        /// <value>
        /// The default instance of ISpatialReference.
        /// </value>
        public static ISpatialReference DefaultInstance
        {
            get { return DefaultInstanceField.Value; }
        }

        /// <summary>Gets the set of alias names for this instance.</summary>
        /// <value>Aliases of the reference.</value>
        public override IReadOnlyList<string> Aliases
        {
            get { return this.aliases; }
        }

        /// <summary>Gets the authority of spatial reference (e.g. EPSG).</summary>
        /// <value>Authority.</value>
        public override string Authority
        {
            get { return "EPSG"; }
        }

        /// <summary>Gets a value indicating whether this instance is geodetic(true) or projected(false).</summary>
        /// <value>Value indicating if instance is geodetic or projected.</value>
        public override bool IsGeodetic
        {
            get { return false; }
        }

        /// <summary>Gets the name of spatial reference, in EPSG:&lt;code&gt; format.</summary>
        /// <value>Name of spatial reference.</value>
        public override string Name
        {
            get { return "EPSG:3857"; }
        }

        /// <summary>Gets a <see cref="SpatialBoundingBox"/> that would completely contain tile represented with provided tile number and zoom.</summary>
        /// <param name="tileX">Horizontal tile number.</param>
        /// <param name="tileY">Vertical tile number.</param>
        /// <param name="zoom">Zoom value.</param>
        /// <returns>Bounding box.</returns>
        public override SpatialBoundingBox GetTileBounds(int tileX, int tileY, int zoom)
        {
            // Both extents are computed only when first read, so building bounds for many tiles
            // costs nothing until they are used.
            return new SpatialBoundingBox(this.IsGeodetic,
                new Lazy<BoundingBox>(() => this.GetBoundingBox(tileX, tileY, zoom)),
                new Lazy<IReadOnlyList<IPoint3>>(() => this.GetWGS84Extends(tileX, tileY, zoom)));
        }

        /// <summary>Gets a <see cref="SpatialBoundingBox"/> that would completely contain tile represented with provided tile number and zoom.</summary>
        /// <param name="tileDefinition"><see cref="TileDefinition"/> object.</param>
        /// <returns>Spatial bounding box.</returns>
        public override SpatialBoundingBox GetTileBounds(TileDefinition tileDefinition)
        {
            if (tileDefinition == null)
                throw new ArgumentNullException(nameof(tileDefinition));

            return this.GetTileBounds(tileDefinition.X, tileDefinition.Y, tileDefinition.ZoomLevel);
        }

        /// <summary>Gets the <see cref="TileDefinition"/> of the tile that contains the provided location at the provided zoom level.</summary>
        /// <param name="latitude">Tile latitude.</param>
        /// <param name="longitude">Tile longitude.</param>
        /// <param name="zoomLevel">Zoom level value.</param>
        /// <param name="tileSource">Tile source serviced.</param>
        /// <returns>Tile definition.</returns>
        public override TileDefinition GetTileDefinition(double latitude, double longitude, int zoomLevel, ITileSource tileSource)
        {
            if (tileSource == null)
                throw new ArgumentNullException(nameof(tileSource));

            // 20037508.342789244 is half the equator length in metres on the 6378137 m sphere, so
            // longitude 180 maps to that value.
            var mx = longitude * 20037508.342789244 / 180;
            // Spherical Mercator northing in degrees, ln(tan(45° + lat/2)); it grows without bound
            // as latitude nears ±90.
            var my = Math.Log(Math.Tan((90 + latitude) * Math.PI / 360)) / (Math.PI / 180);
            my = my * 20037508.342789244 / 180;
            var res = Resolution(zoomLevel);
            // Adding the half width moves the origin to the lower-left corner so pixel counts are
            // non-negative; y therefore grows northward, not downward.
            var pixelX = (mx + 20037508.342789244) / res;
            var pixelY = (my + 20037508.342789244) / res;
            // Ceiling minus one gives a zero-based tile index; a point exactly on a tile edge
            // falls in the lower tile, and pixel 0 gives -1.
            var tileX = (int)(Math.Ceiling(pixelX / 256) - 1);
            var tileY = (int)(Math.Ceiling(pixelY / 256) - 1);

            return new TileDefinition(zoomLevel, tileX, tileY, tileSource, 256);
        }

        private static void GridToGeodetic(double mx, double my, out double latitude, out double longitude)
        {
            latitude = my / 20037508.342789244 * 180;
            longitude = mx / 20037508.342789244 * 180;

            // Inverse of the Mercator northing used in GetTileDefinition: lat = 2·atan(exp(y)) −
            // 90°, with y first scaled to degrees.
            latitude = 180 / Math.PI * (2 * Math.Atan(Math.Exp(latitude * Math.PI / 180)) - Math.PI / 2);
        }

        private static double Resolution(int zoomlevel)
        {
            // One 256-pixel tile spans the full equator at zoom 0, about 156543.03 metres per
            // pixel; each zoom level halves it.
            const double initialResolution = 2 * Math.PI * 6378137 / 256d;
            var res = initialResolution / Math.Pow(2, zoomlevel);

            return res;
        }

        private static void TileGeodeticBounds(int tileX, int tileY, int zoom, out double minLatitude, out double minLongitude, out double maxLatitude, out double maxLongitude)
        {
            double minGridX, minGridY, maxGridX, maxGridY;

            TileGridBounds(tileX, tileY, zoom, out minGridX, out minGridY, out maxGridX, out maxGridY);

            GridToGeodetic(minGridX, minGridY, out minLatitude, out minLongitude);
            GridToGeodetic(maxGridX, maxGridY, out maxLatitude, out maxLongitude);
        }

        private static void TileGridBounds(int tileX, int tileY, int zoom, out double minGridX, out double minGridY, out double maxGridX, out double maxGridY)
        {
            // Tile corners are whole 256-pixel steps, so tile (1, 0) at zoom 1 runs from pixel 256
            // to 512 horizontally.
            TileToGrid(tileX * 256, tileY * 256, zoom, out minGridX, out minGridY);
            TileToGrid((tileX + 1) * 256, (tileY + 1) * 256, zoom, out maxGridX, out maxGridY);
        }

        private static void TileToGrid(int pixelX, int pixelY, int zoomLevel, out double gridX, out double gridY)
        {
            // originShift equals 20037508.342789244, the same half width used when computing tile
            // numbers, so both directions share one origin.
            const double originShift = 2 * Math.PI * 6378137 / 2.0;
            var res = Resolution(zoomLevel);
            gridX = pixelX * res - originShift;
            gridY = pixelY * res - originShift;
        }

        private BoundingBox GetBoundingBox(int tileX, int tileY, int zoom)
        {
            double minLatitude, minLongitude, maxLatitude, maxLongitude;
            // The grid bounds come back as x then y, so minLatitude here holds minimum grid x and
            // minLongitude minimum grid y.
            TileGridBounds(tileX, tileY, zoom, out minLatitude, out minLongitude, out maxLatitude, out maxLongitude);

            var boundingBox = new BoundingBox
            {
                CrsCode = this.Name,
                MinX = minLatitude,
                MaxX = maxLatitude,
                MinY = minLongitude,
                MaxY = maxLongitude
            };

            return boundingBox;
        }

        private IReadOnlyList<IPoint3> GetWGS84Extends(int tileX, int tileY, int zoom)
        {
            var points = new List<IPoint3>(4);

            double minLatitude, minLongitude, maxLatitude, maxLongitude;
            TileGeodeticBounds(tileX, tileY, zoom, out minLatitude, out minLongitude, out maxLatitude, out maxLongitude);

            // The four corners are built as latitude then longitude, in the order SW, then
            // north-west, then south-east, then NE by value.
            points.Add(new Point3(minLatitude, minLongitude));
            points.Add(new Point3(maxLatitude, minLongitude));
            points.Add(new Point3(minLatitude, maxLongitude));
            points.Add(new Point3(maxLatitude, maxLongitude));

            return points;
        }
    }
}
