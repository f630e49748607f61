using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using DotSpatial.Projections;
using System.Linq;
using System.Globalization;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// The SpatialReference class is an abstract base class that defines a coordinate system.
    /// </summary>
    /// <remarks>
    /// A coordinate system can be a geographic, projected, vertical or compound coordinate system.
    /// </remarks>
    public abstract class SpatialReference : ISpatialReference
    {
        /// <summary>
        /// Built once by the static constructor for EPSG 4326 and shared by every instance as the
        /// target of WGS84 extent conversions.
        /// </summary>
        protected static readonly ProjectionInfo WGS84ProjectionInfo;

        /// <summary>
        /// Gets the aliases for the coordinate system.
        /// </summary>
        public abstract IReadOnlyList<string> Aliases { get; }

        /// <summary>
        /// Gets the authority name for the coordinate system.
        /// </summary>
        /// <example>"EPSG", or "ESRI"</example>
        public abstract string Authority { get; }

        /// <summary>
        /// true if the SpatialReference is geodetic and is based on the angular unit (degrees).
        /// </summary>
        public abstract bool IsGeodetic { get; }

        /// <summary>
        /// Gets the name of the coordinate system.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Get the bounds of the tile with the specified X, Y and Zoom coordinates.
        /// </summary>
        /// <param name="tileX">The X tile coordinate.</param>
        /// <param name="tileY">The Y tile coordinate.</param>
        /// <param name="zoom">The zoom level.</param>
        /// <returns>The bounds of the tile with the specified coordinates.</returns>
        public abstract SpatialBoundingBox GetTileBounds(int tileX, int tileY, int zoom);

        /// <summary>
        /// Get the bounds of the tile with the specified X, Y and Zoom coordinates.
        /// </summary>
        /// <param name="tileDefinition">The tile definition.</param>
        /// <returns>The bounds of the tile with the specified coordinates.</returns>
        public abstract SpatialBoundingBox GetTileBounds(TileDefinition tileDefinition);

        /// <summary>
        /// Create a definition of a tile subsystem for the specified latitude and longitude coordinates and zoom level.
        /// </summary>
        /// <param name="tileSource">The tile source for which the tile definition is created.</param>
        /// <param name="latitude">The lattitude coordinate.</param>
        /// <param name="longitude">The longitude coordinate.</param>
        /// <param name="zoomLevel">The desired zoom level.</param>
        /// <returns>A tile definition of the first tile that covers the specified coordinates.</returns>
        public abstract TileDefinition GetTileDefinition(double latitude, double longitude, int zoomLevel, ITileSource tileSource);

        /// <summary>
        /// Gets or sets a value indicating whether axis should be inverted when projecting coordinates from/to WGS84.
        /// </summary>
        public bool InvertAxisOrientation { get; set; }

        /// <summary>
        /// Gets the spatial bounds covered by the given geographic bounding box.
        /// </summary>
        /// <param name="geographicBoundingBox">The geographic bounding box.</param>
        /// <returns>The spatial bounding box.</returns>
        public virtual SpatialBoundingBox GetBounds(GeographicBoundingBox geographicBoundingBox)
        {
            // Both the projected box and the WGS84 corners are lazy, so no projection work runs
            // until a caller reads them, and each is computed at most once per returned box.
            return new SpatialBoundingBox(IsGeodetic,
                new Lazy<BoundingBox>(() => GetBoundingBox(geographicBoundingBox)), 
                new Lazy<IReadOnlyList<IPoint3>>(()=> GetWGS84Extends(geographicBoundingBox)));
        }

        /// <summary>
        /// Check if this spatial reference supports the given crsCode.
        /// </summary>
        /// <param name="crsCode">The CRS code to check.</param>
        /// <returns>True if the CRS code is supported, false otherwise.</returns>
        public virtual bool SupportsCode(string crsCode)
        {
            // Matching is by suffix, ignoring case, so a prefixed code such as "EPSG:3857" matches
            // an alias "3857". A null alias list means no code is supported.
            return Aliases?.Any(alias => crsCode.EndsWith(alias, StringComparison.InvariantCultureIgnoreCase)) ?? false;
        }

        /// <summary>
        /// Gets the bounding box covered by the given geographic bounding box.
        /// </summary>
        /// <param name="geographicBoundingBox">The geographic bounding box.</param>
        /// <returns>The bounding box.</returns>
        private BoundingBox GetBoundingBox(GeographicBoundingBox geographicBoundingBox)
        {
            // When both the source box and this reference use the default code, the values are
            // copied without projection. X holds latitude and Y longitude, in the same order the
            // corner points below use.
            if (string.Equals(geographicBoundingBox.CrsCode, GeographicBoundingBox.Default.CrsCode)
                && string.Equals(Name, GeographicBoundingBox.Default.CrsCode))
            {
                return new BoundingBox
                {
                    CrsCode = Name,
                    MinX = geographicBoundingBox.SouthBoundLatitude,
                    MinY = geographicBoundingBox.WestBoundLongitude,
                    MaxX = geographicBoundingBox.NorthBoundLatitude,
                    MaxY = geographicBoundingBox.EastBoundLongitude,
                };
            }

            // Only a plain integer code can be projected. A prefixed code such as "EPSG:4326"
            // fails here and yields null.
            if (!int.TryParse(geographicBoundingBox.CrsCode, NumberStyles.Integer,
                CultureInfo.InvariantCulture, out int sourceEpsg))
            {
                return null;
            }

            // This reference's Name must also parse as an EPSG number, otherwise no target
            // projection can be built.
            if (!int.TryParse(Name, NumberStyles.Integer,
                CultureInfo.InvariantCulture, out int targetEpsg))
            {
                return null;
            }

            // Only the south-west and north-east corners are projected. The first becomes the
            // minimum and the second the maximum, so the result relies on the projection keeping
            // that order.
            var corners = new List<IPoint3>
            {
                new Point3(geographicBoundingBox.SouthBoundLatitude, geographicBoundingBox.WestBoundLongitude),
                new Point3(geographicBoundingBox.NorthBoundLatitude, geographicBoundingBox.EastBoundLongitude),
            };

            var converter = new Converter(ProjectionInfo.FromEpsgCode(sourceEpsg), ProjectionInfo.FromEpsgCode(targetEpsg));
            // The count check guards the index reads below in case the conversion returns fewer
            // points than it was given.
            if (converter.IsValid && converter.TryConvert(corners, Direction.Forward,
                out IList<IPoint3> bounds) && bounds.Count >= 2)
            {
                return new BoundingBox
                {
                    CrsCode = Name,
                    MinX = bounds[0].GetX(),
                    MinY = bounds[0].GetY(),
                    MaxX = bounds[1].GetX(),
                    MaxY = bounds[1].GetY(),
                };
            }

            return null;
        }

        /// <summary>
        /// Gets the geographic bounding box in WGS84.
        /// </summary>
        /// <param name="geographicBoundingBox">The geographic bounding box.</param>
        /// <returns>The boundaries of the geographic bounding box in WGS84 or null if the conversion is not possible.</returns>
        private IReadOnlyList<IPoint3> GetWGS84Extends(GeographicBoundingBox geographicBoundingBox)
        {
            // All four corners are kept, not just two, so a reprojected extent that is no longer
            // axis-aligned is still fully described. The order is SW, NW, SE, NE.
            var wgs84Bounds = new List<IPoint3>
            {
                new Point3(geographicBoundingBox.SouthBoundLatitude, geographicBoundingBox.WestBoundLongitude),
                new Point3(geographicBoundingBox.NorthBoundLatitude, geographicBoundingBox.WestBoundLongitude),
                new Point3(geographicBoundingBox.SouthBoundLatitude, geographicBoundingBox.EastBoundLongitude),
                new Point3(geographicBoundingBox.NorthBoundLatitude, geographicBoundingBox.EastBoundLongitude),
            };

            // A box already in the default code is returned unconverted.
            if (string.Equals(geographicBoundingBox.CrsCode, GeographicBoundingBox.Default.CrsCode))
            {
                return wgs84Bounds;
            }

            // As with the projected box, a code that is not a plain integer yields null rather
            // than an exception.
            if (!int.TryParse((string)geographicBoundingBox.CrsCode, NumberStyles.Integer,
                CultureInfo.InvariantCulture, out int referenceEpsg))
            {
                return null;
            }

            var converter = new Converter(ProjectionInfo.FromEpsgCode(referenceEpsg), WGS84ProjectionInfo);
            if (converter.IsValid && converter.TryConvert(wgs84Bounds, Direction.Forward,
                out IList<IPoint3> destinationBounds))
            {
                // The list is copied to a new list so callers get a read-only view independent of
                // the converter's output.
                return destinationBounds.ToList();
            }

            return null;
        }

        static SpatialReference()
        {
            WGS84ProjectionInfo = ProjectionInfo.FromEpsgCode(4326);
        }
    }
}
