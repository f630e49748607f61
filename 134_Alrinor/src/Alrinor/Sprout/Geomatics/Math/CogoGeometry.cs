using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.Math
{
    /// <summary>
    /// Plane geometry shared by the cogo calculations: positions are taken in the local grid
    /// (X northing, Y easting), azimuths in radians clockwise from north, right offsets positive.
    /// </summary>
    internal static class CogoGeometry
    {
        internal static IPosition ToGrid(ITransformationSetProvider transformationSetProvider, IDataSource dataSource, IPosition position)
        {
            if (position == null)
            {
                return null;
            }
            // A position already in the local grid stands as it is when no conversion is had.
            var grid = CoordinateConversionUtils.ToLocalGrid(transformationSetProvider, new DataSourcedPosition(dataSource, position))
                ?? (position.IsLocalGrid() ? position : null);
            return grid != null && grid.HasXY() ? grid : null;
        }

        internal static IPosition Create(double x, double y, double z)
        {
            return new Position(CoordinateReferenceSystem.LocalGrid, x, y, z, double.IsNaN(z) ? DimensionKind.XY : DimensionKind.XYZ);
        }

        internal static double Azimuth(double x1, double y1, double x2, double y2)
        {
            var azimuth = System.Math.Atan2(y2 - y1, x2 - x1);
            return azimuth < 0d ? azimuth + 2d * System.Math.PI : azimuth;
        }

        /// <summary>Point at a distance along an azimuth and at a right offset from (x, y).</summary>
        internal static void Polar(double x, double y, double azimuth, double distance, double offsetRight, out double resultX, out double resultY)
        {
            resultX = x + distance * System.Math.Cos(azimuth) - offsetRight * System.Math.Sin(azimuth);
            resultY = y + distance * System.Math.Sin(azimuth) + offsetRight * System.Math.Cos(azimuth);
        }

        /// <summary>Along and right components of (x, y) relative to a line through (x0, y0) with the azimuth.</summary>
        internal static void AlongAndRight(double x0, double y0, double azimuth, double x, double y, out double along, out double right)
        {
            var dx = x - x0;
            var dy = y - y0;
            along = dx * System.Math.Cos(azimuth) + dy * System.Math.Sin(azimuth);
            right = -dx * System.Math.Sin(azimuth) + dy * System.Math.Cos(azimuth);
        }

        /// <summary>Parameters t, s of the crossing of two lines (x1 + t d1 = x2 + s d2); false when parallel.</summary>
        internal static bool CrossLines(double x1, double y1, double azimuth1, double x2, double y2, double azimuth2, out double t, out double s)
        {
            double c1 = System.Math.Cos(azimuth1), s1 = System.Math.Sin(azimuth1), c2 = System.Math.Cos(azimuth2), s2 = System.Math.Sin(azimuth2);
            var determinant = -c1 * s2 + s1 * c2;
            t = s = double.NaN;
            if (System.Math.Abs(determinant) < 1e-12)
            {
                return false;
            }
            double dx = x2 - x1, dy = y2 - y1;
            t = (-dx * s2 + dy * c2) / determinant;
            s = (c1 * dy - s1 * dx) / determinant;
            return true;
        }

        /// <summary>Crossings of a line and a circle as parameters along the line, ascending; false when they miss.</summary>
        internal static bool CrossLineCircle(double x, double y, double azimuth, double centerX, double centerY, double radius, out double t1, out double t2)
        {
            AlongAndRight(x, y, azimuth, centerX, centerY, out var along, out var right);
            var squared = radius * radius - right * right;
            t1 = t2 = double.NaN;
            if (squared < 0d)
            {
                return false;
            }
            var half = System.Math.Sqrt(squared);
            t1 = along - half;
            t2 = along + half;
            return true;
        }

        /// <summary>Centre of the circle through three points; false when they are on one line.</summary>
        internal static bool Circumcenter(IPosition a, IPosition b, IPosition c, out double centerX, out double centerY, out bool isClockwise)
        {
            double bx = b.X - a.X, by = b.Y - a.Y, cx = c.X - a.X, cy = c.Y - a.Y;
            var d = 2d * (bx * cy - by * cx);
            centerX = centerY = double.NaN;
            // In the northing/easting frame a positive cross product turns to the right.
            isClockwise = d > 0d;
            if (System.Math.Abs(d) < 1e-12)
            {
                return false;
            }
            var b2 = bx * bx + by * by;
            var c2 = cx * cx + cy * cy;
            centerX = a.X + (cy * b2 - by * c2) / d;
            centerY = a.Y + (bx * c2 - cx * b2) / d;
            return true;
        }
    }
}
