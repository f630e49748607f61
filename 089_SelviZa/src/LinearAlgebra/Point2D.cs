namespace SelviZa.LinearAlgebra
{
	using System;
	using System.Diagnostics;

	using SelviZa.Exceptions;
	#region Point2D

	/// <summary>
	/// Holds two doubles defining a point in 2D. Elements can be
	/// accessed using X, Y and index operators. Functions for
	/// comparing and converting points are provided.
	/// </summary>
	[DebuggerDisplay("({_X}, {_Y})")]
	public struct Point2D : ICloneable, IComparable, IComparable<Point2D>, IEquatable<Point2D>
	{
		#region Data

		/// <summary>
		/// Coordinates are plain mutable fields. Because this is a struct, changing X or Y on a
		/// copy never affects the original.
		/// </summary>
		private double _X; //!< X coordinate
		private double _Y; //!< Y coordinate

		#endregion

		#region Properties

		/// <summary>
		/// Get or set the X coordinate.
		/// </summary>
		public double X
		{
			get { return _X; }
			set { _X = value; }
		}

		/// <summary>
		/// Get or set the Y coordinate.
		/// </summary>
		public double Y
		{
			get { return _Y; }
			set { _Y = value; }
		}

		#endregion

		#region Random

		/// <summary>
		/// Compute a random point.
		/// </summary>
		/// <param name="seed">Seed for random number generator</param>
		/// <param name="magnitude">Maximum value allowed in each point</param>
		/// <returns>A point composed at random of values within the given magnitude</returns>
		public static Point2D Random(int seed, double magnitude)
		{
			// A new generator is seeded on every call, so the same seed always yields the same
			// point.
			Random randomNumber = new Random(seed);
			Point2D randomPoint = new Point2D();
			// Coordinates are filled through the indexer, X at index 0 first and then Y, so both
			// draws come from one generator in that order.
			for (int i = 0; i < 2; ++i)
				randomPoint[i] = MathUtilities.RandomWithinRange(randomNumber, magnitude);
			return randomPoint;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Construct a point with all values set to the given value.
		/// </summary>
		/// <param name="value">Value for all point coordinates</param>
		public Point2D(double value)
		{
			_X = _Y = value;
		}

		/// <summary>
		/// Construct a point with the given values.
		/// </summary>
		/// <param name="x">X component</param>
		/// <param name="y">Y component</param>
		public Point2D(double x, double y)
		{
			_X = x;
			_Y = y;
		}

		/// <summary>
		/// Create a point from an array of values.
		/// </summary>
		/// <param name="values">Array of size 2 from which to initialize point</param>
		public Point2D(double[] values)
		{
			// Null and any length other than exactly 2 are rejected before a field is set. The
			// values are copied, so later changes to the array do not move the point.
			if (values == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
			if (values.Length != 2)
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize, new object[0]);
			_X = values[0];
			_Y = values[1];
		}

		#endregion

		#region Conversions

		/// <summary>
		/// Convert a Point2D to a Vector2D
		/// </summary>
		/// <param name="point">Point2D to convert</param>
		/// <returns>Vector2D with the same values as the given Point2D</returns>
		public static explicit operator Vector2D(Point2D point)
		{
			Vector2D vector = new Vector2D(point._X, point._Y);
			return vector;
		}

		/// <summary>
		/// Convert a Point2D to a Vector2D
		/// </summary>
		/// <param name="point">Point2D to convert</param>
		/// <returns>Vector2D with the same values as the given Point2D</returns>
		public static Vector2D ToVector2D(Point2D point)
		{
			Vector2D vector = new Vector2D(point._X, point._Y);
			return vector;
		}

		#endregion

		#region Comparisons

		/// <summary>
		/// Compare two points to determine if they have equal coordinates.
		/// </summary>
		/// <param name="point1">First point</param>
		/// <param name="point2">Second point</param>
		/// <returns>Returns true if points are identical</returns>
		public static bool operator ==(Point2D point1, Point2D point2)
		{
			// This is an exact comparison of doubles with no tolerance, so measured values need
			// the tolerance methods below. A NaN coordinate makes a point unequal even to itself.
			if (point1._X != point2._X)
				return false;
			if (point1._Y != point2._Y)
				return false;
			return true;
		}

		/// <summary>
		/// Compare two points to determine if they have different coordinates.
		/// </summary>
		/// <param name="point1">First point</param>
		/// <param name="point2">Second point</param>
		/// <returns>Returns true if points have different values</returns>
		public static bool operator !=(Point2D point1, Point2D point2)
		{
			// Defined as the negation of ==, so the two operators never agree.
			return !(point1 == point2);
		}

		/// <summary>
		/// Compare two points, each value pairwise for the first to be less than the second.
		/// </summary>
		/// <param name="point1">First point</param>
		/// <param name="point2">Second point</param>
		/// <returns>Returns true if each coordinate of the first is less than the other</returns>
		public static bool operator <(Point2D point1, Point2D point2)
		{
			// The ordering is lexicographic: X decides and Y only breaks ties, matching CompareTo.
			// Example: (1, 9) < (2, 0) is true even though 9 > 0.
			if (point1._X < point2._X)
				return true;
			if (point1._X > point2._X)
				return false;
			if (point1._Y < point2._Y)
				return true;
			return false;
		}

		/// <summary>
		/// Compare two points, each value pairwise for the first to be greater than the second.
		/// </summary>
		/// <param name="point1">First point</param>
		/// <param name="point2">Second point</param>
		/// <returns>Returns true if each coordinate of the first is greater than the other</returns>
		public static bool operator >(Point2D point1, Point2D point2)
		{
			// Mirror of <, with X deciding and Y breaking ties. Equal points give false for both <
			// and >.
			if (point1._X < point2._X)
				return false;
			if (point1._X > point2._X)
				return true;
			if (point1._Y > point2._Y)
				return true;
			return false;
		}

		#endregion

		#region IEquatable<Point2D> Members

		/// <summary>
		/// Tests if points are near equal within a fixed absolute tolerance.
		/// </summary>
		/// <param name="other">Second point</param>
		/// <param name="tolerance">Tolerance for equality</param>
		/// <returns>Returns true if points differ by less than the tolerance</returns>
		public bool EqualsWithinAbsoluteTolerance(Point2D other, double tolerance)
		{
			// A difference of exactly the tolerance still counts as equal, because only a strictly
			// greater difference fails. A tolerance of 0 reduces this to exact equality.
			for (int i = 0; i < 2; ++i)
			{
				double diff = Math.Abs(this[i] - other[i]);
				if (diff > tolerance)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Test if points are equal to an absolute tolerance.
		/// </summary>
		/// <param name="other">Point to compare to</param>
		/// <returns>Returns true if points are comparable to absolute tolerance <em>Length</em></returns>
		public bool EqualsWithinAbsoluteTolerance(Point2D other)
		{
			// Tolerances.Length is a fixed length, so this ignores how large the coordinates are.
			return EqualsWithinAbsoluteTolerance(other, Tolerances.Length);
		}

		/// <summary>
		/// Test if two points are near to a relative tolerance.
		/// </summary>
		/// <param name="other">Point to compare to</param>
		/// <param name="epsilon">Tolerance to relate values to</param>
		/// <returns>Returns true if points differ by less than the tolerance</returns>
		public bool EqualsWithinRelativeTolerance(Point2D other, double epsilon)
		{
			// The tolerance scales with the largest absolute coordinate of either point. Example:
			// (1000, 2) and (1000.5, 2) with epsilon 0.001 give maxValue 1000.5 and tolerance
			// 1.0005. The difference is 0.5, so the result is true. When both points are at the
			// origin the tolerance is 0 and only exact equality passes.
			double maxValue = 0;
			for (int i = 0; i < 2; ++i)
			{
				maxValue = Math.Max(maxValue, Math.Abs(this[i]));
				maxValue = Math.Max(maxValue, Math.Abs(other[i]));
			}
			double tolerance = maxValue * epsilon;
			return EqualsWithinAbsoluteTolerance(other, tolerance);
		}

		/// <summary>
		/// Compare with <em>Epsilon</em> tolerance.
		/// </summary>
		/// <param name="other">Point to compare</param>
		/// <returns>Returns true if points tolerably near to one another</returns>
		public bool EqualsWithinRelativeTolerance(Point2D other)
		{
			return EqualsWithinRelativeTolerance(other, Tolerances.Epsilon);
		}

		#endregion

		#region Miscellaneous

		/// <summary>
		/// Produce a string representation of the point in the format
		/// (X, Y).
		/// </summary>
		/// <returns>A string representation of the point</returns>
		public override string ToString()
		{
			return StringTable.Point2DFormat(_X, _Y);
		}

		#endregion

		#region Object overrides

		/// <summary>
		/// Test a point for equality, with another point.
		/// </summary>
		/// <param name="obj">Object with which to compare this point</param>
		/// <returns>True if objects are the same point</returns>
		public override bool Equals(object obj)
		{
			// A boxed value of another type, or null, gives false rather than an exception.
			return obj is Point2D && Equals((Point2D)obj);
		}

		/// <summary>
		/// Compute the hash code for this point.
		/// </summary>
		/// <returns>The hash code</returns>
		public override int GetHashCode()
		{
			// Equal points always hash alike because the hash is built from the same coordinates
			// that == compares. XOR is symmetric, so (1, 2) and (2, 1) share a hash, and Equals
			// still tells them apart.
			return _X.GetHashCode() ^ _Y.GetHashCode();
		}

		#region ICloneable Members

		/// <summary>
		/// Create a copy of this point and cast it to an object,
		/// for use by functions than operate on generic objects.
		/// </summary>
		/// <returns>A copy of this point and cast to object</returns>
		public object Clone()
		{
			// The struct is boxed on return, so the object holds its own copy of the coordinates.
			Point2D point = new Point2D(X, Y);
			return point;
		}

		#endregion

		#endregion

		#region IComparable Members

		/// <summary>
		/// Compare a point with a generic object.
		/// </summary>
		/// <param name="obj">object to which to compare this point</param>
		/// <returns>An integer relating this point to the other, -1 means lower, 0 means same (lexiographically), 1 means higher</returns>
		public int CompareTo(object obj)
		{
			// Any argument that is not a boxed Point2D, including null, throws rather than
			// returning an order.
			if (!(obj is Point2D))
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.WrongType, new object[0]);
			return CompareTo((Point2D)obj);
		}

		#endregion

		#region IComparable<Point2D> Members

		/// <summary>
		/// Implementation of comparer.
		/// </summary>
		/// <param name="other">Point to compare to</param>
		/// <returns>An integer relating this point to the other, -1 means lower, 0 means same (lexiographically), 1 means higher</returns>
		public int CompareTo(Point2D other)
		{
			// Compares X first and looks at Y only on ties. This is the same ordering as < and >,
			// so sorting with CompareTo agrees with the operators.
			if (_X < other._X)
				return -1;
			if (_X > other._X)
				return 1;
			if (_Y < other._Y)
				return -1;
			if (_Y > other._Y)
				return 1;
			return 0;
		}

		/// <summary>
		/// Test two points for equality (implementation of 
		/// <see cref="System.IEquatable"/>.
		/// </summary>
		/// <param name="other">Point to compare to this one</param>
		/// <returns>True if the points have equal coordinates</returns>
		public bool Equals(Point2D other)
		{
			// Uses the exact == comparison, which keeps Equals consistent with GetHashCode.
			// Tolerance-based equality lives in separate methods.
			return (this == other);
		}

		#endregion

		#region Accessors

		/// <summary>
		/// Get coordinate indexed by integer, implements subscript operator.
		/// The indexing is such that X=0 and Y=1.
		/// </summary>
		public double this[int index]
		{
			get
			{
				// Index 0 selects X, and every other value, including negative values and 2,
				// selects Y. No index throws.
				switch (index)
				{
					case 0: return _X;
					default: return _Y;
				}
			}
			set
			{
				// The setter uses the same mapping: anything but 0 writes Y.
				switch (index)
				{
					case 0: _X = value; break;
					default: _Y = value; break;
				}
			}
		}

		#endregion

		#region Arithmetic

		/// <summary>
		/// Compute the negative (reflection) of the given point.
		/// </summary>
		/// <param name="point">Point to negate</param>
		/// <returns>The negative of the point.</returns>
		public static Point2D operator -(Point2D point)
		{
			return new Point2D(-point._X, -point._Y);
		}

		/// <summary>
		/// Compute the negative (reflection) of the given point.
		/// </summary>
		/// <param name="point">Point to negate</param>
		/// <returns>The negative of the point.</returns>
		public static Point2D Negate(Point2D point)
		{
			return -point;
		}

		/// <summary>
		/// Compute the sum of two points.
		/// </summary>
		/// <param name="point1">First point</param>
		/// <param name="point2">Second point</param>
		/// <returns>The sum of two points</returns>
		public static Point2D operator +(Point2D point1, Point2D point2)
		{
			// Point plus point yields a point, while point minus point yields a Vector2D.
			return new Point2D(point1._X + point2._X,
				point1._Y + point2._Y);
		}

		/// <summary>
		/// Compute the sum of two points.
		/// </summary>
		/// <param name="point1">First point</param>
		/// <param name="point2">Second point</param>
		/// <returns>The sum of two points</returns>
		public static Point2D Add(Point2D point1, Point2D point2)
		{
			return point1 + point2;
		}

		/// <summary>
		/// Compute the translation of a point.
		/// </summary>
		/// <param name="point">Point to translate</param>
		/// <param name="vector">Vector giving the direction of translation</param>
		/// <returns>The translated point</returns>
		public static Point2D operator +(Point2D point, Vector2D vector)
		{
			return new Point2D(point._X + vector.X,
				point._Y + vector.Y);
		}

		/// <summary>
		/// Compute the translation of a point.
		/// </summary>
		/// <param name="point">Point to translate</param>
		/// <param name="vector">Vector giving the direction of translation</param>
		/// <returns>The translated point</returns>
		public static Point2D Add(Point2D point, Vector2D vector)
		{
			return point + vector;
		}

		/// <summary>
		/// Compute translation of a point by a given amount in all directions.
		/// </summary>
		/// <param name="point">Point to translate</param>
		/// <param name="value">Amount by which to translate each delta</param>
		/// <returns>The translated point</returns>
		public static Point2D operator +(Point2D point, double value)
		{
			// The scalar is added to each coordinate, which shifts the point diagonally: (1, 2) +
			// 3 is (4, 5).
			return new Point2D(point._X + value,
				point._Y + value);
		}

		/// <summary>
		/// Compute translation of a point by a given amount in all directions.
		/// </summary>
		/// <param name="point">Point to translate</param>
		/// <param name="value">Amount by which to translate each delta</param>
		/// <returns>The translated point</returns>
		public static Point2D Add(Point2D point, double value)
		{
			return point + value;
		}

		/// <summary>
		/// Compute the difference vector between two points, this is P - Q, where
		/// P is the first point and Q is the second.
		/// </summary>
		/// <param name="point1">First point, P</param>
		/// <param name="point2">Second point, Q</param>
		/// <returns>The vector P - Q</returns>
		public static Vector2D operator -(Point2D point1, Point2D point2)
		{
			// The difference of two points is a vector pointing from Q to P. Example: (5, 7) - (2,
			// 3) is the vector (3, 4).
			return new Vector2D(point1._X - point2._X,
				point1._Y - point2._Y);
		}

		/// <summary>
		/// Compute the difference vector between two points, this is P - Q, where
		/// P is the first point and Q is the second.
		/// </summary>
		/// <param name="point1">First point, P</param>
		/// <param name="point2">Second point, Q</param>
		/// <returns>The vector P - Q</returns>
		public static Vector2D Subtract(Point2D point1, Point2D point2)
		{
			return point1 - point2;
		}

		/// <summary>
		/// Compute the translation of a point by subtraction of a vector, this is
		/// P - v.
		/// </summary>
		/// <param name="point">Point P</param>
		/// <param name="vector">Vector v</param>
		/// <returns>Translation of P by -v</returns>
		public static Point2D operator -(Point2D point, Vector2D vector)
		{
			return new Point2D(point._X - vector.X,
				point._Y - vector.Y);
		}

		/// <summary>
		/// Compute the translation of a point by subtraction of a vector, this is
		/// P - v.
		/// </summary>
		/// <param name="point">Point P</param>
		/// <param name="vector">Vector v</param>
		/// <returns>Translation of P by -v</returns>
		public static Point2D Subtract(Point2D point, Vector2D vector)
		{
			return point - vector;
		}

		/// <summary>
		/// Compute the translation of a point by a constant amount in all directions.
		/// </summary>
		/// <param name="point">The point to translate</param>
		/// <param name="value">The amount(s) to translate in each direction</param>
		/// <returns>The translated point</returns>
		public static Point2D operator -(Point2D point, double value)
		{
			return new Point2D(point._X - value,
				point._Y - value);
		}

		/// <summary>
		/// Compute the translation of a point by a constant amount in all directions.
		/// </summary>
		/// <param name="point">The point to translate</param>
		/// <param name="value">The amount(s) to translate in each direction</param>
		/// <returns>The translated point</returns>
		public static Point2D Subtract(Point2D point, double value)
		{
			return point - value;
		}

		/// <summary>
		/// Compute the stretch of a point by a constant to all coordinates.
		/// </summary>
		/// <param name="point">Point to be stretched</param>
		/// <param name="scale">Factor by which to stretch</param>
		/// <returns>The scaled point</returns>
		public static Point2D operator *(Point2D point, double scale)
		{
			return new Point2D(point._X * scale,
				point._Y * scale);
		}

		/// <summary>
		/// Compute the stretch of a point by a constant to all coordinates.
		/// </summary>
		/// <param name="point">Point to be stretched</param>
		/// <param name="scale">Factor by which to stretch</param>
		/// <returns>The scaled point</returns>
		public static Point2D Multiply(Point2D point, double scale)
		{
			return point * scale;
		}

		/// <summary>
		/// Compute the stretch of a point by a constant to all coordinates.
		/// </summary>
		/// <param name="scale">Factor by which to stretch</param>
		/// <param name="point">Point to be stretched</param>
		/// <returns>The scaled point</returns>
		public static Point2D operator *(double scale, Point2D point)
		{
			return new Point2D(point._X * scale,
				point._Y * scale);
		}

		/// <summary>
		/// Compute the stretch of a point by a constant to all coordinates.
		/// </summary>
		/// <param name="scale">Factor by which to stretch</param>
		/// <param name="point">Point to be stretched</param>
		/// <returns>The scaled point</returns>
		public static Point2D Multiply(double scale,
			Point2D point)
		{
			return point * scale;
		}

		/// <summary>
		/// Compute stretch of a point by dividing by a given constant in all directions.
		/// </summary>
		/// <param name="point">Point to be stretched</param>
		/// <param name="divisor">Constant by which numbers to be divided</param>
		/// <returns>The scaled point</returns>
		public static Point2D operator /(Point2D point, double divisor)
		{
			// Division multiplies by the reciprocal, which can differ from direct division in the
			// last bit. A divisor of 0 gives infinite coordinates, or NaN for a zero coordinate,
			// and throws no exception.
			return point * (1.0 / divisor);
		}

		/// <summary>
		/// Compute stretch of a point by dividing by a given constant in all directions.
		/// </summary>
		/// <param name="point">Point to be stretched</param>
		/// <param name="divisor">Constant by which numbers to be divided</param>
		/// <returns>The scaled point</returns>
		public static Point2D Divide(Point2D point, double divisor)
		{
			return point / divisor;
		}

		#endregion

		#region Distance Functions

		/// <summary>
		/// Compute the distance from this point to the given point.
		/// </summary>
		/// <param name="point">Other point</param>
		/// <returns>Distance from this point to the argument point</returns>
		public double DistanceTo(Point2D point)
		{
			// Coincident points return exactly 0 without calling Math.Sqrt. Example: from (0, 0)
			// to (3, 4) the distance is sqrt(25) = 5.
			double result = DistanceSquaredTo(point);
			if (result == 0)
				return 0;
			return Math.Sqrt(result);
		}

		/// <summary>
		/// Compute the distance from this point to the given point,
		/// squared.
		/// </summary>
		/// <param name="point">Other point</param>
		/// <returns>Distance from this point to the point argument, squared.</returns>
		public double DistanceSquaredTo(Point2D point)
		{
			// No square root is taken, so compare this result against squared thresholds. From (0,
			// 0) to (3, 4) it gives 25.
			double result = 0;
			double distance = _X - point._X;
			result += distance * distance;
			distance = _Y - point._Y;
			result += distance * distance;
			return result;
		}

		/// <summary>
		/// Bail out early on distance computation, if accumulated value already
		/// exceeds the squared threshold.
		/// </summary>
		/// <param name="point">Other point</param>
		/// <param name="squaredDistance">Squared distance threshold</param>
		/// <returns>True if this point is within the squared distance away from
		/// the argument point</returns>
		public bool WithinDistanceSquaredTo(Point2D point,
			double squaredDistance)
		{
			// Partial sums of squares never decrease, so once one exceeds the threshold the full
			// sum would too, and the method stops early. A sum equal to the threshold counts as
			// within. Example: (0, 0) and (3, 4) with 25 gives true. With 24, the X term of 9
			// passes, but adding the Y term makes 25 and it fails.
			double result = 0;
			double distance = _X - point._X;
			result = distance * distance;
			if (result > squaredDistance)
				return false;
			distance = _Y - point._Y;
			result += distance * distance;
			if (result > squaredDistance)
				return false;
			return true;
		}

		#endregion
	}
	#endregion
}
