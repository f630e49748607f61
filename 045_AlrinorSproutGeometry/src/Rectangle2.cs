using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Defines an axis-aligned rectangle in 2-dimensional space.
    /// </summary>
    [Serializable]
    public struct Rectangle2 : IEquatable<Rectangle2>
    {
        #region Private Fields

        /// <summary>
        /// Encapsulates an empty Rectangle2.
        /// </summary>
        private static readonly Rectangle2 EmptyField;

        /// <summary>
        /// The height of the rectangle.
        /// </summary>
        public double Height;

        /// <summary>
        /// The width of the rectangle.
        /// </summary>
        public double Width;

        /// <summary>
        /// The x-coordinate of the upper-left corner of the rectangle.
        /// </summary>
        public double X;

        /// <summary>
        /// The y-coordinate of the upper-left corner of the rectangle.
        /// </summary>
        public double Y;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes an instance of <see cref="Rectangle2"/>.
        /// </summary>
        /// <param name="x">The x-coordinate of the upper-left corner of the rectangle.</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the rectangle.</param>
        /// <param name="width">The width of the rectangle.</param>
        /// <param name="height">The height of the rectangle.</param>
        public Rectangle2(double x, double y, double width, double height)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Initializes an instance of <see cref="Rectangle2"/>.
        /// </summary>
        /// <param name="origin">The x and y coordinate of the upper-left corner of the rectangle.</param>
        /// <param name="width">The width of the rectangle.</param>
        /// <param name="height">The height of the rectangle.</param>
        public Rectangle2(Vector2D origin, double width, double height)
        {
            this.X = origin.X;
            this.Y = origin.Y;
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Initializes an instance of <see cref="Rectangle2"/>.
        /// </summary>
        /// <param name="first">One of the two coorner points of the rectangle.</param>
        /// <param name="second">One of the two coorner points of the rectangle.</param>
        public Rectangle2(Vector2D first, Vector2D second)
        {
            // Width and Height are signed differences, so a second corner left of or above the
            // first gives a negative size; nothing here normalizes it. Example: corners (5, 5) and
            // (2, 9) give X=5, Y=5, Width=-3, Height=4.
            this.X = first.X;
            this.Y = first.Y;
            this.Width = second.X - first.X;
            this.Height = second.Y - first.Y;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Returns a Rectangle2 with X=0, Y=0, Width=0, Height=0.
        /// </summary>
        public static Rectangle2 Empty
        {
            // EmptyField is never assigned, so it keeps the default of all four fields at zero,
            // which is exactly what IsEmpty tests for.
            get { return Rectangle2.EmptyField; }
        }

        /// <summary>
        /// Gets the y-coordinate of the bottom edge of this rectangle.
        /// </summary>
        /// <value>The y-coordinate of the bottom edge of this rectangle.</value>
        public double Bottom
        {
            // Bottom returns Y and Top returns Y + Height, so with a positive Height, Top is the
            // larger y value. This is the reverse of the Intersect local names, where "top" is the
            // smaller Y and "bottom" is Y + Height.
            get { return this.Y; }
        }

        /// <summary>
        /// Gets the coordinates of the center of the rectangle.
        /// </summary>
        /// <value>The <see cref="Point2"/> of the center point of the rectangle.</value>
        public Point2 Center
        {
            get { return new Point2(this.X + (this.Width / 2.0), this.Y + (this.Height / 2.0)); }
        }

        /// <summary>
        /// Gets a value indicating whether or not this Rectangle has a location of (0, 0) and a width and height of 0.
        /// </summary>
        /// <value>True if the rectangle has a location of (0, 0) and a width and height of 0, otherwise false.</value>
        public bool IsEmpty
        {
            // Exact comparison, not the tolerance used by Equals: a rectangle at (1e-15, 0) with
            // zero size is not empty here, even though it compares equal to Empty.
            get { return ((((this.Width == 0.0) && (this.Height == 0.0)) && (this.X == 0.0)) && (this.Y == 0.0)); }
        }

        /// <summary>
        /// Gets the x-coordinate of the left edge of this <see cref="Rectangle2"/>.
        /// </summary>
        /// <value>The x-coordinate of the left edge of this <see cref="Rectangle2"/>.</value>
        public double Left
        {
            get { return this.X; }
        }

        /// <summary>
        /// Gets the coordinates of the upper-left corner of the rectangle.
        /// </summary>
        /// <value>The <see cref="Point2"/> of the upper-left corner of the rectangle.</value>
        public Point2 Location
        {
            get { return new Point2(this.X, this.Y); }

            set
            {
                // Point2 is compared to null, so it is treated as a nullable reference here; a
                // null location throws and leaves X and Y unchanged.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                this.X = value.X;
                this.Y = value.Y;
            }
        }

        /// <summary>
        /// Gets the x-coordinate that is the sum of Width and X.
        /// </summary>
        /// <value>The x-coordinate that is the sum of Width and X.</value>
        public double Right
        {
            get { return this.X + this.Width; }
        }

        /// <summary>
        /// Gets the y-coordinate that is the sum of Height and Y.
        /// </summary>
        /// <value>The y-coordinate that is the sum of Height and Y.</value>
        public double Top
        {
            get { return this.Y + this.Height; }
        }

        #endregion Public Properties

        #region Public Operators

        /// <summary>
        /// Determines whether two specified rectangles are equal.
        /// </summary>
        /// <param name="left">The first rectangle to compare.</param>
        /// <param name="right">The second rectangle to compare.</param>
        /// <returns>True if the rect parameters are equal, otherwise false.</returns>
        public static bool operator ==(Rectangle2 left, Rectangle2 right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether two specified rectangles are not equal.
        /// </summary>
        /// <param name="left">The first rectangle to compare.</param>
        /// <param name="right">The second rectangle to compare.</param>
        /// <returns>True if the rectangle parameters are different, otherwise false.</returns>
        public static bool operator !=(Rectangle2 left, Rectangle2 right)
        {
            return !(left == right);
        }

        #endregion Public Operators

        #region Public Methods

        /// <summary>
        /// Creates a rectangle that represents the overlapping region between two rectangles.
        /// </summary>
        /// <param name="value1">The first rectangle to consider.</param>
        /// <param name="value2">The second rectangle to consider.</param>
        /// <returns>The intersection rectangle if the provided rectangles overlap,
        /// otherwise the <see cref="Rectangle2"/> is <see cref="Rectangle2.Empty"/>.</returns>
        public static Rectangle2 Intersect(Rectangle2 value1, Rectangle2 value2)
        {
            // Edges are taken as X to X + Width and Y to Y + Height, which assumes non-negative
            // sizes; with a negative Width the "right" edge lies left of X and the result is not a
            // true overlap.
            double right1 = value1.X + value1.Width, right2 = value2.X + value2.Width;
            double bottom1 = value1.Y + value1.Height, bottom2 = value2.Y + value2.Height;
            double left = value1.X > value2.X ? value1.X : value2.X;
            double top = value1.Y > value2.Y ? value1.Y : value2.Y;
            double right = right1 < right2 ? right1 : right2;
            double bottom = bottom1 < bottom2 ? bottom1 : bottom2;

            Rectangle2 result;

            // Strict comparison: rectangles that only share an edge or a corner give zero width or
            // height and fall to the empty branch. Example: (0,0,2,2) and (2,0,2,2) give left=2,
            // right=2, so the result is Empty.
            if ((right > left) && (bottom > top))
            {
                // Example: (0,0,4,4) and (2,1,4,4) give left=2, top=1, right=4, bottom=5, so the
                // result is (2,1,2,4).
                result.X = left;
                result.Y = top;
                result.Width = right - left;
                result.Height = bottom - top;
            }
            else
            {
                // Every field is assigned explicitly because result is an uninitialized local
                // struct; the compiler requires all fields set before return.
                result.X = 0.0;
                result.Y = 0.0;
                result.Width = 0.0;
                result.Height = 0.0;
            }

            return result;
        }

        /// <summary>
        /// Creates a rectangle that represents the intersection between two rectangles.
        /// </summary>
        /// <param name="value1">The first rectangle to consider.</param>
        /// <param name="value2">The second rectangle to consider.</param>
        /// <param name="result">When the method completes, contains the intersection of the two rectangles or the <see cref="Rectangle2.Empty"/>.</param>
        public static void Intersect(
            ref Rectangle2 value1,
            ref Rectangle2 value2,
            out Rectangle2 result)
        {
            // Same arithmetic as the value overload; keep the two in step when either changes.
            double right1 = value1.X + value1.Width, right2 = value2.X + value2.Width;
            double bottom1 = value1.Y + value1.Height, bottom2 = value2.Y + value2.Height;
            double left = value1.X > value2.X ? value1.X : value2.X;
            double top = value1.Y > value2.Y ? value1.Y : value2.Y;
            double right = right1 < right2 ? right1 : right2;
            double bottom = bottom1 < bottom2 ? bottom1 : bottom2;
            if ((right > left) && (bottom > top))
            {
                result.X = left;
                result.Y = top;
                result.Width = right - left;
                result.Height = bottom - top;
                return;
            }

            // The out parameter must have all fields assigned on every path, which is why both
            // branches set all four.
            result.X = 0.0;
            result.Y = 0.0;
            result.Width = 0.0;
            result.Height = 0.0;
        }

        /// <summary>
        /// Creates a rectangle that represents the union between two rectangles.
        /// </summary>
        /// <param name="value1">The first rectangle to consider.</param>
        /// <param name="value2">The second rectangle to consider.</param>
        /// <returns>The union rectangle of the two rectangles.</returns>
        public static Rectangle2 Union(Rectangle2 value1, Rectangle2 value2)
        {
            // The union is the bounding box of both rectangles, not their exact union; the area
            // between two disjoint rectangles is included. Example: (0,0,1,1) and (3,3,1,1) give
            // (0,0,4,4).
            double right1 = value1.X + value1.Width, right2 = value2.X + value2.Width;
            double bottom1 = value1.Y + value1.Height, bottom2 = value2.Y + value2.Height;
            // No check for empty inputs: a union with Empty (0,0,0,0) still pulls the box out to
            // the origin.
            double left = value1.X < value2.X ? value1.X : value2.X;
            double top = value1.Y < value2.Y ? value1.Y : value2.Y;
            double right = right1 > right2 ? right1 : right2;
            double bottom = bottom1 > bottom2 ? bottom1 : bottom2;

            Rectangle2 result;
            result.X = left;
            result.Y = top;
            result.Width = right - left;
            result.Height = bottom - top;

            return result;
        }

        /// <summary>
        /// Creates a rectangle that represents the union between two rectangles.
        /// </summary>
        /// <param name="value1">The first rectangle to consider.</param>
        /// <param name="value2">The second rectangle to consider.</param>
        /// <param name="result">When the method completes, contains the union of the two rectangles.</param>
        public static void Union(ref Rectangle2 value1, ref Rectangle2 value2, out Rectangle2 result)
        {
            double right1 = value1.X + value1.Width, right2 = value2.X + value2.Width;
            double bottom1 = value1.Y + value1.Height, bottom2 = value2.Y + value2.Height;
            double left = value1.X < value2.X ? value1.X : value2.X;
            double top = value1.Y < value2.Y ? value1.Y : value2.Y;
            double right = right1 > right2 ? right1 : right2;
            double bottom = bottom1 > bottom2 ? bottom1 : bottom2;
            result.X = left;
            result.Y = top;
            result.Width = right - left;
            result.Height = bottom - top;
        }

        /// <summary>
        /// Determines whether this <see cref="Rectangle2"/> contains a specified x-coordinate and y-coordinate.
        /// </summary>
        /// <param name="x">The x-coodinate to evaluate.</param>
        /// <param name="y">The y-coordinate to evaluate.</param>
        /// <returns>True if x and y are contained within the <see cref="Rectangle2"/>, otherwise false.</returns>
        public bool Contains(double x, double y)
        {
            // Inclusive on all four edges, so points on the border count as contained. This
            // differs from Intersects(Rectangle2), which uses strict comparisons.
            return X <= x && x <= X + Width && Y <= y && y <= Y + Height;
        }

        /// <summary>
        /// Determines whether the <see cref="Rectangle2"/> contains a specified <see cref="Point2"/>.
        /// </summary>
        /// <param name="value">The point in 2D space to check.</param>
        /// <returns>True if value is contained within the <see cref="Rectangle2"/>, otherwise false.</returns>
        public bool Contains(Point2 value)
        {
            // Same null rule as Location: a null point throws instead of returning false.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            return X <= value.X && value.X <= X + Width && Y <= value.Y && value.Y <= Y + Height;
        }

        /// <summary>
        /// Determines whether the <see cref="Rectangle2"/> contains a specified <see cref="Point2"/>.
        /// </summary>
        /// <param name="value">The point in 2D space to check.</param>
        /// <param name="result">When the method completes, contains true if value is contained by the rectangle. False otherwise.</param>
        public void Contains(ref Point2 value, out bool result)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            result = X <= value.X && value.X <= X + Width && Y <= value.Y && value.Y <= Y + Height;
        }

        /// <summary>
        /// Determines whether the rectangle contains a specified rectangle.
        /// </summary>
        /// <param name="value">The rectangle to evaluate.</param>
        /// <returns>True if value is contained within this <see cref="Rectangle2"/>, otherwise false.</returns>
        public bool Contains(Rectangle2 value)
        {
            // Inclusive bounds, so a rectangle always contains itself, and Empty is contained by
            // any rectangle whose bounds include the origin.
            return (X <= value.X) && ((value.X + value.Width) <= (X + Width)) &&
                (Y <= value.Y) && ((value.Y + value.Height) <= (Y + Height));
        }

        /// <summary>
        /// Determines whether the rectangle contains a specified rectangle.
        /// </summary>
        /// <param name="value">The rectangle to evaluate</param>
        /// <param name="result">When the method completes, contains true if value is contained by the rectangle. False otherwise.</param>
        public void Contains(ref Rectangle2 value, out bool result)
        {
            result = (X <= value.X) && ((value.X + value.Width) <= (X + Width)) &&
                   (Y <= value.Y) && ((value.Y + value.Height) <= (Y + Height));
        }

        /// <summary>
        /// Compares whether current instance is equal to specified object.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare.</param>
        /// <returns><see langword="true"/> if the instances are equal; otherwise, <see langword="false"/>.</returns>
        public override bool Equals(object obj)
        {
            bool equals = false;

            // Any object that is not a boxed Rectangle2, including null, gives false.
            if (obj is Rectangle2)
            {
                equals = this.Equals((Rectangle2)obj);
            }

            return equals;
        }

        /// <summary>
        /// Compares whether current instance is equal to specified <see cref="Rectangle2"/>.
        /// </summary>
        /// <param name="other">The <see cref="Rectangle2"/> to compare.</param>
        /// <returns><see langword="true"/> if the instances are equal; otherwise, <see langword="false"/>.</returns>
        public bool Equals(Rectangle2 other)
        {
            // Each component is compared with an absolute tolerance of 1e-12, so equality is not
            // transitive: A may equal B and B equal C while A differs from C.
            return
                MathPrecision.AlmostEqual(this.X, other.X, 1e-12) &&
                MathPrecision.AlmostEqual(this.Y, other.Y, 1e-12) &&
                MathPrecision.AlmostEqual(this.Width, other.Width, 1e-12) &&
                MathPrecision.AlmostEqual(this.Height, other.Height, 1e-12);
        }

        /// <summary>
        /// Gets the hash code for the rectangle.
        /// </summary>
        /// <returns>Hash code for the rectangle.</returns>
        public override int GetHashCode()
        {
            // The hash works on values rounded to a fixed number of decimal places so that nearly
            // equal rectangles usually hash alike. Two rectangles within 1e-12 of each other can
            // still round to different sides of a boundary, so equal values are not promised the
            // same hash.
            return
                MathPrecision.GetHashCodeInDecimalPlaces(this.X, GeometryPrecision.HashCodeDecimalPlaces) ^
                (17 * MathPrecision.GetHashCodeInDecimalPlaces(this.Y, GeometryPrecision.HashCodeDecimalPlaces)) ^
                (23 * MathPrecision.GetHashCodeInDecimalPlaces(this.Width, GeometryPrecision.HashCodeDecimalPlaces)) ^
                (31 * MathPrecision.GetHashCodeInDecimalPlaces(this.Height, GeometryPrecision.HashCodeDecimalPlaces));
        }

        /// <summary>
        /// Enlarges this Rectangle2 by the specified amount in both horizontal and vertical dimensions.
        /// </summary>
        /// <param name="horizontalAmount">The distance to grow in each horizontal direction.</param>
        /// <param name="verticalAmount">The distance to grow in each vertical direction.</param>
        public void Inflate(double horizontalAmount, double verticalAmount)
        {
            // X moves by the full amount and Width grows by twice that amount, so the rectangle
            // grows equally on both sides and the center stays fixed. Example: (0,0,4,2) inflated
            // by (1,1) becomes (-1,-1,6,4). Negative amounts shrink it, and can make the size
            // negative.
            this.X -= horizontalAmount;
            this.Y -= verticalAmount;
            this.Width += horizontalAmount * 2;
            this.Height += verticalAmount * 2;
        }

        /// <summary>
        /// Determines whether a specified <see cref="Rectangle2"/> intersects with this Rectangle2.
        /// </summary>
        /// <param name="value">The rectangle to evaluate.</param>
        /// <returns>True if the specified <see cref="Rectangle2"/> intersects with this one, otherwise false.</returns>
        public bool Intersects(Rectangle2 value)
        {
            // Strict comparisons: rectangles that only touch along an edge do not intersect. A
            // zero-width rectangle intersects only when it lies strictly inside the other's x
            // range.
            return value.X < this.X + this.Width && this.X < value.X + value.Width && value.Y < this.Y + this.Height && this.Y < value.Y + value.Height;
        }

        /// <summary>
        /// Determines whether a specified <see cref="Rectangle2"/> intersects with this Rectangle2.
        /// </summary>
        /// <param name="value">The rectangle to evaluate.</param>
        /// <param name="result">When the method completes, contains true if the specified rectangle intersects with this one,
        /// otherwise false.</param>
        public void Intersects(ref Rectangle2 value, out bool result)
        {
            result = value.X < this.X + this.Width && this.X < value.X + value.Width && value.Y < this.Y + this.Height && this.Y < value.Y + value.Height;
        }
        
        /// <summary>
        /// Determines whether a <see cref="Segment2"/> intersects with or is contained fully within 
        /// this rectangle and return the intersection segment. A return value of false indicates
        /// that no intersection exists.
        /// </summary>
        /// <param name="segment">The segment to evaluate.</param>
        /// <param name="intersection">The segment that represents the intersection between the input segment
        /// and the Rectangle2.</param>
        /// <returns>True if an intersection exists, otherwise false.</returns>
        public bool Intersects(ref Segment2 segment, out Segment2 intersection)
        {
            // intersectionVector holds at most two edge crossings. The out argument is indexed by
            // the current count, so a failed test can overwrite slot numIntersections without
            // advancing it.
            int numIntersections = 0;

            Vector2D[] intersectionVector = new Vector2D[2];

            // Pre calculate common values
            double slope = segment.Slope;
            // Slope and AbsY are read once and passed to all four edge tests so that the same line
            // values are used for each side.
            double yVal = segment.AbsY;

            // Create 4 segments representing the 4 sides of this rectangle.
            Segment2 left = new Segment2(X, Y, X, Y + Height);
            Segment2 top = new Segment2(X, Y, X + Width, Y);
            Segment2 bottom = new Segment2(X, Y + Height, X + Width, Y + Height);
            Segment2 right = new Segment2(X + Width, Y, X + Width, Y + Height);

            if (Segment2.IntersectsSegment(ref left, ref segment.P0, ref segment.P1, slope, yVal, out intersectionVector[numIntersections]))
            {
                numIntersections++;
            }

            if (Segment2.IntersectsSegment(ref top, ref segment.P0, ref segment.P1, slope, yVal, out intersectionVector[numIntersections]))
            {
                // A segment through a corner hits two edges at the same point. The duplicate is
                // compared against slot 0 and is not counted, so the next edge test reuses slot 1.
                if (numIntersections == 0 || intersectionVector[0] != intersectionVector[1])
                {
                    numIntersections++;
                }
            }

            // Once two distinct crossings are found, the remaining edges are skipped; a segment
            // through a convex rectangle crosses its boundary at most twice.
            if (numIntersections < 2)
            {
                if (Segment2.IntersectsSegment(ref right, ref segment.P0, ref segment.P1, slope, yVal, out intersectionVector[numIntersections]))
                {
                    if (numIntersections == 0 || intersectionVector[0] != intersectionVector[1])
                    {
                        numIntersections++;
                    }
                }

                if (numIntersections < 2)
                {
                    if (Segment2.IntersectsSegment(ref bottom, ref segment.P0, ref segment.P1, slope, yVal, out intersectionVector[numIntersections]))
                    {
                        if (numIntersections == 0 || intersectionVector[0] != intersectionVector[1])
                        {
                            numIntersections++;
                        }
                    }
                }

                // Zero crossings is reported as no intersection, which includes a segment lying
                // fully inside without touching any edge.
                if (numIntersections == 0)
                {
                    intersection = default(Segment2);
                    return false;
                }

                // If segment is contained fully within rectangle
                if (numIntersections == 1)
                {
                    // With one crossing, one endpoint must be inside; that endpoint becomes the
                    // second end of the clipped segment. P0 is tried first, so if both endpoints
                    // test inside, P0 is used.
                    if (Contains(segment.P0.X, segment.P0.Y))
                    {
                        intersectionVector[1] = segment.P0;
                    }
                    else if (Contains(segment.P1.X, segment.P1.Y))
                    {
                        intersectionVector[1] = segment.P1;
                    }
                    else
                    {
                        // Shouldn't happen, but in the event of rounding errors not catching that point
                        // is fully contained within the bound.
                        intersection = default(Segment2);
                        return false;
                    }
                }
            }

            // Set the intersection as the segment passed in with the values replaced with intersection points.
            // Reverse the direction of the output segment if it doesn't match with the direction of the input segment.
            intersection.P0 = intersectionVector[0];
            intersection.P1 = intersectionVector[1];

            // The direction test uses DY unless the segment is horizontal within tolerance. For a
            // horizontal segment DY is near zero and its sign is unreliable, so DX is used
            // instead.
            if (!MathPrecision.AlmostEqual(segment.P0.Y, segment.P1.Y))
            {
                // The two points come out in edge order (left, top, right, bottom), not along the
                // input, so they are swapped when the sign of the direction differs from the
                // input's.
                if ((segment.DY >= 0) != (intersection.DY >= 0))
                {
                    intersection.P0 = intersectionVector[1];
                    intersection.P1 = intersectionVector[0];
                }
            }
            else
            {
                if ((segment.DX >= 0) != (intersection.DX >= 0))
                {
                    intersection.P0 = intersectionVector[1];
                    intersection.P1 = intersectionVector[0];
                }
            }

            // Component values are exactly 0 only when no intersection exists between a segment and the rectangle.
            return !(MathPrecision.AlmostZero(intersection.DX) && MathPrecision.AlmostZero(intersection.DY));
        }
        
        /// <summary>
        /// Identical to <see cref="Intersects(ref Segment2, out Segment2)"/>, except uses the ray's P0 as the origin
        /// and P1 as a second point on the ray.
        /// </summary>
        /// <param name="ray">The ray to check for intersection.</param>
        /// <param name="intersection">The segment representing the intersection result.</param>
        /// <returns>True if an intersection was found, otherwise false.</returns>
        public bool IntersectsRay(ref Segment2 ray, out Segment2 intersection)
        {
            // Same algorithm as the segment overload, but each edge test treats P1 only as a
            // direction, so crossings beyond P1 count too. Keep both methods in step.
            int numIntersections = 0;

            Vector2D[] intersectionVector = new Vector2D[2];

            // Pre calculate common values
            double slope = ray.Slope;
            double yVal = ray.AbsY;

            // Create 4 segments representing the 4 sides of this rectangle.
            Segment2 left = new Segment2(X, Y, X, Y + Height);
            Segment2 top = new Segment2(X, Y, X + Width, Y);
            Segment2 bottom = new Segment2(X, Y + Height, X + Width, Y + Height);
            Segment2 right = new Segment2(X + Width, Y, X + Width, Y + Height);

            if (Segment2.IntersectsRay(ref left, ref ray.P0, ref ray.P1, slope, yVal, out intersectionVector[numIntersections]))
            {
                numIntersections++;
            }

            if (Segment2.IntersectsRay(ref top, ref ray.P0, ref ray.P1, slope, yVal, out intersectionVector[numIntersections]))
            {
                if (numIntersections == 0 || intersectionVector[0] != intersectionVector[1])
                {
                    numIntersections++;
                }
            }

            if (numIntersections < 2)
            {
                if (Segment2.IntersectsRay(ref right, ref ray.P0, ref ray.P1, slope, yVal, out intersectionVector[numIntersections]))
                {
                    if (numIntersections == 0 || intersectionVector[0] != intersectionVector[1])
                    {
                        numIntersections++;
                    }
                }

                if (numIntersections < 2)
                {
                    if (Segment2.IntersectsRay(ref bottom, ref ray.P0, ref ray.P1, slope, yVal, out intersectionVector[numIntersections]))
                    {
                        if (numIntersections == 0 || intersectionVector[0] != intersectionVector[1])
                        {
                            numIntersections++;
                        }
                    }
                }

                if (numIntersections == 0)
                {
                    intersection = default(Segment2);
                    return false;
                }

                // If segment is contained fully within rectangle
                if (numIntersections == 1)
                {
                    // For a ray, an endpoint test against P1 can pick a point that is not the far
                    // end of the visible part; it is used only when P0 lies outside.
                    if (Contains(ray.P0.X, ray.P0.Y))
                    {
                        intersectionVector[1] = ray.P0;
                    }
                    else if (Contains(ray.P1.X, ray.P1.Y))
                    {
                        intersectionVector[1] = ray.P1;
                    }
                    else
                    {
                        // Shouldn't happen, but in the event of rounding errors not catching that point
                        // is fully contained within the bound.
                        intersection = default(Segment2);
                        return false;
                    }
                }
            }

            // Set the intersection as the segment passed in with the values replaced with intersection points.
            // Reverse the direction of the output segment if it doesn't match with the direction of the input segment.
            intersection.P0 = intersectionVector[0];
            intersection.P1 = intersectionVector[1];

            // Same swap rule as the segment overload: DY decides the direction unless the ray is
            // horizontal, then DX decides.
            if (!MathPrecision.AlmostEqual(ray.P0.Y, ray.P1.Y))
            {
                if ((ray.DY >= 0) != (intersection.DY >= 0))
                {
                    intersection.P0 = intersectionVector[1];
                    intersection.P1 = intersectionVector[0];
                }
            }
            else
            {
                if ((ray.DX >= 0) != (intersection.DX >= 0))
                {
                    intersection.P0 = intersectionVector[1];
                    intersection.P1 = intersectionVector[0];
                }
            }

            // Component values are exactly 0 only when no intersection exists between a ray and the rectangle.
            return !(MathPrecision.AlmostZero(intersection.DX) && MathPrecision.AlmostZero(intersection.DY));
        }

        /// <summary>
        /// Changes the position of this <see cref="Rectangle2"/>.
        /// </summary>
        /// <param name="amount">The values to adjust the position of the rectangle.</param>
        public void Offset(Point2 amount)
        {
            // Same null rule as Location and Contains.
            if (amount == null)
            {
                throw new ArgumentNullException("amount");
            }

            this.X += amount.X;
            this.Y += amount.Y;
        }

        /// <summary>
        /// Changes the position of this rectangle.
        /// </summary>
        /// <param name="offsetX">The amount to offset the rectangle's X value.</param>
        /// <param name="offsetY">The amount to offset the rectangle's Y value.</param>
        public void Offset(double offsetX, double offsetY)
        {
            this.X += offsetX;
            this.Y += offsetY;
        }

        /// <summary>
        /// Returns a string with the position and size of this rectangle.
        /// </summary>
        /// <returns>A <see cref="System.String"/> containing the position and size of this rectangle.</returns>
        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            // The current culture is used, so the decimal separator changes between machines; the
            // text is meant for display, not for parsing back.
            CultureInfo info = CultureInfo.CurrentCulture;

            return string.Format(
                info,
                "{{X:{0} Y:{1} Width:{2} Height:{3}}}",
                this.X.ToString(info),
                this.Y.ToString(info),
                this.Width.ToString(info),
                this.Height.ToString(info));
        }

        #endregion Public Methods
    }
}
