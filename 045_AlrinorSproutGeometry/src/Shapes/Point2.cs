using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Geometry.Shapes
{
    /// <summary>
    /// Represents a 2-dimensional point shape with coordinates of X and Y.
    /// </summary>
    [Serializable]
    public class Point2 : Shape, IPoint2, IEquatable<IPoint2>, IIntersectable
    {
        private static readonly Point2 OneField;

        private static readonly Point2 UnitXField;

        private static readonly Point2 UnitYField;

        private static readonly Point2 ZeroField;

        private static readonly Point2 NaNField;

        private double xField;

        private double yField;

        /// <summary>
        /// The shared constants are created once. Each property returns the same instance on every
        /// call.
        /// </summary>
        static Point2()
        {
            OneField = new Point2(1.0, 1.0);
            UnitXField = new Point2(1.0, 0.0);
            UnitYField = new Point2(0.0, 1.0);
            ZeroField = new Point2();
            NaNField = new Point2(double.NaN, double.NaN);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Point2" /> class.
        /// </summary>
        public Point2()
            : base(DimensionKind.XY)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Point2" /> class.
        /// </summary>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        public Point2(double x, double y)
            : base(DimensionKind.XY)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Point2" /> class.
        /// </summary>
        public Point2(Vector2D p)
            : base(DimensionKind.XY)
        {
            X = p.X;
            Y = p.Y;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Point2" /> class.
        /// </summary>
        /// <param name="point">The point.</param>
        public Point2(IPoint2 point)
            : base(DimensionKind.XY)
        {
            if (point == null)
            {
                throw new ArgumentNullException(nameof(point));
            }

            X = point.GetX();
            Y = point.GetY();
        }

        /// <summary>
        /// Gets one.
        /// </summary>
        /// <value>
        /// The one.
        /// </value>
        public static IPoint2 One
        {
            get { return OneField; }
        }

        /// <summary>
        /// Gets the unit X.
        /// </summary>
        /// <value>
        /// The unit X.
        /// </value>
        public static IPoint2 UnitX
        {
            get { return UnitXField; }
        }

        /// <summary>
        /// Gets the unit Y.
        /// </summary>
        /// <value>
        /// The unit Y.
        /// </value>
        public static IPoint2 UnitY
        {
            get { return UnitYField; }
        }

        /// <summary>
        /// Gets zero.
        /// </summary>
        /// <value>
        /// The zero.
        /// </value>
        public static IPoint2 Zero
        {
            get { return ZeroField; }
        }

        /// <summary>
        /// Gets NaN.
        /// </summary>
        /// <value>
        /// The NaN.
        /// </value>
        public static IPoint2 NaN
        {
            get { return NaNField; }
        }

        /// <summary>
        /// Gets or sets the x coordinate.
        /// </summary>
        /// <value>The x coordinate.</value>
        public double X
        {
            get { return this.xField; }

            set { this.xField = value; }
        }

        /// <summary>
        /// Gets or sets the y coordinate.
        /// </summary>
        /// <value>The y coordinate.</value>
        public double Y
        {
            get { return this.yField; }

            set { this.yField = value; }
        }

        /// <summary>
        /// Gets or sets the element at the given index.
        /// </summary>
        /// <param name="index">The zero-based index of the coordinate.</param>
        /// <value>The coordinate value at the given index.</value>
        /// <exception cref="System.IndexOutOfRangeException"></exception>
        public double this[int index]
        {
            get
            {
                // Index 0 is X and index 1 is Y. Any other index throws.
                switch (index)
                {
                    case 0:
                        return X;
                    case 1:
                        return Y;
                    default:
                        throw new IndexOutOfRangeException();
                }
            }

            set
            {
                switch (index)
                {
                    case 0:
                        X = value;
                        return;
                    case 1:
                        Y = value;
                        return;
                    default:
                        throw new IndexOutOfRangeException();
                }
            }
        }
        
        /// <summary>
        /// Returns a value indicating whether the specified numbers are approximately equal.
        /// </summary>
        /// <param name="a">The first sequence to compare.</param>
        /// <param name="b">The second sequence to compare.</param>
        /// <param name="maximumError">The maximum allowed difference between two values before they are considered inequal (usually a very small number like 0.00001).</param>
        /// <returns>
        /// <c>true</c> if the specified values are considered equal; otherwise <c>false</c>.
        /// </returns>
        public static bool AlmostEqual(IPoint2 a, IPoint2 b, double maximumError)
        {
            // Reference equality also covers the case where both arguments are null, which counts
            // as equal. Only one null argument gives false.
            if (a == b)
            {
                return true;
            }

            if (a == null || b == null)
            {
                return false;
            }

            return MathPrecision.AlmostEqualNaNAware(a.GetX(), b.GetX(), maximumError) &&
                   MathPrecision.AlmostEqualNaNAware(a.GetY(), b.GetY(), maximumError);
        }

        /// <summary>
        /// Returns a value indicating whether the specified numbers are approximately equal.
        /// </summary>
        /// <param name="a">This point sequence to compare.</param>
        /// <param name="b">This vector field to compare.</param>
        /// <param name="maximumError">The maximum allowed difference between two values before they are considered inequal (usually a very small number like 0.00001).</param>
        /// <returns>
        /// <c>true</c> if the specified values are considered equal; otherwise <c>false</c>.
        /// </returns>
        public static bool AlmostEqual(IPoint2 a, ref Vector2D b, double maximumError)
        {
            if (a == null)
            {
                return false;
            }

            return MathPrecision.AlmostEqualNaNAware(a.GetX(), b.X, maximumError) &&
                   MathPrecision.AlmostEqualNaNAware(a.GetY(), b.Y, maximumError);
        }

        /// <summary>
        /// Returns a value indicating whether three points are on one line (are collinear) in 2D space.
        /// </summary>
        /// <param name="a">This value parameter.</param>
        /// <param name="b">This value parameter.</param>
        /// <param name="c">This value parameter.</param>
        /// <param name="maximumError">This value is the scale-dependent error range, multiplied by the square of
        /// the maximum scale appearing in the mathematical operation.</param>
        ///
        /// <returns><c>true</c> if the specified points are collinear; otherwise, <c>false</c>.</returns>
        public static bool AreCollinear(IPoint2 a, IPoint2 b, IPoint2 c, double maximumError = 0.000000000001)
        {
            Vector2D aAsVector2;
            ToVector2(a, out aAsVector2);

            Vector2D bAsVector2;
            ToVector2(b, out bAsVector2);

            Vector2D cAsVector2;
            ToVector2(c, out cAsVector2);

            return AreCollinear(ref aAsVector2, ref bAsVector2, ref cAsVector2, maximumError);
        }

        /// <summary>
        /// Returns a value indicating whether three points are on one line (are collinear) in 2D space.
        /// </summary>
        /// <param name="a">This value parameter.</param>
        /// <param name="b">This value parameter.</param>
        /// <param name="c">This value parameter.</param>
        /// <param name="maximumError">This value is the scale-dependent error range, multiplied by the square of
        /// the maximum scale appearing in the mathematical operation.</param>
        ///
        /// <returns><c>true</c> if the specified points are collinear; otherwise, <c>false</c>.</returns>
        public static bool AreCollinear(ref Vector2D a, ref Vector2D b, ref Vector2D c, double maximumError = 0.000000000001)
        {
            // The error range must be positive. Zero or a negative value is rejected before any
            // comparison is made.
            if (maximumError < double.Epsilon)
            {
                throw new ArgumentException(Resources.MaximumErrorMustBeGreaterZero, nameof(maximumError));
            }

            // The NaN-aware comparison is only used when all three points have a NaN component.
            // Otherwise any NaN that reaches either difference vector makes the answer false.
            if (a.IsPartialNaN && b.IsPartialNaN && c.IsPartialNaN)
            {
                return AreCollinearNaNAware(ref a, ref b, ref c, maximumError);
            }

            var vectorAB = b - a;
            var vectorBC = c - b;
            if (vectorAB.IsPartialNaN || vectorBC.IsPartialNaN)
            {
                return false;
            }

            // The three points are collinear exactly when the consecutive segments a→b and b→c are
            // parallel within the error range.
            return Vector2D.AreParallel(ref vectorAB, ref vectorBC, maximumError);
        }

        /// <summary>
        /// Returns a value indicating whether three points are on one line (are collinear) in 2D space.
        /// </summary>
        /// <param name="a">This value parameter.</param>
        /// <param name="b">This value parameter.</param>
        /// <param name="c">This value parameter.</param>
        /// <param name="maximumError">This value is the scale-dependent error range, multiplied by the square of
        /// the maximum scale appearing in the mathematical operation.</param>
        ///
        /// <returns><c>true</c> if the specified points are collinear; otherwise, <c>false</c>.</returns>
        public static bool AreCollinearNaNAware(IPoint2 a, IPoint2 b, IPoint2 c, double maximumError = 0.000000000001)
        {
            Vector2D aAsVector2;
            ToVector2(a, out aAsVector2);

            Vector2D bAsVector2;
            ToVector2(b, out bAsVector2);

            Vector2D cAsVector2;
            ToVector2(c, out cAsVector2);

            return AreCollinearNaNAware(ref aAsVector2, ref bAsVector2, ref cAsVector2, maximumError);
        }

        /// <summary>
        /// Returns a value indicating whether three points are on one line (are collinear) in 2D space.
        /// </summary>
        /// <param name="a">This value parameter.</param>
        /// <param name="b">This value parameter.</param>
        /// <param name="c">This value parameter.</param>
        /// <param name="maximumError">This value is the scale-dependent error range, multiplied by the square of
        /// the maximum scale appearing in the mathematical operation.</param>
        ///
        /// <returns><c>true</c> if the specified points are collinear; otherwise, <c>false</c>.</returns>
        public static bool AreCollinearNaNAware(ref Vector2D a, ref Vector2D b, ref Vector2D c, double maximumError = 0.000000000001)
        {
            if (maximumError < double.Epsilon)
            {
                throw new ArgumentException(Resources.MaximumErrorMustBeGreaterZero, nameof(maximumError));
            }

            // The vectors are passed by ref, so the caller's own a, b and c are overwritten with
            // the substituted values. The IPoint2 overload only passes locals, so its arguments
            // are unaffected.
            a = MathUtil.ValueNaNAware(a, 0.0);
            b = MathUtil.ValueNaNAware(b, 0.0);
            c = MathUtil.ValueNaNAware(c, 0.0);

            var vectorAB = b - a;
            var vectorBC = c - b;
            return Vector2D.AreParallel(ref vectorAB, ref vectorBC, maximumError);
        }
        
        /// <summary>
        /// Determines whether the specified points are equal.
        /// </summary>
        /// <param name="a">A.</param>
        /// <param name="b">The b.</param>
        /// <returns>A value indicating whether the specified points are equal.</returns>
        public static bool AreEqual(IPoint2 a, IPoint2 b)
        {
            // Both null, or the same instance, counts as equal. After that a null a gives false,
            // and otherwise the tolerant Equals of a decides.
            if (a == b)
            {
                return true;
            }

            if (a == null)
            {
                return false;
            }

            return a.Equals(b);
        }
        
        /// <summary>
        /// Returns the distance between two points squared.
        /// </summary>
        /// <param name="point1">This value parameter.</param>
        /// <param name="point2">This value parameter.</param>
        ///
        /// <returns>The distance between the two specified points squared.</returns>
        public static double DistanceSquared(IPoint2 point1, IPoint2 point2)
        {
            if (point1 == null)
            {
                throw new ArgumentNullException(nameof(point1));
            }

            if (point2 == null)
            {
                throw new ArgumentNullException(nameof(point2));
            }

            var dx = point2.GetX() - point1.GetX();
            var dy = point2.GetY() - point1.GetY();

            // The square root is left to the caller. For example, (0,0) and (3,4) give 25.
            return dx * dx + dy * dy;
        }

        /// <summary>
        /// Returns the distance between two points squared.
        /// </summary>
        /// <param name="point1">This value parameter.</param>
        /// <param name="point2">This value parameter.</param>
        ///
        /// <returns>The distance between the two specified points squared.</returns>
        public static double DistanceSquared(ref Vector2D point1, IPoint2 point2)
        {
            if (point2 == null)
            {
                throw new ArgumentNullException(nameof(point2));
            }

            var dx = point2.GetX() - point1.X;
            var dy = point2.GetY() - point1.Y;

            return dx * dx + dy * dy;
        }

        /// <summary>
        /// Returns a vector that contains the maximum-valued components for each dimension of the specified points.
        /// </summary>
        /// <param name="value">A value which is compared to a point.</param>
        /// <param name="point">This value parameter.</param>
        /// <param name="result">A vector that receives the maximum value of each dimension.</param>
        ///
        public static void Max(ref Vector2D value, IPoint2 point, out Vector2D result)
        {
            if (point == null)
            {
                throw new ArgumentNullException(nameof(point));
            }

            var py = point.GetX();
            var pz = point.GetY();

            result.X = (value.X > py) ? value.X : py;
            result.Y = (value.Y > pz) ? value.Y : pz;
        }

        /// <summary>
        /// Returns the point between the specified positions.
        /// </summary>
        /// <param name="start">The starting point.</param>
        /// <param name="end">The end point.</param>
        ///
        /// <returns>The mid point between the specified positions.</returns>
        public static Point2 MidPoint(IPoint2 start, IPoint2 end)
        {
            if (start == null)
            {
                throw new ArgumentNullException(nameof(start));
            }

            if (end == null)
            {
                throw new ArgumentNullException(nameof(end));
            }

            // Each coordinate is the plain average of the two. For example, (0, 2) and (4, 6) give
            // (2, 4).
            return new Point2((start.GetX() + end.GetX()) / 2, (start.GetY() + end.GetY()) / 2);
        }

        /// <summary>
        /// Returns a vector that contains the minimum-valued components for each dimension of the specified points.
        /// </summary>
        /// <param name="value">A value which is compared to a point.</param>
        /// <param name="point">This value parameter.</param>
        /// <param name="result">A vector that receives the minimum value of each dimension.</param>
        ///
        public static void Min(ref Vector2D value, IPoint2 point, out Vector2D result)
        {
            if (point == null)
            {
                throw new ArgumentNullException(nameof(point));
            }

            var py = point.GetX();
            var pz = point.GetY();

            result.X = (value.X < py) ? value.X : py;
            result.Y = (value.Y < pz) ? value.Y : pz;
        }

        /// <summary>
        /// Reduces the specified points.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <param name="maximalTolerance">The max tolerance.</param>
        /// <returns>The reduced vectors</returns>
        public static IEnumerable<IPoint2> SequenceDouglasPeuckerReduction2D(IReadOnlyList<IPoint2> points, double maximalTolerance)
        {
            if (points == null)
            {
                throw new ArgumentNullException(nameof(points));
            }

            // With fewer than three points there is nothing between the ends, so the input list
            // itself is returned.
            if (points.Count < 3)
            {
                return points;
            }

            var length = points.Count - 1;
            // If the first and last points are equal, the sequence is treated as a closed ring.
            // The duplicate closing point is left out of the search by shortening the range.
            if (Point2Comparer.Default.Equals(points[0], points[length]))
            {
                --length;

                // Find the most distance point pair. This pair p1-p2 will certainly end in the result.
                // The subsequence between p1 and p2 in the 2D point sequence is also a subsequence of this.
                // The other subsequence, derived from p2 and p1, will be subsequence of this as well. 
                var p1 = 0;
                var p2 = length;
                var lineLength = 0.0;

                // Every pair is compared, so this search is quadratic in the point count. The pair
                // found first wins a tie.
                for (var index = 0; index <= length; index++)
                {
                    var i = points[index];
                    for (var nextIndex = index + 1; nextIndex <= length; nextIndex++)
                    {
                        var currentLength = System.Math.Sqrt(DistanceSquared(i, points[nextIndex]));
                        if (currentLength > lineLength)
                        {
                            p1 = index;
                            p2 = nextIndex;
                            lineLength = currentLength;
                        }
                    }
                }

                // If the farthest pair is not already the two ends, the ring is cut at p1 and p2
                // into two open chains, and each chain is reduced with its own ends fixed.
                if (p1 != 0 || p2 != length)
                {
                    var l1 = new List<IPoint2>(p2 - p1 + 1);
                    for (var i = p1; i <= p2; i++)
                    {
                        l1.Add(points[i]);
                    }

                    var l2 = new List<IPoint2>(points.Count - (p2 - p1 + 1) + 1);
                    // The second chain runs from p2 past the end and wraps back to p1. For 5
                    // distinct points (length 4) with p1 = 1 and p2 = 3, the indices 3, 4, 5, 6
                    // map modulo 5 to points 3, 4, 0, 1.
                    for (var index = p2; index <= length + 1 + p1; index++)
                    {
                        l2.Add(points[index % (length + 1)]);
                    }

                    // Reduce each of the two listss of points separately. That is, treat them as
                    // a map which needs to be generalized using this algorithm.
                    var reduced1 = DouglasPeuckerReduction2D(l1, 0, l1.Count - 1, maximalTolerance);
                    var reduced2 = DouglasPeuckerReduction2D(l2, 0, l2.Count - 1, maximalTolerance);

                    // Reassembly the two reduced lists into one result.
                    for (var index = 1; index < reduced2.Count; index++)
                    {
                        reduced1.Add(reduced2[index]);
                    }

                    return reduced1;
                }
            }

            // For an open sequence, or a ring whose farthest pair is already its ends, the whole
            // range is reduced in one pass. In the ring case the closing duplicate point is not
            // part of the output.
            return DouglasPeuckerReduction2D(points, 0, length, maximalTolerance);
        }

        /// <summary>
        /// Converts a point into a vector.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns></returns>
        public static Vector2D ToVector2(IPoint2 point)
        {
            if (point == null)
            {
                throw new ArgumentNullException(nameof(point));
            }

            return new Vector2D(point.GetX(),
                                point.GetY());
        }

        /// <summary>
        /// Converts a point into a vector.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="vector">The resulting vector.</param>
        public static void ToVector2(IPoint2 point, out Vector2D vector)
        {
            if (point == null)
            {
                throw new ArgumentNullException(nameof(point));
            }

            vector.X = point.GetX();
            vector.Y = point.GetY();
        }


        /// <summary>
        /// Returns a vector between the specified positions.
        /// </summary>
        /// <param name="start">The starting point.</param>
        /// <param name="end">The end point.</param>
        ///
        /// <returns>The difference of the 2D positions as vector.</returns>
        public static Vector2D VectorFromPoints(IPoint2 start, IPoint2 end)
        {
            if (start == null)
            {
                throw new ArgumentNullException(nameof(start));
            }

            if (end == null)
            {
                throw new ArgumentNullException(nameof(end));
            }

            return new Vector2D(end.GetX() - start.GetX(), end.GetY() - start.GetY());
        }

        /// <summary>
        /// Returns a vector between the specified positions.
        /// </summary>
        /// <param name="start">The starting point.</param>
        /// <param name="end">The end point.</param>
        ///  <param name="v">Returns the difference of the 2D positions as vector.</param>
        public static void VectorFromPoints(IPoint2 start, IPoint2 end, out Vector2D v)
        {
            if (start == null)
            {
                throw new ArgumentNullException(nameof(start));
            }

            if (end == null)
            {
                throw new ArgumentNullException(nameof(end));
            }
            
            v.X = end.GetX() - start.GetX();
            v.Y = end.GetY() - start.GetY();
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as IPoint2);
        }

        /// <summary>
        /// Determines whether the specified <see cref="IPoint2"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="IPoint2"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="IPoint2"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IPoint2 other)
        {
            // Equality is tolerant: each coordinate may differ by up to 1e-12. Non-IPoint2 objects
            // reach this method as null through the cast in Equals(object) and compare unequal.
            return other != null && AlmostEqual(this, other, 1e-12);
        }

        /// <summary>
        /// Extends an existing bounding box in order to fit a shape.
        /// </summary>
        /// <param name="existingBoundingBox">The bounding box to extend.</param>
        public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
        {
            // A point only extends the box to include its own position.
            existingBoundingBox.Merge(this);
        }

        /// <summary>
        /// Gets the construction vertices of the shape. 
        /// </summary>
        /// <returns>Main construction vertices of the shape.</returns>
        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            // A point reports no construction vertices.
            yield break;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current <see cref="System.Object"/>.</returns>
        public override int GetHashCode()
        {
            // Each coordinate is hashed after rounding to the shared decimal place count. The
            // factor 17 keeps swapped coordinates, such as (1,2) and (2,1), from simply cancelling
            // to the same XOR.
            return (MathPrecision.GetHashCodeInDecimalPlaces(X, GeometryPrecision.HashCodeDecimalPlaces) ^
                   17 * MathPrecision.GetHashCodeInDecimalPlaces(Y, GeometryPrecision.HashCodeDecimalPlaces));
        }
        
        /// <summary>
        /// Returns the X ordinate of this IPoint.
        /// </summary>
        /// <returns>The X ordinate of this IPoint</returns>
        public double GetX()
        {
            return X;
        }

        /// <summary>
        /// Returns the Y ordinate of this IPoint.
        /// </summary>
        /// <returns>The Y ordinate of this IPoint</returns>
        public double GetY()
        {
            return Y;
        }

        /// <summary>
        /// Finds the intersection between a shape and a ray.
        /// </summary>
        /// <param name="ray">The input ray.</param>
        /// <param name="tolerance">The tolerance or error of position of the ray computed by the try operation.</param>
        /// <param name="distanceToRay">When this method returns, contains the distance between the shape and the ray.</param>
        /// <returns>The hit parameter of the intersection point or null if there's no intersection.</returns>
        public double? Intersects(ref Ray3 ray, double tolerance, out double distanceToRay)
        {
            // The point is lifted into 3D at Z = 0 so the 3D ray distance can be used.
            var asPoint = new Point3(this, 0.0, DimensionKind.XYZ);
            double t;
            distanceToRay = ray.Distance(asPoint, tolerance, out t);

            // A hit needs the point to lie within the tolerance of the ray and at or beyond the
            // ray origin. Points behind the origin (t < 0) never count.
            if (distanceToRay <= tolerance && t >= 0)
            {
                return t;
            }

            return null;
        }

        /// <summary>
        /// Removes the specified vertex from the shape construction vertices.
        /// Sometimes, this will removes the shape itself, if the inner vertices are not enough. (E.g. Line3)
        /// </summary>
        /// <param name="point">The vertex to be removed from construction vertices.</param>
        /// <param name="equalityComparer">The equality comparer to check which vertices are equal for removal.</param>
        /// <returns>
        /// If the specified vertex was found and removed, a Shape with the reduced construction vertices.
        /// Otherwise the shape itself.
        /// </returns>
        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            var ci = System.Globalization.CultureInfo.CurrentCulture;
            // The output follows the current culture, so the decimal separator can differ between
            // machines.
            return string.Format(ci, @"{0}:{1}",
                                 X.ToString(ci),
                                 Y.ToString(ci));
        }

        /// <summary>
        /// Transform the shape with the given transformation.
        /// </summary>
        /// <param name="transform">The transformation.</param>
        public override void Transform(ref Matrix4D transform)
        {
            // Both results are computed before either coordinate is assigned, so y1 still uses the
            // original X. The matrix is applied in row-vector form, with M41 and M42 as the
            // translation. A NaN in one coordinate is replaced by 0.0 only where it would feed
            // into the other coordinate's result, so it does not spread to that coordinate.
            var x1 = X * transform.M11 + MathUtil.ValueNaNAware(Y, 0.0) * transform.M21 + transform.M41;
            var y1 = MathUtil.ValueNaNAware(X, 0.0) * transform.M12 + Y * transform.M22 + transform.M42;

            X = x1;
            Y = y1;
        }

        /// <summary>
        /// Transforms the shape with the given transformation together with a <see cref="TransformationContext" /> instance.
        /// </summary>
        /// <param name="transform">The transformation.</param>
        /// <param name="context">The <see cref="TransformationContext" /> instance to be used while transformation.</param>
        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            // When the context has already seen this point, it is skipped so a point shared by
            // several shapes is transformed only once.
            if (context != null && !context.Add(this))
            {
                return;
            }

            Transform(ref transform);
        }

        /// <summary>
        /// Transforms the shape with the given shape transformation.
        /// </summary>
        /// <param name="shapeTransform">The transformation.</param>
        /// <returns></returns>
        public override bool Transform(IShapeTransform shapeTransform)
        {
            // The transform writes into a 3D copy. Only X and Y are taken back, and any Z it
            // produces is discarded.
            var point = new Point3(this);
            if (!shapeTransform.Transform(this, point))
            {
                return false;
            }

            X = point.X;
            Y = point.Y;

            return true;
        }

        /// <summary>
        /// Transforms the shape with the given transformation together with a <see cref="TransformationContext" /> instance.
        /// </summary>
        /// <param name="shapeTransform">The transformation.</param>
        /// <param name="context">The <see cref="TransformationContext" /> instance to be used while transformation.</param>
        /// <returns></returns>
        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            // A point the context has already seen counts as handled and reports success without
            // being transformed again.
            if (context != null && !context.Add(this))
            {
                return true;
            }

            return Transform(shapeTransform);
        }

        /// <summary>
        /// Accepts the specified shape visitor for a hierarchy execution this visitor pattern therein.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <returns>A shape object that may have been replaced during the visiting.</returns>
        protected internal override Shape Accept(ShapeVisitor visitor)
        {
            return visitor.VisitPoint(this);
        }
        
        /// <summary>
        /// Tries to reduce a set of points.
        /// </summary>
        /// <param name="points">The input array of points</param>
        /// <param name="firstPoint">The index of the first point</param>
        /// <param name="lastPoint">The index of the the last point</param>
        /// <param name="tolerance">The deviation tolerance</param>
        /// <returns>The reduced set of points</returns>
        private static List<IPoint2> DouglasPeuckerReduction2D(IReadOnlyList<IPoint2> points,
                                                               int firstPoint,
                                                               int lastPoint,
                                                               double tolerance)
        {
            // Seeds the result with index 0 and the last index so both ends always survive. Both
            // callers pass 0 as firstPoint, so index 0 is the first end of the range.
            var indiciesToKeep = new List<int>(points.Count) { 0, lastPoint };

            DouglasPeuckerReduction2D(points, firstPoint, lastPoint, tolerance, ref indiciesToKeep);
            // Indices are added in queue order (outer splits before inner ones), so they must be
            // sorted to rebuild the points in their original sequence.
            indiciesToKeep.Sort();

            var result = new List<IPoint2>(indiciesToKeep.Count);
            foreach (var index in indiciesToKeep)
            {
                result.Add(points[index]);
            }

            return result;
        }

        /// <summary>
        /// Tries to reduce a set of points.
        /// </summary>
        /// <param name="points">The input array of points.</param>
        /// <param name="firstPoint">The index of the first point.</param>
        /// <param name="lastPoint">The index of the the last point.</param>
        /// <param name="tolerance">The deviation tolerance.</param>
        /// <param name="indiciesToKeep">The set of indices which have not to be removed. This set is iteratively extended within this method.</param>
        private static void DouglasPeuckerReduction2D(IReadOnlyList<IPoint2> points,
                                                      int firstPoint,
                                                      int lastPoint,
                                                      double tolerance,
                                                      ref List<int> indiciesToKeep)
        {
            // A range needs at least one interior point for there to be anything to drop. For
            // example (0, 1) has none, while (0, 2) has one.
            if ((lastPoint - firstPoint) < 2)
            {
                return;
            }

            // Subranges are handled through a work queue rather than by recursion, so long
            // sequences cannot overflow the call stack. Each entry is an inclusive (first, last)
            // index pair whose ends are already kept.
            var q = new Queue<Tuple<int, int>>();
            q.Enqueue(new Tuple<int, int>(firstPoint, lastPoint));

            while (q.Count > 0)
            {
                var t = q.Dequeue();
                firstPoint = t.Item1;
                lastPoint = t.Item2;
                // Starting the running maximum at the tolerance means a point is only chosen when
                // it lies strictly farther than the tolerance from the chord.
                var dist = tolerance;
                // Zero stands for "no point found". Any chosen index is an interior index above
                // firstPoint, so it can never be 0.
                int idx = 0;

                var curPoint = points[firstPoint];
                var end = points[lastPoint];
                double abDist = System.Math.Sqrt(DistanceSquared(curPoint, end));
                // The cross product of the chord ends is the same for every interior point, so it
                // is computed once per range and handed to PerpendicularDistance2D.
                double abCross = curPoint.GetX() * end.GetY() - end.GetX() * curPoint.GetY();

                for (int k = firstPoint + 1; k < lastPoint; k++)
                {
                    var currPoint = points[k];
                    var currentDist = PerpendicularDistance2D(curPoint, end, abDist, abCross, currPoint);
                    if (currentDist > dist)
                    {
                        dist = currentDist;
                        idx = k;
                    }
                }

                // When no interior point exceeds the tolerance, every point between the ends is
                // dropped and the range is not split further.
                if (idx != 0)
                {
                    indiciesToKeep.Add(idx);
                    // A side is only queued if it still has an interior point. A gap of 1 means
                    // the two ends are neighbours.
                    if (idx - firstPoint > 1)
                    {
                        q.Enqueue(new Tuple<int, int>(firstPoint, idx));
                    }

                    if (lastPoint - idx > 1)
                    {
                        q.Enqueue(new Tuple<int, int>(idx, lastPoint));
                    }
                }
            }
        }

        /// <summary>
        /// Calculates the perpendicular distance of 3 points (which must be 2dimensional).
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static double PerpendicularDistance2D(IPoint2 a, IPoint2 b, double abDist, double abCross, IPoint2 p)
        {
            // The expression is twice the signed area of triangle a, b, p, and dividing by |ab|
            // gives p's distance from the line through a and b. For example, a(0,0), b(2,0),
            // p(1,3) gives |0 + 6 + 0 - 0 - 0| / 2 = 3.
            var distSquared = System.Math.Abs(abCross + b.GetX() * p.GetY() + p.GetX() * a.GetY() - p.GetX() * b.GetY() - a.GetX() * p.GetY()) / abDist;
            return distSquared;
        }
    }
}
