using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geometry.Contracts;
using System;

namespace Alrinor.Sprout.Dom
{
    public static class GNSSPositionExtensions
    {
        /// <summary>
        /// Creates the position.
        /// </summary>
        /// <param name="gnssPosition">The GNSS position.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">gnssPosition</exception>
        public static Position CreatePosition(this IGNSSPosition gnssPosition)
        {
            if (gnssPosition == null)
            {
                throw new ArgumentNullException(nameof(gnssPosition));
            }

            Position position = new Position(
                new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84Cartesian),
                gnssPosition.X,
                gnssPosition.Y,
                gnssPosition.Z,
                DimensionKind.XYZ);

            if (gnssPosition.Quality != null)
            {
                // The quality is copied into the model's own Quality type. When the fix has no
                // quality, position.Quality keeps its default.
                position.Quality = new Alrinor.Sprout.Dom.Quality(gnssPosition.Quality);
            }
            return position;
        }

        /// <summary>
        /// Creates the technical point.
        /// </summary>
        /// <param name="gnssPosition">The GNSS position.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">gnssPosition</exception>
        public static TechnicalPoint CreateTechnicalPoint(this IGNSSPosition gnssPosition)
        {
            if (gnssPosition == null)
            {
                throw new ArgumentNullException(nameof(gnssPosition));
            }
            TechnicalPoint technicalPoint = new TechnicalPoint()
            {
                DateTime = gnssPosition.DateTime,
                PointRole = gnssPosition.EstablishPostProcessedPointRole()
            };
            // The source and role are set before the position, so they do not depend on the
            // conversion below.
            technicalPoint.DataSource = gnssPosition.DataSource();
            technicalPoint.Position = gnssPosition.CreatePosition();
            // The position is first built as WGS84 Cartesian XYZ and then converted in place.
            // Skipping this step leaves the point in Cartesian coordinates.
            technicalPoint.Position.ConvertWGS84CartesianToEllipsoidal();
            return technicalPoint;
        }

        /// <summary>
        /// Determines whether [has XYZ] [the specified GNSS position].
        /// </summary>
        /// <param name="gnssPosition">The GNSS position.</param>
        /// <returns>
        ///   <c>true</c> if [has XYZ] [the specified GNSS position]; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasXYZ(this IGNSSPosition gnssPosition)
        {
            if (gnssPosition != null)
            {
                // The fix counts as complete only if all three coordinates are numbers. A single
                // NaN, for example when height is missing, makes the result false.
                return !double.IsNaN(gnssPosition.X) && !double.IsNaN(gnssPosition.Y) && !double.IsNaN(gnssPosition.Z);
            }
            return false;
        }

        /// <summary>
        /// Determines whether [is position group] [the specified GNSS position].
        /// </summary>
        /// <param name="gnssPosition">The GNSS position.</param>
        /// <returns>
        ///   <c>true</c> if [is position group] [the specified GNSS position]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPositionGroup(this IGNSSPosition gnssPosition)
        {
            if (gnssPosition == null)
            {
                return false;
            }
            // A negative PositionId marks a group rather than a single fix. A null position is
            // never a group.
            return gnssPosition.PositionId < 0;
        }
    }
}
