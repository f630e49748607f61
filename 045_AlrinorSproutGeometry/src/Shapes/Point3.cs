using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
    /// <summary>
    /// Represents a 3D point.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{X}/{Y}/{Z}")]
    public class Point3 : Shape, IPoint3, IEquatable<IPoint2>, IIntersectable, IEquatable<IPoint3>
    {
        #region static fields
        private static readonly Point3 OneField;
        private static readonly Point3 UnitXField;
        private static readonly Point3 UnitYField;
        private static readonly Point3 UnitZField;
        private static readonly Point3 ZeroField;
        private static readonly Point3 NaNField;
        #endregion

        #region fields
        /// <summary>
        /// Gets or sets the X-coordinate.
        /// </summary>
        private double x;

        /// <summary>
        /// Gets or sets the Y-Coordinate.
        /// </summary>
        private double y;

        /// <summary>
        /// Gets or sets the Z-Coordinate.
        /// </summary>
        private double z;
        #endregion

        #region construction
        /// <summary>
        /// Creates a new instance of the <see cref="Point3"/> class.
        /// </summary>
        public Point3() : base(DimensionKind.XYZ)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Point3"/> class.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        public Point3(DimensionKind dimension) : base(dimension)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Point3"/> class.
        /// </summary>
        /// <param name="x">The X-coordinate.</param>
        /// <param name="y">The Y-coordinate.</param>
        public Point3(double x, double y) : base(DimensionKind.XY)
        {
            // The dimension is XY, and Z keeps its default of 0 rather than NaN.
            X = x;
            Y = y;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Point3"/> class.
        /// </summary>
        /// <param name="x">The X-coordinate.</param>
        /// <param name="y">The Y-coordinate.</param>
        /// <param name="z">The Z-coordinate.</param>
        /// <param name="dimension">The dimension.</param>
        public Point3(double x, double y, double z, DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Point3"/> class.
        /// </summary>
        /// <param name="p">The point.</param>
        public Point3(Vector2D p) : base(DimensionKind.XY)
        {
            // The dimension is XY, and Z remains 0.
            X = p.X;
            Y = p.Y;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Point3"/> class.
        /// </summary>
        /// <param name="p">The point.</param>
        /// <param name="z">The Z-coordinate.</param>
        /// <param name="dimension">The dimension.</param>
        public Point3(Vector2D p, double z, DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
        {
            X = p.X;
            Y = p.Y;
            Z = z;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Point3"/> class.
        /// </summary>
        /// <param name="p">The point.</param>
        /// <param name="dimension">The dimension.</param>
        public Point3(Vector3D p, DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
        {
            X = p.X;
            Y = p.Y;
            Z = p.Z;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Point3"/> class.
        /// </summary>
        /// <param name="point">The point.</param>
        public Point3(IPoint2 point) : base(DimensionKind.XY)
        {
            // Both IPoint2 overloads reject a null point before reading any coordinate.
            if (point == null)
                throw new ArgumentNullException(nameof(point));

            // The dimension is XY, and Z stays 0.
            X = point.GetX();
            Y = point.GetY();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Point3"/> class.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="z">The Z-coordinate.</param>
        /// <param name="dimension">The dimension.</param>
        public Point3(IPoint2 point, double z, DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
        {
            if (point == null)
                throw new ArgumentNullException(nameof(point));

            X = point.GetX();
            Y = point.GetY();
            Z = z;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Point3"/> class.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="dimension">The dimension.</param>
        public Point3(IPoint3 point, DimensionKind dimension) : base(dimension)
        {
            if (point == null)
                throw new ArgumentNullException(nameof(point));

            // Z is copied as given, including NaN. The dimension comes from the argument, not from
            // the source point.
            X = point.GetX();
            Y = point.GetY();
            Z = point.GetZ();
        }

        /// <summary>
        /// Creates a copy of the given point with its Z-coordinate and dimension.
        /// </summary>
        /// <param name="point">The point.</param>
        public Point3(IPoint3 point) : this(point, point?.GetDimension() ?? DimensionKind.XYZ)
        {
        }
        #endregion

        #region implementation of IPoint3
        /// <summary>
        /// Returns the point with all coordinate values (X, Y, Z) set to 1.
        /// </summary>
        public static IPoint3 One => OneField;

        /// <summary>
        /// Returns the point with all coordinate values (X, Y, Z) set to 0 except X which is set to 1.
        /// </summary>
        public static IPoint3 UnitX => UnitXField;

        /// <summary>
        /// Returns the point with all coordinate values (X, Y, Z) set to 0 except Y which is set to 1.
        /// </summary>
        public static IPoint3 UnitY => UnitYField;

        /// <summary>
        /// Returns the point with all coordinate values (X, Y, Z) set to 0 except Z which is set to 1.
        /// </summary>
        public static IPoint3 UnitZ => UnitZField;

        /// <summary>
        /// Returns the point with all coordinate values (X, Y, Z) set to 0.
        /// </summary>
        public static IPoint3 Zero => ZeroField;

        /// <summary>
        /// Returns the point with all coordinate values (X, Y, Z) set to Double.NaN.
        /// </summary>
        public static IPoint3 NaN => NaNField;

        /// <summary>
        /// Gets or sets the X-coordinate.
        /// </summary>
        public double X
        {
            get { return x; }
            set { x = value; }
        }


        /// <summary>
        /// Gets or sets the Y-Coordinate.
        /// </summary>
        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        /// <summary>
        /// Gets or sets the Z-Coordinate.
        /// </summary>
        public double Z
        {
            get { return z; }
            set { z = value; }
        }

        /// <summary>
        /// Gets the coordinates with the specified zero-based index.
        /// </summary>
        /// <param name="index">The zero-based index.</param>
        /// <returns>The coordinate.</returns>
        public double this[int index]
        {
            get
            {
                // Only indices 0 to 2 are valid. Any other index throws, for reads and writes
                // alike.
                switch (index)
                {
                    case 0:
                        return X;
                    case 1:
                        return Y;
                    case 2:
                        return Z;
                    default:
                        throw new IndexOutOfRangeException();
                }
            }
            set
            {
                // The setter uses the same index mapping as the getter.
                switch (index)
                {
                    case 0:
                        X = value;
                        break;
                    case 1:
                        Y = value;
                        break;
                    case 2:
                        Z = value;
                        break;
                    default:
                        throw new IndexOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Creates a new Point3 by adding a Vector3D to an existing Point3.
        /// </summary>
        /// <param name="point">The starting point.</param>
        /// <param name="vector">The vector to be added to <paramref name="point"/>.</param>
        /// <returns>The translated point.</returns>
        public static IPoint3 AddVector(IPoint3 point, ref Vector3D vector)
        {
            if (point == null)
                throw new ArgumentNullException(nameof(point));

            // The translated point keeps the dimension of the source point.
            return new Point3(point.GetX() + vector.X, point.GetY() + vector.Y, point.GetZ() + vector.Z, point.GetDimension());
        }

        /// <summary>
        /// Determines whether the specified points are (almost) equal.
        /// </summary>
        /// <param name="a">The first point.</param>
        /// <param name="b">The second point.</param>
        /// <param name="maximumError">The real total distance that could occur due to rounding errors.</param>
        /// <returns><c>True</c>, if both points are (almost) equal; <c>false</c> otherwise.</returns>
        public static bool AlmostEqual(IPoint3 a, IPoint3 b, double maximumError)
        {
            // Reference equality first, so two nulls or the same instance are equal without
            // reading coordinates.
            if (a == b)
                return true;

            // Exactly one null at this point, which is never equal.
            if (a == null || b == null)
                return false;

            // Each axis is tested separately against the tolerance, which makes this a box test
            // and not a spherical distance test. For example, offsets of 0.9 * maximumError on
            // every axis still pass.
            return MathPrecision.AlmostEqualNaNAware(a.GetX(), b.GetX(), maximumError) &&
                   MathPrecision.AlmostEqualNaNAware(a.GetY(), b.GetY(), maximumError) &&
                   MathPrecision.AlmostEqualNaNAware(a.GetZ(), b.GetZ(), maximumError);
        }
        /// <summary>
        /// Determines whether the specified points are (almost) equal.
        /// </summary>
        /// <param name="a">The first point.</param>
        /// <param name="b">The second point.</param>
        /// <param name="maximumErrorXY">The maximum real 2D distance that could occur due to rounding errors in the XY plane.</param>
        /// <param name="maximumErrorZ">The maximum real 1D distance on the Z axis that could occur due to rounding errors.</param>
        /// <returns><c>True</c>, if both points are (almost) equal; <c>false</c> otherwise.</returns>
        public static bool AlmostEqual(IPoint3 a, IPoint3 b, double maximumErrorXY, double maximumErrorZ)
        {
            if (a == b)
                return true;

            if (a == null || b == null)
                return false;

            // XY and Z use separate tolerances, but X and Y are still tested independently, not as
            // a 2D distance.
            return MathPrecision.AlmostEqualNaNAware(a.GetX(), b.GetX(), maximumErrorXY) &&
                   MathPrecision.AlmostEqualNaNAware(a.GetY(), b.GetY(), maximumErrorXY) &&
                   MathPrecision.AlmostEqualNaNAware(a.GetZ(), b.GetZ(), maximumErrorZ);
        }

        /// <summary>
        /// Determines whether the specified points are (almost) equal.
        /// </summary>
        /// <param name="a">The first point.</param>
        /// <param name="b">The second point.</param>
        /// <param name="maximumError">The maximum real distance that could occur due to rounding errors.</param>
        /// <returns><c>True</c>, if both points are (almost) equal; <c>false</c> otherwise.</returns>
        public static bool AlmostEqual(IPoint3 a, ref Vector3D b, double maximumError)
        {
            // A null point never equals a vector, since the vector always exists.
            if (a == null)
                return false;

            return MathPrecision.AlmostEqualNaNAware(a.GetX(), b.X, maximumError) &&
                   MathPrecision.AlmostEqualNaNAware(a.GetY(), b.Y, maximumError) &&
                   MathPrecision.AlmostEqualNaNAware(a.GetZ(), b.Z, maximumError);
        }
        /// <summary>
        /// Determines whether the specified points are (almost) equal.
        /// </summary>
        /// <param name="a">The first point.</param>
        /// <param name="b">The second point.</param>
        /// <param name="maximumErrorXY">The maximum real 2D distance that could occur due to rounding errors in the XY plane.</param>
        /// <param name="maximumErrorZ">The maximum real 1D distance on the Z axis that could occur due to rounding errors.</param>
        /// <returns><c>True</c>, if both points are (almost) equal; <c>false</c> otherwise.</returns>
        public static bool AlmostEqual(IPoint3 a, ref Vector3D b, double maximumErrorXY, double maximumErrorZ)
        {
            if (a == null)
                return false;

            return MathPrecision.AlmostEqualNaNAware(a.GetX(), b.X, maximumErrorXY) &&
                   MathPrecision.AlmostEqualNaNAware(a.GetY(), b.Y, maximumErrorXY) &&
                   MathPrecision.AlmostEqualNaNAware(a.GetZ(), b.Z, maximumErrorZ);
        }
        /// <summary>
        /// Determines whether the specified points are (almost) equal while considering the given dimension using the specified maximum error.
        /// This is equivalent of the <see cref="AlmostEqual(IPoint3,IPoint3,double)"/> and <see cref="Point2.AlmostEqual(IPoint2,IPoint2,double)"/> methods respecting the dimension.
        /// </summary>
        /// <param name="dimension">The dimension to consider.</param>
        /// <param name="a">The first point.</param>
        /// <param name="b">The second point.</param>
        /// <param name="maximumError">The maximum real distance that could occur due to rounding errors.</param>
        /// <returns><c>True</c>, if both points are (almost) equal considering the given dimension; <c>false</c> otherwise.</returns>
        public static bool AlmostEqual(DimensionKind dimension, IPoint3 a, IPoint3 b, double maximumError)
        {
            switch (dimension)
            {
                // A Z dimension compares only Z and reads both points without a null check. Every
                // value other than Z and XY falls back to the full 3D comparison.
                case DimensionKind.Z:
                    return MathPrecision.AlmostEqualNaNAware(a.GetZ(), b.GetZ(), maximumError);
                case DimensionKind.XY:
                    return Point2.AlmostEqual(a, b, maximumError);
                default:
                    return AlmostEqual(a, b, maximumError);
            }
        }
        /// <summary>
        /// Determines whether the specified points are (almost) equal while considering the given dimension using the specified maximum error.
        /// This is equivalent of the <see cref="AlmostEqual(IPoint3,IPoint3,double,double)"/> and <see cref="Point2.AlmostEqual(IPoint2,IPoint2,double)"/> methods respecting the dimension.
        /// </summary>
        /// <param name="dimension">The dimension to consider.</param>
        /// <param name="a">The first point.</param>
        /// <param name="b">The second point.</param>
        /// <param name="maximumErrorXY">The maximum real 2D distance that could occur due to rounding errors in the XY plane.</param>
        /// <param name="maximumErrorZ">The maximum real 1D distance on the Z axis that could occur due to rounding errors.</param>
        /// <returns><c>True</c>, if both points are (almost) equal considering the given dimension; <c>false</c> otherwise.</returns>
        public static bool AlmostEqual(DimensionKind dimension, IPoint3 a, IPoint3 b, double maximumErrorXY, double maximumErrorZ)
        {
            switch (dimension)
            {
                // As in the single-tolerance overload, only Z is read here, with maximumErrorZ. XY
                // uses only maximumErrorXY.
                case DimensionKind.Z:
                    return MathPrecision.AlmostEqualNaNAware(a.GetZ(), b.GetZ(), maximumErrorZ);
                case DimensionKind.XY:
                    return Point2.AlmostEqual(a, b, maximumErrorXY);
                default:
                    return AlmostEqual(a, b, maximumErrorXY, maximumErrorZ);
            }
        }

        /// <summary>
        /// Determines whether three given points are collinear. 
        /// Collinear means that the three given points a, b, c are on the same straight line.
        /// </summary>
        /// <param name="a">A point.</param>
        /// <param name="b">Another point.</param>
        /// <param name="c">Yet another point.</param>
        /// <param name="maximumError">The magnitude of the error when the collinearity is checked.</param>
        /// <returns><c>true if the given three points are collinear</c>; <c>false</c> otherwise.</returns>
        public static bool AreCollinear(IPoint3 a, IPoint3 b, IPoint3 c, double maximumError = 1e-12)
        {
            Vector3D va;
            ToVector3(a, out va);
            Vector3D vb;
            ToVector3(b, out vb);
            Vector3D vc;
            ToVector3(c, out vc);
            return AreCollinear(ref va, ref vb, ref vc, maximumError);
        }
        /// <summary>
        /// Determines whether three given points are collinear. 
        /// Collinear means that the three given points a, b, c are on the same straight line.
        /// <remarks>
        /// This method will only return <c>true</c> if all three given points are at least partially defined (i.e. not completely NaN) and at least one coordinate value is not NaN.
        /// </remarks>
        /// </summary>
        /// <param name="a">A point.</param>
        /// <param name="b">Another point.</param>
        /// <param name="c">Yet another point.</param>
        /// <param name="maximumError">The magnitude of the error when the collinearity is checked.</param>
        /// <returns><c>true if the given three points are collinear</c>; <c>false</c> otherwise.</returns>
        public static bool AreCollinear(ref Vector3D a, ref Vector3D b, ref Vector3D c, double maximumError = 1e-12)
        {
            // Zero, negative values and NaN all fail this test, because NaN < Epsilon is false.
            // NaN therefore passes the check and reaches AreParallel.
            if (maximumError < double.Epsilon)
                throw new ArgumentException(Resources.ErrorMessages.MaximumErrorExpectedToBeGreaterEpsilon, "maximumError");

            //only compute with values which are meaningful
            if (a.IsPartialNaN && b.IsPartialNaN && c.IsPartialNaN)
                return AreCollinearNaNAware(ref a, ref b, ref c, maximumError);

            // The two consecutive edges a→b and b→c must be parallel. A repeated point gives a
            // zero edge, whose parallelism is decided by Vector3D.AreParallel.
            var ac = b - a;
            var cb = c - b;

            //if one of the normalized vectors is NaN (i.e. the normalized vector had a length close to 0)
            //we cannot use the Vector3D.IsAlmostEqual i.e. this here is the else - branch
            return (ac.IsPartialNaN || cb.IsPartialNaN) ? false : Vector3D.AreParallel(ref ac, ref cb, maximumError);
        }
        /// <summary>
        /// A variant of the <see cref="AreCollinear(IPoint3,IPoint3,IPoint3,double)"/> method which also returns <c>true</c> 
        /// if one or more coordinate values of the given points are NaN. NaN values are ignored and considered as 0.
        /// </summary>
        /// <param name="a">A point.</param>
        /// <param name="b">Another point.</param>
        /// <param name="c">Yet another point.</param>
        /// <param name="maximumError">The magnitude of the error when the collinearity is checked.</param>
        /// <returns><c>true if the given three points are collinear</c>; <c>false</c> otherwise.</returns>
        public static bool AreCollinearNaNAware(IPoint3 a, IPoint3 b, IPoint3 c, double maximumError = 1e-12)
        {
            Vector3D va;
            ToVector3(a, out va);
            Vector3D vb;
            ToVector3(b, out vb);
            Vector3D vc;
            ToVector3(c, out vc);
            return AreCollinearNaNAware(ref va, ref vb, ref vc, maximumError);
        }
        /// <summary>
        /// A variant of the <see cref="AreCollinear(ref Vector3D,ref Vector3D,ref Vector3D,double)"/> method which also returns <c>true</c> 
        /// if one or more coordinate values of the given points are NaN. NaN values are ignored and considered as 0.
        /// </summary>
        /// <param name="a">A point.</param>
        /// <param name="b">Another point.</param>
        /// <param name="c">Yet another point.</param>
        /// <param name="maximumError">The magnitude of the error when the collinearity is checked.</param>
        /// <returns><c>true if the given three points are collinear</c>; <c>false</c> otherwise.</returns>
        public static bool AreCollinearNaNAware(ref Vector3D a, ref Vector3D b, ref Vector3D c, double maximumError = 1e-12)
        {
            // The same tolerance check as in AreCollinear, so both entry points reject the same
            // values.
            if (maximumError < double.Epsilon)
                throw new ArgumentException(Resources.ErrorMessages.MaximumErrorExpectedToBeGreaterEpsilon, "maximumError");

            //all non-NaN values are kept, NaN is set to zero
            a = MathUtil.ValueNaNAware(a, 0d);
            b = MathUtil.ValueNaNAware(b, 0d);
            c = MathUtil.ValueNaNAware(c, 0d);

            var ac = b - a;
            var cb = c - b;

            return Vector3D.AreParallel(ref ac, ref cb, maximumError);
        }

        /// <summary>
        /// Determines whether three given points are collinear when projected onto the XY plane. 
        /// Collinear means that the three given points a, b, c are on the same straight line.
        /// </summary>
        /// <param name="a">A point.</param>
        /// <param name="b">Another point.</param>
        /// <param name="c">Yet another point.</param>
        /// <param name="maximumError">The magnitude of the error when the collinearity is checked.</param>
        /// <returns><c>true if the given three points are collinear</c>; <c>false</c> otherwise.</returns>
        public static bool AreCollinearXY(IPoint3 a, IPoint3 b, IPoint3 c, double maximumError = 1e-12)
        {
            return Point2.AreCollinear(a, b, c, maximumError);
        }
        /// <summary>
        /// Determines whether three given points are collinear when projected onto the XY plane. 
        /// Collinear means that the three given points a, b, c are on the same straight line.
        /// <remarks>
        /// This method will only return <c>true</c> if at least one coordinate value is not NaN.
        /// </remarks>
        /// </summary>
        /// <param name="a">A point.</param>
        /// <param name="b">Another point.</param>
        /// <param name="c">Yet another point.</param>
        /// <param name="maximumError">The magnitude of the error when the collinearity is checked.</param>
        /// <returns><c>true if the given three points are collinear</c>; <c>false</c> otherwise.</returns>
        public static bool AreCollinearXYNaNAware(IPoint3 a, IPoint3 b, IPoint3 c, double maximumError = 1e-12)
        {
            return Point2.AreCollinearNaNAware(a, b, c, maximumError);
        }


        /// <summary>
        /// Determines whether the specified points are equal (equals <c>check</c> <c>for</c> Double.NaN).
        /// </summary>
        /// <param name="a">The first point.</param>
        /// <param name="b">The second point.</param>
        /// <returns><c>True</c>, if the points are equal; <c>false</c> otherwise.</returns>
        public static bool AreEqual(IPoint3 a, IPoint3 b)
        {
            if (a == b)
                return true;

            // b cannot also be null here because of the reference check, and a.Equals handles a
            // null b.
            if (a == null)
                return false;

            return a.Equals(b);
        }
        /// <summary>
        /// Determines whether the specified points are equal (equals <c>check</c> <c>for</c> Double.NaN) considering the given
        /// dimension.
        /// </summary>
        /// <param name="dimension">The dimension to consider.</param>
        /// <param name="a">The first point.</param>
        /// <param name="b">The second point.</param>
        /// <returns><c>True</c>, if the points are equal; <c>false</c> otherwise.</returns>
        public static bool AreEqual(DimensionKind dimension, IPoint3 a, IPoint3 b)
        {
            // XY compares through Point2 and ignores Z. All other dimensions use the 3D equality.
            return dimension == DimensionKind.XY ? Point2.AreEqual(a, b) : AreEqual(a, b);
        }

        /// <summary>
        /// Calculates the squared distance between two 3d points.
        /// </summary>
        /// <param name="point1">The first point.</param>
        /// <param name="point2">The second point.</param>
        /// <returns>The calculated distance.</returns>
        /// <exception cref="ArgumentNullException"><c>point1</c> or <c>point2</c> is <c>null</c>.</exception>
        public static double DistanceSquared(IPoint3 point1, IPoint3 point2)
        {
            if (point1 == null) throw new ArgumentNullException(nameof(point1));
            if (point2 == null) throw new ArgumentNullException(nameof(point2));

            var xSquared = point2.GetX() - point1.GetX();
            xSquared *= xSquared;

            var ySquared = point2.GetY() - point1.GetY();
            ySquared *= ySquared;

            // A missing Z (NaN) counts as 0, so a 2D point against a 3D point includes the other
            // point's Z in the distance. X and Y are not NaN-aware, so NaN there yields NaN.
            var zSquared = MathUtil.ValueNaNAware(point2.GetZ(), 0d) - MathUtil.ValueNaNAware(point1.GetZ(), 0d);
            zSquared *= zSquared;

            return xSquared + ySquared + zSquared;
        }

        /// <summary>
        /// Calculates the squared distance between two 3d points. The first point is passed as value type and thus can be NaN-aware.
        /// </summary>
        /// <param name="point1">The first point.</param>
        /// <param name="point2">The second point.</param>
        /// <returns>The squared calculated distance.</returns>
        public static double DistanceSquared(ref Vector3D point1, IPoint3 point2)
        {
            if (point2 == null) throw new ArgumentNullException(nameof(point2));

            var xSquared = point2.GetX() - point1.X;
            xSquared *= xSquared;

            var ySquared = point2.GetY() - point1.Y;
            ySquared *= ySquared;

            // Same Z rule as the IPoint3 overload. Only Z is replaced when it is NaN.
            var zSquared = MathUtil.ValueNaNAware(point2.GetZ(), 0d) - MathUtil.ValueNaNAware(point1.Z, 0d);
            zSquared *= zSquared;

            return xSquared + ySquared + zSquared;
        }

        /// <summary>
        /// Calculates the squared distance between a line estimated by two points (<paramref name="start"/> and <paramref name="end"/>) and another point <paramref name="point"/>.
        /// <remarks>This method is primarily used in the implementation of the segment splitting routine (for profiles or meshes).</remarks>
        /// </summary>
        /// <param name="start">The first point of the line.</param>
        /// <param name="end">The second point of the line.</param>
        /// <param name="point">The point on the other side to check against.</param>
        /// <returns>The squared distance between the line and the point.</returns>
        public static double DistanceSquaredToLine(IPoint3 start, IPoint3 end, IPoint3 point)
        {
            var cross = default(Vector3D);

            Vector3D baseline;
            VectorFromPoints(start, end, out baseline);
            // Only Z is made NaN-aware. An XY-only point pair then measures a plain 2D distance,
            // while NaN in X or Y still propagates into the result.
            baseline.Z = MathUtil.ValueNaNAware(baseline.Z, 0d);
            // The baseline must be unit length, so that the cross product's length equals the
            // perpendicular distance. With start equal to end the baseline has no direction, and
            // the result then depends on how Normalize treats a zero vector.
            baseline.Normalize();

            Vector3D diff;
            VectorFromPoints(start, point, out diff);
            diff.Z = MathUtil.ValueNaNAware(diff.Z, 0d); //set z value to zero should the value be NaN (e.g. xy profile)

            // |diff × unit baseline| is the distance from the point to the infinite line, not to
            // the segment. Points beyond either end still measure against the extended line.
            // Example: start (0,0,0), end (2,0,0), point (1,3,0) gives a squared distance of 9.
            Vector3D.Cross(ref diff, ref baseline, out cross);
            return cross.LengthSquared();
        }

        /// <summary>
        /// Retrieves – up to – three new maximum vector values (<paramref name="result"/>) after comparing a maximum vector value (<paramref name="value"/>) with a vector 
        /// created from the specified point (<paramref name="point"/>).
        /// </summary>
        /// <param name="value">The current known maximum vector (as value type).</param>
        /// <param name="point">The vector to compare the current maximum vector with.</param>
        /// <param name="result">The new maximum vector.</param>
        /// <exception cref="ArgumentNullException"><c>point</c> is <c>null</c>.</exception>
        public static void Max(ref Vector3D value, IPoint3 point, ref Vector3D result)
        {
            if (point == null)
                throw new ArgumentNullException(nameof(point));

            var x = point.GetX();
            var y = point.GetY();

            // When the point's coordinate is NaN, value > NaN is false and NaN is copied into the
            // result. When value.X is NaN, the point's coordinate wins.
            result.X = value.X > x ? value.X : x;
            result.Y = value.Y > y ? value.Y : y;

            // XY points leave result.Z untouched, so a bounding accumulation over 2D points never
            // takes a Z value.
            if (point.GetDimension() != DimensionKind.XY)
            {
                var z = point.GetZ();
                result.Z = value.Z > z ? value.Z : z;
            }
        }

        /// <summary>
        /// Calculates the middle point between two given points.
        /// </summary>
        /// <param name="start">The first point.</param>
        /// <param name="end">The second point.</param>
        /// <returns>The middle point.</returns>
        /// <exception cref="ArgumentNullException"><c>start</c> or <c>end</c> is <c>null</c>.</exception>
        public static Point3 MidPoint(IPoint3 start, IPoint3 end)
        {
            if (start == null) throw new ArgumentNullException(nameof(start));
            if (end == null) throw new ArgumentNullException(nameof(end));

            // The result takes the dimension of start. A NaN Z in either point gives a NaN Z in
            // the midpoint.
            return new Point3((start.GetX() + end.GetX()) / 2, (start.GetY() + end.GetY()) / 2, (start.GetZ() + end.GetZ()) / 2, start.GetDimension());
        }

        /// <summary>
        /// Retrieves – up to – three new minimum vector values (<paramref name="result"/>) after comparing a maximum vector value (<paramref name="value"/>) with a vector 
        /// created from the specified point (<paramref name="point"/>).
        /// </summary>
        /// <param name="value">The current known minimum vector (as value type).</param>
        /// <param name="point">The vector to compare the current minimum vector with.</param>
        /// <param name="result">The new minimum vector.</param>
        /// <exception cref="ArgumentNullException"><c>point</c> is <c>null</c>.</exception>
        public static void Min(ref Vector3D value, IPoint3 point, ref Vector3D result)
        {
            if (point == null)
                throw new ArgumentNullException(nameof(point));

            var x = point.GetX();
            var y = point.GetY();

            result.X = value.X < x ? value.X : x;
            result.Y = value.Y < y ? value.Y : y;

            // Same as Max: for XY points the Z of the result keeps whatever it held before.
            if (point.GetDimension() != DimensionKind.XY)
            {
                var z = point.GetZ();
                result.Z = value.Z < z ? value.Z : z;
            }
        }

        /// <summary>
        /// Reduces a given point set by removing points until the maximum chord tolerance is reached.
        /// Whenever three chord points are collinear, i.e. the second on another point along a line defined by the first and the third point,
        /// the second point is removed until the maximum distance to the newly created baseline defined by the first and the third point is reached.
        /// At this point a new baseline is introduced – using the last point contributing to the error and the third and until this point removed point.
        /// <remarks>
        /// This method is used to reduce the number of points which need to be processed for a buffer operation.
        /// </remarks>
        /// </summary>
        /// <param name="points">Points which should be prefiltered. <c>Must</c> <c>not</c> <c>be</c> <c>null</c>, <c>must</c> <c>not</c> <c>contain</c> <c>null</c> <c>values</c>.</param>
        /// <param name="maximalChordTolerance">The maximum chord tolerance (the distance between two chord vertices and the response chord point; 
        /// the maximum distance between a point next to the baseline from the baseline) until a point is included.</param>
        /// <param name="maximalEdgeLengthForChordToleranceCheck">The maximal edge length (the distance between the first and the last chord point) which needs to be fulfilled while checking the chord tolerance. 
        /// If the edge is shorter than the stated <paramref name="maximalEdgeLengthForChordToleranceCheck" />, the check will not be performed.</param>
        /// <exception cref="ArgumentNullException"><c>points</c> is <c>null</c>.</exception>
        /// <returns>A sequence of filtered points where each following point is below the allowed chord tolerance.</returns>
        public static IEnumerable<IPoint3> SequenceMaximalChordTolerance(IEnumerable<IPoint3> points, double maximalChordTolerance, double maximalEdgeLengthForChordToleranceCheck)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));

            // Squared once up front, so every comparison in the loop works on squared distances
            // without square roots. For example, a tolerance of 0.1 becomes 0.01.
            var currentToleranceSquared = maximalChordTolerance * maximalChordTolerance;
            // A NaN edge length disables the length limit by using double.MaxValue. Other values
            // are squared so they can be compared with the squared distances. A negative input is
            // squared into the same limit as its positive value.
            var maximumDistanceSquared = !double.IsNaN(maximalEdgeLengthForChordToleranceCheck) ? maximalEdgeLengthForChordToleranceCheck * maximalEdgeLengthForChordToleranceCheck : double.MaxValue;

            using (var enumerator = points.GetEnumerator())
            {
                // An empty sequence yields nothing, and leading null entries are skipped until the
                // first non-null point. That first non-null point is always emitted unchanged.
                if (!enumerator.MoveNext())
                    yield break;

                var current = enumerator.Current;

                while (current == null && enumerator.MoveNext())
                {
                    current = enumerator.Current;
                }

                if (current == null)
                    yield break;

                yield return current;

                var chordPointList = new List<IPoint3>();

                var lastPoint = current;
                var baseStart = current;
                var baseDistance = 0d;

                while (enumerator.MoveNext())
                {
                    var possibleBaseEnd = enumerator.Current;

                    if (possibleBaseEnd == null)
                        continue;

                    //a change between a NaN and a meaningful z component starts a new baseline
                    if (double.IsNaN(lastPoint.GetZ()) != double.IsNaN(possibleBaseEnd.GetZ()))
                    {
                        // When the first point is immediately followed by a Z change, lastPoint is
                        // still the point already yielded, and this check keeps it from being
                        // emitted twice.
                        if (current != lastPoint)
                            yield return lastPoint;

                        // A change in whether Z is NaN always yields the new point at once, so 2D
                        // and 3D runs are never merged into one chord.
                        lastPoint = possibleBaseEnd;
                        baseDistance = 0;
                        baseStart = lastPoint;

                        yield return baseStart;

                        chordPointList.Clear();
                        continue;
                    }

                    //compute chord length
                    var possibleBaseDistance = DistanceSquared(lastPoint, possibleBaseEnd);

                    // Both distances are squared, so the 0.5625 threshold equals a length ratio of
                    // 0.75 (0.75 * 0.75 = 0.5625). For example, edges of length 3 and 4 give 9 /
                    // 16 = 0.5625, which is not greater than the threshold, so the chord test is
                    // skipped. A zero product means either this is the first edge of a baseline or
                    // a point repeats. In that case the chord test is always applied.
                    var useChordTolerance = (baseDistance * possibleBaseDistance != 0) ? ((baseDistance < possibleBaseDistance) ? baseDistance / possibleBaseDistance : possibleBaseDistance / baseDistance) > 0.5625 : true;

                    for (int i = 0; i < chordPointList.Count; i++)
                    {
                        var otherChordPoint = chordPointList[i];

                        //check the allowed distance to the baseline according to the given tolerance
                        if (useChordTolerance && !(possibleBaseDistance > maximumDistanceSquared) && !(DistanceSquaredToLine(baseStart, possibleBaseEnd, otherChordPoint) > currentToleranceSquared))
                            continue;

                        //return the last point, since the chord is out of range of the tolerance
                        baseStart = lastPoint;
                        yield return baseStart;

                        chordPointList.Clear();
                    }

                    // The candidate is only queued here. It is emitted later, either when a
                    // following point breaks the tolerance or by the final emit after the loop.
                    chordPointList.Add(possibleBaseEnd);
                    lastPoint = possibleBaseEnd;
                    baseDistance = possibleBaseDistance;
                }

                //return last not returned point
                if (chordPointList.Count > 0)
                    yield return lastPoint;
            }
        }

        /// <summary>
        /// Reduces a given sequence of points by removing points until the minimum distance between two consecutive points in the sequence reached.
        /// This method is used to reduce the number of edges which need to be processed for a given transformation operation to avoid numerical instabilities in areas of high edge accumulations.
        /// </summary>
        /// <param name="points">Points which should be prefiltered. <c>Must</c> <c>not</c> <c>be</c> <c>null</c>, <c>must</c> <c>not</c> <c>contain</c> <c>null</c> <c>values</c>.</param>
        /// <param name="minimumDistanceBetweenConsecutivePoints">The minimum distance between two point of the sequence.</param>
        /// <exception cref="ArgumentNullException"><c>points</c> is <c>null</c>.</exception>
        /// <returns>A sequence of filtered points where each following point fulfils the minimum distance constraint.</returns>
        public static IEnumerable<IPoint3> SequenceMinimumDistance(IEnumerable<IPoint3> points, double minimumDistanceBetweenConsecutivePoints)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));

            // Squared so that it matches DistanceSquared. For example, a minimum of 0.5 becomes
            // 0.25.
            var minimumDistanceSquared = minimumDistanceBetweenConsecutivePoints * minimumDistanceBetweenConsecutivePoints;

            using (var enumerator = points.GetEnumerator())
            {
                // As in the chord filter, an empty or all-null sequence yields nothing, and the
                // first non-null point is always emitted.
                if (!enumerator.MoveNext())
                    yield break;

                var current = enumerator.Current;

                while (current == null && enumerator.MoveNext())
                {
                    current = enumerator.Current;
                }

                if (current == null)
                    yield break;

                yield return current;

                var lastPoint = current;
                while (enumerator.MoveNext())
                {
                    var point = enumerator.Current;
                    if (point == null)
                        continue;

                    // Each point is compared with the last emitted point, not with its direct
                    // predecessor. A run of closely spaced points is therefore thinned until the
                    // gap reaches the minimum, measured from the kept point. Equality with the
                    // minimum keeps the point, so a minimum of 0 keeps every non-null point.
                    if (DistanceSquared(lastPoint, point) >= minimumDistanceSquared)
                    {
                        current = lastPoint = point;
                        yield return current;
                    }
                }
            }
        }

        /// <summary>
        /// Converts the given point to a vector2 (ignoring the z value) 
        /// by creating one from the x and y values of the specified point.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>The vector.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="point"/> is <c>null</c>.</exception>
        public static Vector2D ToVector2(IPoint3 point)
        {
            if (point == null) throw new ArgumentNullException(nameof(point));

            return new Vector2D(point.GetX(), point.GetY());
        }

        /// <summary>
        /// Converts the given point to a vector2 (ignoring the z value) 
        /// by filling the x and y components of the specified out vector
        /// with the x and y values of the specified point.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="vector">When this method returns, contains the new vector.</param>
        /// <exception cref="ArgumentNullException"><paramref name="point"/> is <c>null</c>.</exception>
        public static void ToVector2(IPoint3 point, out Vector2D vector)
        {
            if (point == null) throw new ArgumentNullException(nameof(point));

            vector.X = point.GetX();
            vector.Y = point.GetY();
        }

        /// <summary>
        /// Converts the given point to a vector3 (using NaN for a no z value) 
        /// by creating one from the x, y and z values of the specified point.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>The vector.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="point"/> is <c>null</c>.</exception>
        public static Vector3D ToVector3(IPoint3 point)
        {
            if (point == null) throw new ArgumentNullException(nameof(point));

            // Z is taken as stored, so an XY point may give NaN or 0 depending on how it was
            // built.
            return new Vector3D(point.GetX(), point.GetY(), point.GetZ());
        }

        /// <summary>
        /// Converts the given point to a vector3 (using NaN for a not z value) 
        /// by filling the x, y and z components of the specified out vector
        /// with the x, y and z values of the specified point.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="vector">When this method returns, contains the new vector.</param>
        /// <exception cref="ArgumentNullException"><paramref name="point"/> is <c>null</c>.</exception>
        public static void ToVector3(IPoint3 point, out Vector3D vector)
        {
            if (point == null) throw new ArgumentNullException(nameof(point));

            vector.X = point.GetX();
            vector.Y = point.GetY();
            vector.Z = point.GetZ();
        }

        /// <summary>
        /// Converts the given point to a vector3 (using 0 for a no z value) 
        /// by creating one from the x, y and 0 values of the specified 2d point.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>The vector.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="point"/> is <c>null</c>.</exception>
        public static Vector3D ToVector3(IPoint2 point)
        {
            if (point == null) throw new ArgumentNullException(nameof(point));

            // Points of type IPoint2 always get Z = 0 here, never NaN.
            return new Vector3D(point.GetX(), point.GetY(), 0);
        }

        /// <summary>
        /// Converts the given point to a vector3 (using 0 for a no z value) 
        /// by filling the x, y and z components of the specified out vector
        /// with the x and y values of the specified point and 0.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="vector">When this method returns, contains the new vector.</param>
        /// <exception cref="ArgumentNullException"><paramref name="point"/> is <c>null</c>.</exception>
        public static void ToVector3(IPoint2 point, out Vector3D vector)
        {
            if (point == null) throw new ArgumentNullException(nameof(point));

            vector.X = point.GetX();
            vector.Y = point.GetY();
            vector.Z = 0;
        }

        /// <summary>
        /// Creates a vector from the difference between two points.
        /// </summary>
        /// <param name="start">The first point.</param>
        /// <param name="end">The second point.</param>
        /// <returns>The resulting vector.</returns>
        /// <exception cref="ArgumentNullException"><c>start</c> or <c>end</c> is <c>null</c>.</exception>
        public static Vector3D VectorFromPoints(IPoint3 start, IPoint3 end)
        {
            if (start == null) throw new ArgumentNullException(nameof(start));
            if (end == null) throw new ArgumentNullException(nameof(end));

            // A NaN Z in either point gives a NaN Z component. Callers that want 2D results must
            // clear it themselves.
            return new Vector3D(end.GetX() - start.GetX(), end.GetY() - start.GetY(), end.GetZ() - start.GetZ());
        }
        /// <summary>
        /// Creates a vector from the difference between two points by writing into a vector given upon method call as out parameter.
        /// </summary>
        /// <param name="start">The first point.</param>
        /// <param name="end">The second point.</param>
        /// <param name="v">The resulting vector.</param>
        /// <exception cref="ArgumentNullException"><c>start</c> or <c>end</c> is <c>null</c>.</exception>
        public static void VectorFromPoints(IPoint3 start, IPoint3 end, out Vector3D v)
        {
            if (start == null) throw new ArgumentNullException(nameof(start));
            if (end == null) throw new ArgumentNullException(nameof(end));

            v.X = end.GetX() - start.GetX();
            v.Y = end.GetY() - start.GetY();
            v.Z = end.GetZ() - start.GetZ();
        }

        /// <summary>
        /// Creates a vector from the difference between two points by using as first point the value type vector.
        /// </summary>
        /// <param name="start">The first point.</param>
        /// <param name="end">The second point.</param>
        /// <returns>The resulting vector.</returns>
        /// <exception cref="ArgumentNullException"><c>end</c> is <c>null</c>.</exception>
        public static Vector3D VectorFromPoints(ref Vector3D start, IPoint3 end)
        {
            if (end == null) throw new ArgumentNullException(nameof(end));

            return new Vector3D(end.GetX() - start.X, end.GetY() - start.Y, end.GetZ() - start.Z);
        }
        /// <summary>
        /// Creates a vector from the difference between two points by using as first point the value type vector.
        /// The resulting vector is written into a vector given upon method call as out parameter.
        /// </summary>
        /// <param name="start">The first point.</param>
        /// <param name="end">The second point.</param>
        /// <param name="v">The resulting vector.</param>
        /// <exception cref="ArgumentNullException"><c>end</c> is <c>null</c>.</exception>
        public static void VectorFromPoints(ref Vector3D start, IPoint3 end, out Vector3D v)
        {
            if (end == null) throw new ArgumentNullException(nameof(end));

            v.X = end.GetX() - start.X;
            v.Y = end.GetY() - start.Y;
            v.Z = end.GetZ() - start.Z;
        }

        /// <summary>
        /// Creates a vector from the difference between two points by using as second point the value type vector.
        /// </summary>
        /// <param name="start">The first point.</param>
        /// <param name="end">The second point.</param>
        /// <returns>The resulting vector.</returns>
        /// <exception cref="ArgumentNullException"><c>start</c> is <c>null</c>.</exception>
        public static Vector3D VectorFromPoints(IPoint3 start, ref Vector3D end)
        {
            if (start == null) throw new ArgumentNullException(nameof(start));
            
            return new Vector3D(end.X - start.GetX(), end.Y - start.GetY(), end.Z - start.GetZ());
        }
        /// <summary>
        /// Creates a vector from the difference between two points by using as second point the value type vector.
        /// The resulting vector is written into a vector given upon method call as out parameter.
        /// </summary>
        /// <param name="start">The first point.</param>
        /// <param name="end">The second point.</param>
        /// <param name="v">The resulting vector.</param>
        /// <exception cref="ArgumentNullException"><c>start</c> is <c>null</c>.</exception>
        public static void VectorFromPoints(IPoint3 start, ref Vector3D end, out Vector3D v)
        {
            if (start == null) throw new ArgumentNullException(nameof(start));

            v.X = end.X - start.GetX();
            v.Y = end.Y - start.GetY();
            v.Z = end.Z - start.GetZ();
        }
        #endregion

        /// <summary>
        /// Returns a value indicating wether the specified object is equal to this point.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns><c>True</c> in case the specified object is an instance of <see cref="IPoint3"/> and 
        /// almost equals this instance (using <see cref="AlmostEqual(IPoint3, IPoint3, double)"/>; <c>false</c> otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Any object that is not an IPoint3 becomes null and compares as unequal, including
            // IPoint2 instances that are not IPoint3.
            return Equals(obj as IPoint3);
        }

        /// <summary>
        /// Returns a value indicating wether the specified <see cref="IPoint2"/> is equal to this instance considering the XY plane only.
        /// </summary>
        /// <param name="other">The other point to compare to.</param>
        /// <returns><c>True</c> in case the specified <paramref name="other"/> is <c>not</c> <c>null</c> and almost equals this instance (using <see cref="Point2.AlmostEqual(IPoint2, IPoint2, double)"/>; <c>false</c> otherwise.</returns>
        public bool Equals(IPoint2 other)
        {
            if (other == null)
                return false;

            // Only X and Y are compared, so a 3D point equals a 2D point regardless of its Z.
            return Point2.AlmostEqual(this, other, 1e-12);
        }

        /// <summary>
        /// Returns a value indicating wether the specified <see cref="IPoint3"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The other point to compare to.</param>
        /// <returns><c>True</c> in case the specified <paramref name="other" /> is <c>not</c> <c>null</c> and almost equals this instance (using <see cref="AlmostEqual(IPoint3, IPoint3, double)"/>; <c>false</c> otherwise.</returns>
        public bool Equals(IPoint3 other)
        {
            if (other == null)
                return false;

            // Equality is tolerance based with a fixed 1e-12 per coordinate. It therefore need not
            // be transitive, and NaN handling follows AlmostEqualNaNAware.
            return AlmostEqual(this, other, 1e-12);
        }

        /// <summary>
        /// Extends the <paramref name="existingBoundingBox" /> of this instance by merging the bounding box with
        /// its own bounding box.
        /// </summary>
        /// <param name="existingBoundingBox">The existing bounding box to extend.</param>
        public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
        {
            existingBoundingBox.Merge(this);
        }

        /// <summary>
        /// Gets all construction vertices.
        /// <para>A primitive shape instance can be constructed by using different approaches (e.g. InnerBorder, OuterBorder etc.)
        /// this particular method retrieves the vertices that were used to create all different outer borders (but not additional
        /// constructions such as markers for the end point of an arrow). Therefore it works for the widest set of application scenarios.</para>
        /// <seealso cref="Feature.GetConstructionVertices"/>
        /// <seealso cref="Profile.GetConstructionVertices"/>
        /// <seealso cref="Polyline.GetConstructionVertices"/>
        /// <seealso cref="SegmentedPolygon.GetConstructionVertices"/>
        /// <seealso cref="Cuboid.GetConstructionVertices"/>
        /// <seealso cref="Cylinder.GetConstructionVertices"/>
        /// <seealso cref="Sphere.GetConstructionVertices"/>
        /// </summary>
        /// <returns>The construction vertices of a this primitive.</returns>
        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            // A point's only construction vertex is itself, as the same instance, not a copy.
            yield return this;
        }

        /// <summary>
        /// Returns the hash code of this instance.
        /// <para>This method combines the hash codes of the X, Y and Z coordinates (rounded to
        /// <see cref="GeometryPrecision.HashCodeDecimalPlaces" /> decimal places),
        /// each weighted with a prime number.</para>
        /// </summary>
        /// <returns>The calculated hash code.</returns>
        public override int GetHashCode()
        {
            const int PrimeBaseX = 17;
            const int PrimeBaseY = 23;

            // The coordinates are rounded to HashCodeDecimalPlaces before hashing, so points that
            // differ only past that precision share a hash code. The Dimension is not included,
            // matching Equals.
            return 
                     MathPrecision.GetHashCodeInDecimalPlaces(X, GeometryPrecision.HashCodeDecimalPlaces) ^ 
                PrimeBaseX * MathPrecision.GetHashCodeInDecimalPlaces(Y, GeometryPrecision.HashCodeDecimalPlaces) ^
                PrimeBaseY * MathPrecision.GetHashCodeInDecimalPlaces(Z, GeometryPrecision.HashCodeDecimalPlaces);
        }

        /// <summary>
        /// Gets the x-component of the point.
        /// </summary>
        /// <returns>The x-component of the point.</returns>
        public double GetX()
        {
            return X;
        }

        /// <summary>
        /// Gets the y-component of the point.
        /// </summary>
        /// <returns>The y-component of the point.</returns>
        public double GetY()
        {
            return Y;
        }

        /// <summary>
        /// Gets the z-component of the point. If the value is not specified as NaN.
        /// </summary>
        /// <returns>The z-component of the point.</returns>
        public double GetZ()
        {
            return Z;
        }

        /// <summary>
        /// Determines whether a <paramref name="ray"/> intersects this instance using the specified <paramref name="tolerance"/>.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="tolerance">The tolerance.</param>
        /// <param name="distanceToRay">The distance to the ray.</param>
        /// <returns>The distance on the ray, if the ray intersects this instance; <c>null</c> otherwise.</returns>
        public double? Intersects(ref Ray3 ray, double tolerance, out double distanceToRay)
        {
            double distOnRay;
            // Intersection needs the point within tolerance of the ray and not behind its origin.
            // A negative distance along the ray rejects the hit.
            distanceToRay = ray.Distance(this, tolerance, out distOnRay);

            if (distanceToRay <= tolerance && distOnRay >= 0)
                return distOnRay;

            return null;
        }

        /// <summary>
        /// Determines ther removal of the specified point, a line segment or a polygon from this point
        /// and returns the resulting union of points, polylines or polygons.
        /// </summary>
        /// <param name="point">The start point of the feature to remove.</param>
        /// <param name="equalityComparer">The equality comparer.</param>
        /// <returns>The union of shapes which remains after removing the point, polyline or polygon from this 
        /// shape.</returns>
        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            // A null point removes nothing and returns this instance. A match returns null, which
            // means nothing of this shape remains.
            if (point == null)
                return this;

            if (equalityComparer == null)
                throw new ArgumentNullException("equalityComparer");

            // Removal is decided only by the supplied comparer, so the tolerance depends on the
            // caller.
            if (equalityComparer.Equals(point, this))
                return null;

            return this;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            // Formatting follows the current culture, so the decimal separator varies, and the
            // output is not for round-tripping data.
            CultureInfo culture = CultureInfo.CurrentCulture;
            return string.Format(culture, Resources.Text.Point3ToStringFormat, X.ToString(culture), Y.ToString(culture), Z.ToString(culture));
        }

        /// <summary>
        /// Transforms this instance using the specified <paramref name="transform"/>.
        /// <para>As transformation this method applies the transform to the point as if it was used
        /// as vector in the following mannter:
        /// <code> Point3 p(x, y, z) ... applying matrix transform M([4, 4])
        /// xt = x*M[0, 0] + y*M[1, 0] + z*M[2, 0] + M[3, 0]
        /// yt = x*M[0, 1] + y*M[1, 1] + z*M[2, 1] + M[3, 1] 
        /// zt = x*M[0, 2] + y*M[1, 2] + z*M[2, 2] + M[3, 2]</code></para>
        /// </summary>
        /// <param name="transform">The transform to apply.</param>
        public override void Transform(ref Matrix4D transform)
        {
            // Each coordinate is used raw in its own output axis but NaN-aware in the others. A
            // NaN Z therefore stays NaN in zt without spoiling xt and yt, which keeps XY points
            // two-dimensional after the transform.
            var xt = X * transform.M11 + MathUtil.ValueNaNAware(Y, 0d) * transform.M21 + MathUtil.ValueNaNAware(Z, 0d) * transform.M31 + transform.M41;
            var yt = MathUtil.ValueNaNAware(X, 0d) * transform.M12 + Y * transform.M22 + MathUtil.ValueNaNAware(Z, 0d) * transform.M32 + transform.M42;
            var zt = MathUtil.ValueNaNAware(X, 0d) * transform.M13 + MathUtil.ValueNaNAware(Y, 0d) * transform.M23 + Z * transform.M33 + transform.M43;

            // All three results are computed from the old coordinates before any field is
            // assigned. Assigning X first would feed the new X into yt and zt.
            X = xt;
            Y = yt;
            Z = zt;
        }

        /// <summary>
        /// Transforms the shape by applying the transform to all relevant sub shapes i.e. points, polylines, polygons,
        /// profiles etc. using the <paramref name="context"/> information to identify duplicate references and
        /// apply the transform only once so that transforming the shape does not alter the internal structure of the
        /// type of shape.
        /// </summary>
        /// <param name="transform">The transform to apply.</param>
        /// <param name="context">The context of the transformation.</param>
        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            // With a context, a point shared by several shapes is transformed only once.
            // Context.Add returning false marks an already transformed instance. Without a
            // context, the transform is always applied.
            if (context == null || context.Add(this))
            {
                Transform(ref transform);
            }
        }

        /// <summary>
        /// Transforms this instance using the specified <paramref name="shapeTransform"/>.
        /// </summary>
        /// <param name="shapeTransform">The shape transform to apply.</param>
        /// <returns>The result of the transformation.</returns>
        public override bool Transform(IShapeTransform shapeTransform)
        {
            return shapeTransform.Transform(this, this);
        }

        /// <inheritdoc />
        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            // Returns true without transforming when the context has already seen this instance.
            // Otherwise it applies the shape transform.
            return context != null && !context.Add(this) || Transform(shapeTransform);
        }

        /// <summary>
        /// Clones a point using the specified new component values.
        /// </summary>
        /// <param name="x">The x-component.</param>
        /// <param name="y">The y-component.</param>
        /// <param name="z">The z-component.</param>
        /// <param name="dimension">The dimension.</param>
        /// <returns>The cloned point.</returns>
        IPoint3 IPoint3.Clone(double x, double y, double z, DimensionKind dimension)
        {
            return new Point3(x, y, z, dimension);
        }
        #region feature visitor pattern

        protected internal override Shape Accept(ShapeVisitor visitor)
        {
            return visitor.VisitPoint(this);
        }
        #endregion

        #region construction
        /// <summary>
        /// Initializes the <see cref="Point3"/> class.
        /// </summary>
        static Point3()
        {
            // These shared instances are mutable Point3 objects, exposed as IPoint3. Changing them
            // through a cast affects every user.
            OneField = new Point3(1, 1, 1);
            UnitXField = new Point3(1,0,0);
            UnitYField = new Point3(0, 1, 0);
            UnitZField = new Point3(0, 0, 1);
            // The default constructor leaves all coordinates at 0 with dimension XYZ.
            ZeroField = new Point3();
            // All components are NaN, with the default XYZ dimension.
            NaNField = new Point3(double.NaN, double.NaN, double.NaN);
        }
        #endregion
    }
}
