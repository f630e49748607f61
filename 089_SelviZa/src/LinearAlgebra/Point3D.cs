namespace SelviZa.LinearAlgebra
{
	#region Using directives

	using System;
	using System.Diagnostics;

	using SelviZa.Exceptions;
	using SelviZa.PrivateUtilities;

	#endregion

	#region Point3D

	/// <summary>
	/// Holds three doubles defining a point in 3D. Elements can be
	/// accessed using X, Y, Z and index operators. Functions for
	/// comparing and converting points are provided.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("({_X}, {_Y}, {_Z})")]
	public struct Point3D : ICloneable, IComparable, IComparable<Point3D>,
		IEquatable<Point3D>, IBinarySerializable
	{
		#region Static data

		/// <summary>
		/// Representation for the origin, zero.
		/// </summary>
		public static readonly Point3D Origin = new Point3D(0);

		/// <summary>
		/// Value of an invalid point
		/// </summary>
		public static readonly Point3D InvalidPoint =
			new Point3D(double.MinValue);

		/// <summary>
		/// Unique identification for serialization, ensures compatible versions.
		/// </summary>
		private static readonly Guid _Schema =
			new Guid("{91462EAC-1636-4917-B11D-24B23FB451BC}");

		#endregion

		#region Data

		/// <summary>
		/// Coordinates are plain mutable fields. Because this is a struct, changing a copy never
		/// affects the original.
		/// </summary>
		private double _X;  //!< X coordinate
		private double _Y;  //!< Y coordinate
		private double _Z;  //!< Z coordinate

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

		/// <summary>
		/// Get or set the Z coordinate.
		/// </summary>
		public double Z
		{
			get { return _Z; }
			set { _Z = value; }
		}

		/// <summary>
		/// Determine if this point is the point referenced as InvalidPoint
		/// </summary>
		public bool Invalid
		{
			// Only X is checked, so any point whose X equals double.MinValue counts as invalid,
			// whatever Y and Z hold.
			get { return _X == InvalidPoint.X; }
		}

		#endregion

		#region Random

		/// <summary>
		/// Compute a random point, which has the magnitude as the maximum of the random contributions of each coordinate.
		/// </summary>
		/// <param name="seed">Seed for random number generator</param>
		/// <param name="magnitude">Maximum value allowed in each point.</param>
		/// <returns>A point composed at random of values between 0 and magnitude</returns>
		public static Point3D Random(int seed, double magnitude)
		{
			// A generator is seeded per call, so the same seed always gives the same point.
			// Coordinates are drawn in the order X, Y, Z.
			Random randomNumber = new Random(seed);
			Point3D randomPoint = new Point3D();
			for (int i = 0; i < 3; ++i)
				randomPoint[i] = MathUtilities.RandomWithinRange(randomNumber, magnitude);
			return randomPoint;
		}

		/// <summary>
		/// Compute a random point, which has individual magnitudes for each coordinate.
		/// </summary>
		/// <param name="randomNumber">Random number to be used in this random generator.</param>
		/// <param name="magnitude">Maximum magnitude of difference per coordinate allowed in each point.</param>
		/// <returns>A point composed at random of values between 0 and the magnitude per
		/// coordinate</returns>
		public static Point3D Random(Random randomNumber, Vector3D magnitude)
		{
			// The caller's generator is used, so repeated calls continue one sequence instead of
			// restarting it. Each coordinate gets its own magnitude by index: magnitude[0] for X,
			// and so on.
			Point3D randomPoint = new Point3D();
			for (int i = 0; i < 3; ++i)
				randomPoint[i] = MathUtilities.RandomWithinRange(randomNumber, magnitude[i]);
			return randomPoint;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Construct a point with all values set to the given value.
		/// </summary>
		/// <param name="value">Value for all point coordinates</param>
		public Point3D(double value)
		{
			// Point3D(0) builds Origin, and Point3D(double.MinValue) builds InvalidPoint.
			_X = _Y = _Z = value;
		}

		/// <summary>
		/// Construct a point with the given x, y and z values.
		/// </summary>
		/// <param name="x">X coordinate</param>
		/// <param name="y">Y coordinate</param>
		/// <param name="z">Z coordinate</param>
		public Point3D(double x, double y, double z)
		{
			_X = x;
			_Y = y;
			_Z = z;
		}

		/// <summary>
		/// Create a point from an array of doubles.
		/// </summary>
		/// <param name="values">Array of size 3 from which to initialize point</param>
		public Point3D(double[] values)
		{
			// Null and any length other than exactly 3 are rejected before a field is set. The
			// values are copied out of the array.
			if (values == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
			if (values.Length != 3)
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize, new object[0]);
			_X = values[0];
			_Y = values[1];
			_Z = values[2];
		}

		#endregion

		#region Conversions

		/// <summary>
		/// Convert a Point3D to a Vector3D.
		/// </summary>
		/// <param name="point">Point3D to convert</param>
		/// <returns>A Vector3D with the same values as the given Point3D</returns>
		public static explicit operator Vector3D(Point3D point)
		{
			Vector3D vector = new Vector3D(point._X, point._Y, point._Z);
			return vector;
		}

		/// <summary>
		/// Convert a Point3D to a Vector3D.
		/// </summary>
		/// <param name="point">Point3D to convert</param>
		/// <returns>A Vector3D with the same values as the given Point3D</returns>
		public static Vector3D ToVector3D(Point3D point)
		{
			Vector3D vector = new Vector3D(point._X, point._Y, point._Z);
			return vector;
		}

		/// <summary>
		/// Convert a Point3D to a Point3DFloat.
		/// </summary>
		/// <param name="point">Point3D to convert</param>
		/// <returns>A Point3DFloat with the same values as the given Point3D</returns>
		public static explicit operator Point3DFloat(Point3D point)
		{
			// Narrowing to float keeps about seven significant digits, and values beyond the float
			// range become infinity. Example: 1234567.89 becomes 1234567.875, and InvalidPoint's
			// double.MinValue becomes negative infinity.
			Point3DFloat vector = new Point3DFloat((float)point._X, (float)point._Y, (float)point._Z);
			return vector;
		}

		/// <summary>
		/// Convert a Point3D to a Point3DFloat.
		/// </summary>
		/// <param name="point">Point3D to convert</param>
		/// <returns>A Point3DFloat with the same values as the given Point3D</returns>
		public static Point3DFloat ToPoint3DFloat(Point3D point)
		{
			Point3DFloat vector = new Point3DFloat((float)point._X, (float)point._Y, (float)point._Z);
			return vector;
		}

		/// <summary>
		/// Check if this point is greater than the other point in every component.
		/// </summary>
		/// <param name="otherPoint">Point being compared to this one.</param>
		/// <returns>Greater than on a component by component basis.</returns>
		public bool IsComponentWiseGreaterThan(Point3D otherPoint)
		{
			// The test is inclusive, so a point equal to otherPoint satisfies both this and
			// IsComponentWiseLessThan. Unlike >, it is not lexicographic: (2, 0, 0) against (1, 1,
			// 0) fails because Y is smaller.
			return (X >= otherPoint.X && Y >= otherPoint.Y && Z >= otherPoint.Z);
		}

		/// <summary>
		/// Check if this point is less than the other point in every component.
		/// </summary>
		/// <param name="otherPoint">Point being compared to this one.</param>
		/// <returns>Lesser than on a component by component basis.</returns>
		public bool IsComponentWiseLessThan(Point3D otherPoint)
		{
			// Inclusive like IsComponentWiseGreaterThan, and every one of the three coordinates
			// must pass.
			return (X <= otherPoint.X && Y <= otherPoint.Y && Z <= otherPoint.Z);
		}

		#endregion

		#region Comparisons

		/// <summary>
		/// Compare two points to determine if they have equal coordinates.
		/// </summary>
		/// <param name="point1">First point</param>
		/// <param name="point2">Second point</param>
		/// <returns>Returns true if points are identical</returns>
		public static bool operator ==(Point3D point1, Point3D point2)
		{
			// This is an exact comparison with no tolerance. A NaN coordinate makes a point
			// unequal even to itself.
			if (point1._X != point2._X)
				return false;
			if (point1._Y != point2._Y)
				return false;
			if (point1._Z != point2._Z)
				return false;
			return true;
		}

		/// <summary>
		/// Compare two points to determine if they have different coordinates.
		/// </summary>
		/// <param name="point1">First point</param>
		/// <param name="point2">Second point</param>
		/// <returns>Returns true if points have different values</returns>
		public static bool operator !=(Point3D point1, Point3D point2)
		{
			// Written out in full rather than negating ==, but for every pair it still gives the
			// opposite result of ==.
			if (point1._X != point2._X)
				return true;
			if (point1._Y != point2._Y)
				return true;
			if (point1._Z != point2._Z)
				return true;
			return false;
		}

		/// <summary>
		/// Compare two points, each value pairwise for the first to be less than the second.
		/// </summary>
		/// <param name="point1">First point</param>
		/// <param name="point2">Second point</param>
		/// <returns>Returns true if each coordinate of the first is less than the other</returns>
		public static bool operator <(Point3D point1, Point3D point2)
		{
			// The ordering is lexicographic over X, then Y, then Z, consistent with CompareTo.
			// Example: (1, 9, 9) < (2, 0, 0) is true.
			if (point1._X < point2._X)
				return true;
			if (point1._X > point2._X)
				return false;
			if (point1._Y < point2._Y)
				return true;
			if (point1._Y > point2._Y)
				return false;
			if (point1._Z < point2._Z)
				return true;
			return false;
		}

		/// <summary>
		/// Compare two points, each value pairwise for the first to be greater than the second.
		/// </summary>
		/// <param name="point1">First point</param>
		/// <param name="point2">Second point</param>
		/// <returns>Returns true if each coordinate of the first is greater than the other</returns>
		public static bool operator >(Point3D point1, Point3D point2)
		{
			// Mirror of <. Equal points give false for both < and >.
			if (point1._X < point2._X)
				return false;
			if (point1._X > point2._X)
				return true;
			if (point1._Y < point2._Y)
				return false;
			if (point1._Y > point2._Y)
				return true;
			if (point1._Z > point2._Z)
				return true;
			return false;
		}

		#endregion

		#region IEquatable Members

		/// <summary>
		/// Tests if this point and <paramref name="other" /> differ by less than the epsilon
		/// parameter in each coordinate.
		/// </summary>
		/// <param name="other">Point to compare to</param>
		/// <param name="tolerance">Tolerance to measure point differential</param>
		/// <returns>Returns true if points are tolerably near to one another</returns>
		public bool EqualsWithinAbsoluteTolerance(Point3D other, double tolerance)
		{
			// A difference of exactly the tolerance still passes. A tolerance of 0 means exact
			// equality.
			for (int i = 0; i < 3; ++i)
			{
				double diff = Math.Abs(this[i] - other[i]);
				if (diff > tolerance)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Test if this point and <paramref name="other"/> differ by less than a
		/// fixed absolute tolerance, defined as <see cref="Tolerances.Length"/>.
		/// </summary>
		/// <param name="other">Point to compare to</param>
		/// <returns>Returns true if points are tolerably near to one another, according to Tolerances.Length</returns>
		public bool EqualsWithinAbsoluteTolerance(Point3D other)
		{
			return EqualsWithinAbsoluteTolerance(other, Tolerances.Length);
		}

		/// <summary>
		/// Test if two points are near to within a specified relative tolerance.
		/// </summary>
		/// <param name="other">Point to compare to</param>
		/// <param name="epsilon">Tolerance to relate absolute magnitude to</param>
		/// <returns>Returns true if points differ by less than the relative tolerance, according
		/// to the maximum magnitude of absolute values in the points.</returns>
		public bool EqualsWithinRelativeTolerance(Point3D other, double epsilon)
		{
			// The tolerance scales with the largest absolute coordinate of either point. Example:
			// (200, 0, 5) and (200, 0, 5.1) with epsilon 0.001 give tolerance 0.2. The largest
			// difference is 0.1, so the result is true. Two origin points get tolerance 0, so only
			// exact equality passes.
			double maxValue = 0;
			for (int i = 0; i < 3; ++i)
			{
				maxValue = Math.Max(maxValue, Math.Abs(this[i]));
				maxValue = Math.Max(maxValue, Math.Abs(other[i]));
			}
			double tolerance = maxValue * epsilon;
			return EqualsWithinAbsoluteTolerance(other, tolerance);
		}

		/// <summary>
		/// Compare with <see cref="Tolerances.Epsilon"/> tolerance.
		/// </summary>
		/// <param name="other">Point to compare</param>
		/// <returns>Returns true if points tolerably near to one another with
		/// respect to <see cref="Tolerances.Epsilon"/></returns>
		public bool EqualsWithinRelativeTolerance(Point3D other)
		{
			 return EqualsWithinRelativeTolerance(other, Tolerances.Epsilon);
		}

		#endregion

		#region Miscellaneous

		/// <summary>
		/// Produce a string representation of the point in the format
		/// (X, Y, Z).
		/// </summary>
		/// <returns>A string representation of the point</returns>
		public override string ToString()
		{
			return StringTable.Point3DFormat(this._X, this._Y, this._Z);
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
			return obj is Point3D && Equals((Point3D)obj);
		}

		/// <summary>
		/// Compute the hash code for this point.
		/// </summary>
		/// <returns>The hash code</returns>
		public override int GetHashCode()
		{
			// Equal points always hash alike. Because XOR is symmetric, permuted coordinates such
			// as (1, 2, 3) and (3, 2, 1) collide, and Equals still separates them.
			return _X.GetHashCode() ^ _Y.GetHashCode() ^ _Z.GetHashCode();
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Create a copy of this point and cast it to an object,
		/// for use by functions than operate on generic objects.
		/// </summary>
		/// <returns>A copy of this point and cast to object</returns>
		public object Clone()
		{
			Point3D point = new Point3D(X, Y, Z);
			return point;
		}

		#endregion

		#region IComparable Members

		/// <summary>
		/// Compare a point with a generic object.
		/// </summary>
		/// <param name="obj">object to which to compare this point</param>
		/// <returns>An integer relating this point to the other, -1 means lower, 0 means same (lexiographically), 1 means higher</returns>
		public int CompareTo(object obj)
		{
			// Any argument that is not a boxed Point3D, including null, throws.
			if (!(obj is Point3D))
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.WrongType, new object[0]);
			return this.CompareTo((Point3D)obj);
		}

		#endregion

		#region IComparable<Point3D> Members

		/// <summary>
		/// Implementation of comparable.
		/// </summary>
		/// <param name="other">Point to compare to</param>
		/// <returns>An integer relating this point to the other, -1 means lower, 0 means same (lexiographically), 1 means higher</returns>
		public int CompareTo(Point3D other)
		{
			// Compares X first, then Y, then Z, giving the same order as the < and > operators.
			if (this._X < other._X)
				return -1;
			if (this._X > other._X)
				return 1;
			if (this._Y < other._Y)
				return -1;
			if (this._Y > other._Y)
				return 1;
			if (this._Z < other._Z)
				return -1;
			if (this._Z > other._Z)
				return 1;
			return 0;
		}

		#endregion

		#region IEquatable<Point3D> Members

		/// <summary>
		/// Test two points for equality (implementation of 
		/// <see cref="System.IEquatable"/>.
		/// </summary>
		/// <param name="other">Point to compare to this one</param>
		/// <returns>True if the points have equal coordinates</returns>
		public bool Equals(Point3D other)
		{
			// Uses exact equality, which keeps Equals consistent with GetHashCode.
			return (this == other);
		}

		#endregion

		#region Accessors

		/// <summary>
		/// Get coordinate indexed by integer, implements subscript operator.
		/// The indexing is such that X=0, Y=1, and Z=2.
		/// </summary>
		public double this[int index]
		{
			get
			{
				// Index 0 selects X and index 1 selects Y. Every other value, including negative
				// values, selects Z, and no index throws.
				switch (index)
				{
					case 0: return _X;
					case 1: return _Y;
					default: return _Z;
				}
			}
			set
			{
				// The setter uses the same mapping: anything but 0 or 1 writes Z.
				switch (index)
				{
					case 0: _X = value; break;
					case 1: _Y = value; break;
					default: _Z = value; break;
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
		public static Point3D operator -(Point3D point)
		{
			return new Point3D(-point._X, -point._Y, -point._Z);
		}

		/// <summary>
		/// Compute the negative (reflection) of the given point.
		/// </summary>
		/// <param name="point">Point to negate</param>
		/// <returns>The negative of the point.</returns>
		public static Point3D Negate(Point3D point)
		{
			return -point;
		}

		/// <summary>
		/// Compute the sum of two points.
		/// </summary>
		/// <param name="point1">First point</param>
		/// <param name="point2">Second point</param>
		/// <returns>The sum of two points</returns>
		public static Point3D operator +(Point3D point1, Point3D point2)
		{
			return new Point3D(point1._X + point2._X,
				point1._Y + point2._Y, point1._Z + point2._Z);
		}

		/// <summary>
		/// Compute the sum of two points.
		/// </summary>
		/// <param name="point1">First point</param>
		/// <param name="point2">Second point</param>
		/// <returns>The sum of two points</returns>
		public static Point3D Add(Point3D point1, Point3D point2)
		{
			return point1 + point2;
		}

		/// <summary>
		/// Compute the translation of a point.
		/// </summary>
		/// <param name="point">Point to translate</param>
		/// <param name="vector">Vector giving the direction of translation</param>
		/// <returns>The translated point</returns>
		public static Point3D operator +(Point3D point, Vector3D vector)
		{
			return new Point3D(point._X + vector.X,
				point._Y + vector.Y, point._Z + vector.Z);
		}

		/// <summary>
		/// Compute the translation of a point.
		/// </summary>
		/// <param name="point">Point to translate</param>
		/// <param name="vector">Vector giving the direction of translation</param>
		/// <returns>The translated point</returns>
		public static Point3D Add(Point3D point, Vector3D vector)
		{
			return point + vector;
		}

		/// <summary>
		/// Compute translation of a point by a given amount in all directions.
		/// </summary>
		/// <param name="point">Point to translate</param>
		/// <param name="value">Amount by which to translate each delta</param>
		/// <returns>The translated point</returns>
		public static Point3D operator +(Point3D point, double value)
		{
			return new Point3D(point._X + value, point._Y + value,
				point._Z + value);
		}
			
		/// <summary>
		/// Compute translation of a point by a given amount in all directions.
		/// </summary>
		/// <param name="point">Point to translate</param>
		/// <param name="value">Amount by which to translate each delta</param>
		/// <returns>The translated point</returns>
		public static Point3D Add(Point3D point, double value)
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
		public static Vector3D operator -(Point3D point1, Point3D point2)
		{
			// The difference of two points is a vector from Q to P. Example: (4, 5, 6) - (1, 1, 1)
			// is the vector (3, 4, 5).
			return new Vector3D(point1._X - point2._X, point1._Y - point2._Y,
				point1._Z - point2._Z);
		}

		/// <summary>
		/// Compute the difference vector between two points, this is P - Q, where
		/// P is the first point and Q is the second.
		/// </summary>
		/// <param name="point1">First point, P</param>
		/// <param name="point2">Second point, Q</param>
		/// <returns>The vector P - Q</returns>
		public static Vector3D Subtract(Point3D point1, Point3D point2)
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
		public static Point3D operator -(Point3D point, Vector3D vector)
		{
			return new Point3D(point._X - vector.X, point._Y - vector.Y,
				point._Z - vector.Z);
		}

		/// <summary>
		/// Compute the translation of a point by subtraction of a vector, this is
		/// P - v.
		/// </summary>
		/// <param name="point">Point P</param>
		/// <param name="vector">Vector v</param>
		/// <returns>Translation of P by -v</returns>
		public static Point3D Subtract(Point3D point, Vector3D vector)
		{
			return point - vector;
		}

		/// <summary>
		/// Compute the translation of a point by a constant amount in all directions.
		/// </summary>
		/// <param name="point">The point to translate</param>
		/// <param name="value">The amount(s) to translate in each direction</param>
		/// <returns>The translated point</returns>
		public static Point3D operator -(Point3D point, double value)
		{
			return new Point3D(point._X - value, point._Y - value,
				point._Z - value);
		}

		/// <summary>
		/// Compute the translation of a point by a constant amount in all directions.
		/// </summary>
		/// <param name="point">The point to translate</param>
		/// <param name="value">The amount(s) to translate in each direction</param>
		/// <returns>The translated point</returns>
		public static Point3D Subtract(Point3D point, double value)
		{
			return point - value;
		}

		/// <summary>
		/// Compute the stretch of a point by a constant to all coordinates.
		/// </summary>
		/// <param name="point">Point to be stretched</param>
		/// <param name="scale">Factor by which to stretch</param>
		/// <returns>The scaled point</returns>
		public static Point3D operator *(Point3D point, double scale)
		{
			return new Point3D(point._X * scale, point._Y * scale,
				point._Z * scale);
		}

		/// <summary>
		/// Compute the stretch of a point by a constant to all coordinates.
		/// </summary>
		/// <param name="point">Point to be stretched</param>
		/// <param name="scale">Factor by which to stretch</param>
		/// <returns>The scaled point</returns>
		public static Point3D Multiply(Point3D point, double scale)
		{
			return point * scale;
		}

		/// <summary>
		/// Compute the stretch of a point by a constant to all coordinates.
		/// </summary>
		/// <param name="scale">Factor by which to stretch</param>
		/// <param name="point">Point to be stretched</param>
		/// <returns>The scaled point</returns>
		public static Point3D operator *(double scale, Point3D point)
		{
			return new Point3D(point._X * scale, point._Y * scale,
				point._Z * scale);
		}

		/// <summary>
		/// Compute the stretch of a point by a constant to all coordinates.
		/// </summary>
		/// <param name="scale">Factor by which to stretch</param>
		/// <param name="point">Point to be stretched</param>
		/// <returns>The scaled point</returns>
		public static Point3D Multiply(double scale,
			Point3D point)
		{
			return point * scale;
		}

		/// <summary>
		/// Compute stretch of a point by dividing by a given constant in all directions.
		/// </summary>
		/// <param name="point">Point to be stretched</param>
		/// <param name="divisor">Constant by which numbers to be divided</param>
		/// <returns>The scaled point</returns>
		public static Point3D operator /(Point3D point, double divisor)
		{
			// Division multiplies by the reciprocal. A divisor of 0 yields infinities, or NaN for
			// zero coordinates, and throws no exception.
			return point * (1.0 / divisor);
		}

		/// <summary>
		/// Compute stretch of a point by dividing by a given constant in all directions.
		/// </summary>
		/// <param name="point">Point to be stretched</param>
		/// <param name="divisor">Constant by which numbers to be divided</param>
		/// <returns>The scaled point</returns>
		public static Point3D Divide(Point3D point, double divisor)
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
		public double DistanceTo(Point3D point)
		{
			// Coincident points return exactly 0 without Math.Sqrt. Example: from the origin to
			// (1, 2, 2) the distance is sqrt(9) = 3.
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
		public double DistanceSquaredTo(Point3D point)
		{
			// No square root is taken, so compare this result against squared thresholds.
			double result = 0;
			double distance = _X - point._X;
			result += distance * distance;
			distance = _Y - point._Y;
			result += distance * distance;
			distance = _Z - point._Z;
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
		public bool WithinDistanceSquaredTo(Point3D point,
			double squaredDistance)
		{
			// Partial sums only grow, so the method can stop at the first one that exceeds the
			// threshold. A sum equal to the threshold counts as within.
			double distance = _X - point._X;
			double result = distance * distance;
			if (result > squaredDistance)
				return false;
			distance = _Y - point._Y;
			result += distance * distance;
			if (result > squaredDistance)
				return false;
			distance = _Z - point._Z;
			result += distance * distance;
			if (result > squaredDistance)
				return false;
			return true;
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Write the point to a stream.
		/// </summary>
		/// <param name="writer">Object writer</param>
		public void WriteToStream(ObjectWriter writer)
		{
			// The stream carries no field names, so the write order X, Y, Z must stay identical to
			// the read order in Point3D(ObjectReader).
			if (writer == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
			writer.Write(this.X);
			writer.Write(this.Y);
			writer.Write(this.Z);
		}

		/// <summary>
		/// Read a point from a stream.
		/// </summary>
		/// <param name="reader">Object reader</param>
		public Point3D(ObjectReader reader)
		{
			if (reader == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
			// Reads in the same order WriteToStream writes.
			this._X = reader.ReadDouble();
			this._Y = reader.ReadDouble();
			this._Z = reader.ReadDouble();
		}

		#endregion

		#region IBinarySerializable Members

		/// <summary>
		/// Get the schema for this point.
		/// </summary>
		public static Guid Schema
		{
			// Every instance reports this same Guid through BinarySchema.
			get { return _Schema; }
		}

		/// <summary>
		/// Get the schema for this point.
		/// </summary>
		public Guid BinarySchema
		{
			get { return Schema; }
		}

		#endregion

		#region Spherical conversions

		/// <summary>
		/// Convert to a spherical/polar representation.
		/// </summary>
		/// <returns>Converts this point to the spherical or polar coordinate equivalent.
		/// If this point is InvalidPoint, the the returned object is the point PolarPoint.InvalidPoint.
		/// If this point is Origin, then the returned object is PolarPoint.Origin.
		/// </returns>
		public PolarPoint ToPolar()
		{
			// This check comes first because squaring double.MinValue overflows to infinity, which
			// would make the length below infinite.
			if (Invalid)
				return PolarPoint.InvalidPoint;
			// The origin has no direction. Returning here also keeps Z / length from becoming 0 /
			// 0.
			if (_X == 0 && _Y == 0 && _Z == 0)
				return PolarPoint.Origin;
			double length = Math.Sqrt(_X * _X + _Y * _Y + _Z * _Z);
			// The arguments are (X, Y) rather than the usual (Y, X), so azimuth is measured from
			// the +Y axis toward +X. Example: (1, 0, 0) gives azimuth π/2, altitude 0 and length
			// 1, while (0, 1, 0) gives azimuth 0.
			double azimuth = Math.Atan2(_X, _Y);
			// Altitude is the elevation above the XY plane, in the range -π/2 to π/2. Example: (0,
			// 0, 2) gives π/2 with length 2.
			double altitude = Math.Asin(_Z / length);
			return new PolarPoint(azimuth, altitude, length);
		}

		#endregion
	}
	#endregion
}
