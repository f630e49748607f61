using System;
using System.Collections.Generic;

using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// Spatial bounding box in a given spatial reference, can contain 'invalid'
    /// bounding box if it the spatial reference doesnt support constructing of one.
    /// Also contains surface extends in WGS84 if belonging spatial reference
    /// supports it.
    /// </summary>
    public sealed class SpatialBoundingBox
    {
        #region Fields

        /// <summary>
        /// Both lazies are supplied by the spatial reference. Reading any property below forces
        /// evaluation, so a costly or throwing factory runs on first access, not at construction.
        /// </summary>
        private readonly Lazy<BoundingBox> boundingBox;
        private readonly bool isGeodetic;
        private readonly Lazy<IReadOnlyList<IPoint3>> wgs84Extends;

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SpatialBoundingBox"/> class.
        /// </summary>
        /// <param name="isGeodetic">Spatial reference is geodetic</param>
        /// <param name="boundingBox">Valid bounding box if available</param>
        /// <param name="wgs84Extends">
        /// List of surface extends of tile bounding box in WGS84 
        /// in the order south-west, north-west, south-east, north-east,
        /// null if not available
        /// </param>
        internal SpatialBoundingBox(bool isGeodetic, Lazy<BoundingBox> boundingBox, Lazy<IReadOnlyList<IPoint3>> wgs84Extends)
        {
            // The Lazy references are stored as given. A null Lazy, as opposed to a Lazy yielding
            // null, makes every property throw.
            this.isGeodetic = isGeodetic;
            this.boundingBox = boundingBox;
            this.wgs84Extends = wgs84Extends;
        }
        #endregion

        #region Public properties and indexes

        /// <summary>
        /// Gets the spatial reference of the bounding box. Empty if no bounding box.
        /// </summary>
        public string CrsCode => boundingBox.Value?.CrsCode ?? string.Empty;

        /// <summary>
        /// Gets a value indicating whether this instance has a valid boundingbox.
        /// </summary>
        public bool HasValidBoundingBox => boundingBox.Value != null;

        /// <summary>
        /// Gets a value indicating whether this instance has valid wgs84 extends.
        /// </summary>
        public bool HasValidWGS84Extends => wgs84Extends.Value != null;

        /// <summary>
        /// Gets a value indicating whether this instance is geodetic.
        /// </summary>
        public bool IsGeodetic => isGeodetic;

        /// <summary>Bounding box in the spatial reference, NaN if not available. </summary>
        /// <value>The maximum x.</value>
        public double MaxX => boundingBox.Value?.MaxX ?? double.NaN;

        /// <summary>Bounding box in the spatial reference, NaN if not available. </summary>
        /// <value>The maximum y.</value>
        public double MaxY => boundingBox.Value?.MaxY ?? double.NaN;

        /// <summary>Bounding box in the spatial reference, NaN if not available. </summary>
        /// <value>The minimum x.</value>
        public double MinX => boundingBox.Value?.MinX ?? double.NaN;

        /// <summary>Bounding box in the spatial reference, NaN if not available. </summary>
        /// <value>The minimum y.</value>
        public double MinY => boundingBox.Value?.MinY ?? double.NaN;

        /// <summary>
        /// Gets the north east corner or null if not available.
        /// </summary>
        public IPoint3 NorthEastCorner => WGS84Extends?[3];

        /// <summary>
        /// Gets the north west corner or null if not available.
        /// </summary>
        public IPoint3 NorthWestCorner => WGS84Extends?[1];

        /// <summary>
        /// Gets the south east corner or null if not available.
        /// </summary>
        public IPoint3 SouthEastCorner => WGS84Extends?[2];

        /// <summary>
        /// Gets the south west corner or null if not available.
        /// </summary>
        /// <value>The south west corner.</value>
        public IPoint3 SouthWestCorner => WGS84Extends?[0];

        /// <summary>
        /// Gets the wgs84 extends or null if not available.
        /// First is south-west corner, followed by
        /// north-west, south-east and north-east.
        /// </summary>
        public IReadOnlyList<IPoint3> WGS84Extends => wgs84Extends.Value;
        #endregion
    }
}
