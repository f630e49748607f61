using System;
using System.Collections.Generic;
using DotSpatial.Projections;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>Converts coordinate points from one spatial reference to another.</summary>
    /// <remarks><para>This class does not track a resulting <i>DimensionKind</i> belonging to the target spatial reference, although target points are created with <i>DimensionKind.XYZ</i> kind throughout.</para></remarks>
    public sealed class Converter
    {
        private readonly ProjectionInfo sourceProjectionInfo;
        private readonly ProjectionInfo targetProjectionInfo;
        private readonly bool valid;

        /// <summary>Initializes a new instance of the <see cref="Converter"/> class.</summary>
        /// <param name="sourceProjectionInfo">Projection information of source spatial reference.</param>
        /// <param name="targetProjectionInfo">Projection information of target spatial reference.</param>
        /// <exception cref="ArgumentNullException"><paramref name="sourceProjectionInfo"/> or <paramref name="targetProjectionInfo"/> cannot be <c>null</c>.</exception>
        public Converter(ProjectionInfo sourceProjectionInfo, ProjectionInfo targetProjectionInfo)
        {
            if (sourceProjectionInfo == null) throw new ArgumentNullException(nameof(sourceProjectionInfo));
            if (targetProjectionInfo == null) throw new ArgumentNullException(nameof(targetProjectionInfo));

            this.sourceProjectionInfo = sourceProjectionInfo;
            this.targetProjectionInfo = targetProjectionInfo;

            // The null-conditional checks cannot fail here because both arguments were checked
            // above; validity depends only on IsValid of each projection.
            this.valid = this.sourceProjectionInfo?.IsValid == true && this.targetProjectionInfo?.IsValid == true;
        }

        /// <summary>Initializes a new instance of the <see cref="Converter"/> class.</summary>
        /// <param name="sourceEpsgCode">EPSG code of source spatial reference.</param>
        /// <param name="targetEpsgCode">EPSG code of target spatial reference.</param>
        public Converter(int sourceEpsgCode, int targetEpsgCode)
        {
            // Unlike the other constructor, no argument check is done; an unknown EPSG code
            // surfaces from ProjectionInfo.FromEpsgCode rather than from this class.
            this.sourceProjectionInfo = ProjectionInfo.FromEpsgCode(sourceEpsgCode);
            this.targetProjectionInfo = ProjectionInfo.FromEpsgCode(targetEpsgCode);
            this.valid = this.sourceProjectionInfo.IsValid && this.targetProjectionInfo.IsValid;
        }

        /// <summary>Gets a value indicating whether source spatial reference is geodetic.</summary>
        /// <value><c>true</c> if source spatial reference is geodetic; otherwise, <c>false</c>.</value>
        public bool IsSourceGeodetic
        {
            get { return this.sourceProjectionInfo.IsLatLon; }
        }

        /// <summary>Gets a value indicating whether target spatial reference is geodetic.</summary>
        /// <value><c>true</c> if target spatial reference is geodetic; otherwise, <c>false</c>.</value>
        public bool IsTargetGeodetic
        {
            get { return this.targetProjectionInfo.IsLatLon; }
        }

        /// <summary>Gets a value indicating whether this instance is valid for converting points.</summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public bool IsValid
        {
            get { return this.valid; }
        }

        /// <summary>Gets the source linear unit scale.</summary>
        /// <value>Source linear unit scale.</value>
        public double SourceLinearUnitScale
        {
            get
            {
                var ps = this.sourceProjectionInfo;

                if (ps != null)
                {
                    // to_meter is nullable; a projection that leaves it unset is treated as
                    // already in metres, so the getter returns 1.0.
                    var linearUnitScale = ps.to_meter;

                    if (linearUnitScale != null)
                    {
                        return linearUnitScale.GetValueOrDefault();
                    }
                }

                return 1.0;
            }
        }

        /// <summary>Tries to convert a point from source to target spatial reference or otherwise.</summary>
        /// <param name="point"><see cref="IPoint3" /> instance to convert.</param>
        /// <param name="direction"><see cref="Direction" /> value to indicate backward or forward conversion.</param>
        /// <param name="converted"><see cref="IPoint3"/> instance as the output of convert operation.</param>
        /// <returns><c>true</c> if conversion was successful; otherwise, <c>false</c>.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="direction" /> value is out of range.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="point"/> cannot be <c>null</c>.</exception>
        public bool TryConvert(IPoint3 point, Direction direction, out IPoint3 converted)
        {
            // Backward swaps the roles so one converter serves both directions without building a
            // second instance.
            ProjectionInfo source, target;

            if (point == null)
                throw new ArgumentNullException(nameof(point));

            // The out value must be assigned before any return, so it is cleared ahead of the
            // validity check.
            converted = null;

            // An invalid converter reports failure instead of throwing, so callers can test
            // IsValid or just the return value.
            if (!this.IsValid)
                return false;

            // ReprojectPoints works in place on an interleaved x,y array plus a separate z array,
            // so the input point is copied and never modified.
            var xy = new[] { point.GetX(), point.GetY() };
            var z = new[] { point.GetZ() };
            switch (direction)
            {
                case Direction.Forward:
                    source = this.sourceProjectionInfo;
                    target = this.targetProjectionInfo;
                    break;
                case Direction.Backward:
                    source = this.targetProjectionInfo;
                    target = this.sourceProjectionInfo;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
            }
            // Start index 0 and count 1 convert only the single pair in xy.
            Reproject.ReprojectPoints(xy, z, source, target, 0, 1);
            // A NaN or infinite x or y means the point could not be projected, and the whole call
            // fails with converted left null.
            if (double.IsNaN(xy[0]) || double.IsNaN(xy[1]) || double.IsInfinity(xy[0]) || double.IsInfinity(xy[1]))
            {
                return false;
            }

            var x = xy[0];
            var y = xy[1];
            // A bad height does not fail the conversion; it is kept as NaN so x and y can still be
            // returned.
            var dz = (double.IsNaN(z[0]) || double.IsInfinity(z[0])) ? double.NaN : z[0];

            converted = new Point3(x, y, dz, DimensionKind.XYZ);

            return true;
        }

        /// <summary>Tries to convert a point from source to target spatial reference or otherwise.</summary>
        /// <param name="points">The collection of <see cref="IPoint3" /> instances to convert.</param>
        /// <param name="direction"><see cref="Direction" /> value to indicate backward or forward conversion.</param>
        /// <param name="converted">The collection of <see cref="IPoint3" /> instances as the output of convert operation.</param>
        /// <returns><c>true</c> if conversion was successful; otherwise, <c>false</c>.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="direction" /> value is out of range.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="points"/> cannot be <c>null</c>.</exception>
        public bool TryConvert(IList<IPoint3> points, Direction direction, out IList<IPoint3> converted)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));

            converted = null;

            if (!this.IsValid)
                return false;

            // Interleaved layout: point i uses xy[2i] for x and xy[2i+1] for y, so a list of 3
            // points needs 6 entries.
            var xy = new double[points.Count * 2];
            var z = new double[points.Count];
            for (var i = 0; i < points.Count; i++)
            {
                var point = points[i];
                xy[i * 2] = point.GetX();
                xy[i * 2 + 1] = point.GetY();
                z[i] = point.GetZ();
            }

            switch (direction)
            {
                case Direction.Forward:
                {
                    Reproject.ReprojectPoints(xy, z, this.sourceProjectionInfo, this.targetProjectionInfo, 0, points.Count);
                    break;
                }
                case Direction.Backward:
                {
                    Reproject.ReprojectPoints(xy, z, this.targetProjectionInfo, this.sourceProjectionInfo, 0, points.Count);
                    break;
                }
                default:
                    throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
            }

            // Unlike the single-point overload, a point that cannot be projected does not fail the
            // call; its slot holds NaN coordinates so the output keeps the same count and order as
            // the input.
            converted = new List<IPoint3>(points.Count);
            for (var i = 0; i < points.Count; i++)
            {
                // Each axis starts as NaN and is replaced only when its converted value is finite,
                // so x and y are set together while z is judged on its own.
                var c = new Point3(double.NaN, double.NaN, double.NaN, DimensionKind.XYZ);
                if (!double.IsNaN(xy[i * 2]) && !double.IsNaN(xy[i * 2 + 1]) && !double.IsInfinity(xy[i * 2]) && !double.IsInfinity(xy[i * 2 + 1]))
                {
                    c.X = xy[i * 2];
                    c.Y = xy[i * 2 + 1];
                }
                if (!double.IsNaN(z[i]) && !double.IsInfinity(z[i]))
                {
                    c.Z = z[i];
                }

                converted.Add(c);
            }

            // An empty list returns true with an empty result.
            return true;
        }
    }
}
