using System;
using SelviZa.Exceptions;

namespace SelviZa.LinearAlgebra
{
	#region Vetor2D

	/// <summary>
	/// Vector2D defines a vector with two components.
	/// </summary>
	/// <remarks>
	/// A vector of two double components (defined as X and Y).
	/// </remarks>
	[Serializable]
	public struct Vector2D : ICloneable, IComparable, IComparable<Vector2D>, IEquatable<Vector2D>
	{
		/// <summary>
		/// default(Vector2D) and the parameterless constructor leave both fields 0.0, which is the
		/// zero vector.
		/// </summary>
		private double _X;
		private double _Y;

		#region Properties

		/// <summary>
		/// First component of a vector (index = 0).
		/// </summary>
		public double X
		{
			get { return _X; }
			set { _X = value; }
		}

		/// <summary>
		/// Second component of a vector (index = 1).
		/// </summary>
		public double Y
		{
			get { return _Y; }
			set { _Y = value; }
		}

		/// <summary>
		/// Gets the unit vector in  x direction.
		/// </summary>
		public static Vector2D XAxis
		{
			// A new value on every call, so changing the returned copy never changes the axis.
			get { return new Vector2D(1.0, 0.0); }
		}

		/// <summary>
		/// Gets the unit vector in  y direction.
		/// </summary>
		public static Vector2D YAxis
		{
			get { return new Vector2D(0.0, 1.0); }
		}

		/// <summary>
		/// Gets a zero vector (no direction).
		/// </summary>
		public static Vector2D ZeroVector
		{
			get { return new Vector2D(0.0); }
		}

		#endregion

		/// <summary>
		/// Generates a unit vector from random values that are between 1 and -1.
		/// </summary>
		/// <param name="seed">Seed to create new Random</param>
		/// <returns>Returns the unit vector of a vector filled with random values that are between 1 and -1</returns>
		public static Vector2D Random(int seed)
		{
			// A new generator is built from the seed on each call, so the same seed always yields
			// the same vector.
			Random randomNumber = new Random(seed);

			Vector2D result = new Vector2D();
			for (int i = 0; i < 2; i++)
				result[i] = MathUtilities.RandomWithinRange(randomNumber, 1.0);

			// Each component lies in [-1, 1) before normalising. If both happened to be zero,
			// UnitVector returns the zero vector.
			return result.UnitVector();
		}

		#region Construction

		/// <summary>
		/// Initializes all properties of vector with the same value. 
		/// </summary>
		/// <param name="value">The value, all properties will be initialized with</param>
		public Vector2D(double value)
		{
			_X = _Y = value;
		}

		/// <summary>
		/// Initializes all properties of vector with the values given in the parameter list.
		/// </summary>
		/// <param name="x">x-component</param>
		/// <param name="y">y-component</param>
		public Vector2D(double x, double y)
		{
			_X = x;
			_Y = y;
		}

		/// <summary>
		/// Initializes vector with given double array. 
		/// </summary>
		/// <param name="values">Two double array with values for initializing the vector.</param>
		public Vector2D(double[] values)
		{
			if (values == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			// Exactly two values are required. Longer arrays are rejected, not truncated.
			if (values.Length != 2)
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);

			_X = values[0];
			_Y = values[1];
		}

		#endregion

		#region Operators

		/// <summary>
		/// Converts an instance of Vector2D to an instance of Point2D
		/// </summary>
		/// <param name="vector">Vector to be converted.</param>
		/// <returns>Initialized instance of Point2D</returns>
		public static explicit operator Point2D(Vector2D vector)
		{
			Point2D retVal = new Point2D(vector._X, vector._Y);
			return retVal;
		}

		/// <summary>
		/// Converts an instance of Vector2D to an instance of Point2D
		/// </summary>
		/// <param name="vector">Vector to be converted.</param>
		/// <returns>Initialized instance of Point2D</returns>
		public static Point2D ToPoint2D(Vector2D vector)
		{
			Point2D retVal = new Point2D(vector._X, vector._Y);
			return retVal;
		}

		#endregion

		#region Logcal operations

		/// <summary>
		/// Performs an equals operation on two vectors.
		/// </summary>
		/// <param name="vector1">First operand</param>
		/// <param name="vector2">Second operand</param>
		/// <returns>The results of operator operation between vector1 and vector2</returns>
		public static bool operator ==(Vector2D vector1, Vector2D vector2)
		{
			// Exact component comparison. A vector holding NaN is not equal to itself, and 0.0 and
			// -0.0 count as equal.
			return (vector1._X == vector2._X)
				   && (vector1._Y == vector2._Y);
		}

		/// <summary>
		/// Performs an inequality operation on two vectors.
		/// </summary>
		/// <param name="vector1">First operand</param>
		/// <param name="vector2">Second operand</param>
		/// <returns>The results of operator operation between vector1 and vector2</returns>
		public static bool operator !=(Vector2D vector1, Vector2D vector2)
		{
			return !(vector1 == vector2);
		}

		/// <summary>
		/// Less-than operator.
		/// </summary>
		/// <param name="vector1">First operand</param>
		/// <param name="vector2">Second operand</param>
		/// <returns>Whether the firsr operand (vector 1) is smaller the the second operand.</returns>
		public static bool operator <(Vector2D vector1, Vector2D vector2)
		{
			// Lexicographic order, X decides unless the X values are equal.
			if (vector1._X < vector2._X)
				return true;

			if (vector1._X > vector2._X)
				return false;

			if (vector1._Y < vector2._Y)
				return true;

			return false;
		}

		/// <summary>
		/// Greater-than operator.
		/// </summary>
		/// <param name="vector1">First operand</param>
		/// <param name="vector2">Second operand</param>
		/// <returns>Whether the firsr operand (vector 1) is larger the the second operand.</returns>
		public static bool operator >(Vector2D vector1, Vector2D vector2)
		{
			if (vector1._X < vector2._X)
				return false;

			if (vector1._X > vector2._X)
				return true;

			if (vector1._Y > vector2._Y)
				return true;

			return false;
		}

		#endregion

		#region Test Methods

		/// <summary>
		/// Tests a vector for equality with a given tolerance as an absolute value.
		/// </summary>
		/// <param name="other">Another Vector2D object.</param>
		/// <param name="tolerance">The maximal difference allowed for equality of both Vector2D values for each single component.</param>
		/// <returns>Whether or not the two vectors are equal with the precalculated range (true or false).</returns>
		public bool EqualsWithinAbsoluteTolerance(Vector2D other, double tolerance)
		{
			for (int i = 0; i < 2; i++)
			{
				double difference = Math.Abs(this[i] - other[i]);
				// Inclusive bound. A NaN difference fails the > test, so NaN components do not
				// make the result false.
				if (difference > tolerance) return false;
			}
			return true;
		}

		/// <summary>
		/// Tests a vector for equality with a given default tolerance as an absolute value.
		/// </summary>
		/// <param name="other">Another Vector2D object.</param>
		/// <returns>Whether or not the two vectors are equal with the precalculated range (true or false).</returns>
		public bool EqualsWithinAbsoluteTolerance(Vector2D other)
		{
			return EqualsWithinAbsoluteTolerance(other, Tolerances.Length);
		}


		/// <summary>
		/// Tests a vector for equality with a comparison tolerance.
		/// </summary>
		/// <param name="other">Another Vector2D object.</param>
		/// <param name="epsilon">The comparison tolerance</param>
		/// <returns>Whether or not the two vectors are equal with the precalculated range (true or false).</returns>
		public bool EqualsWithinRelativeTolerance(Vector2D other, double epsilon)
		{
			double maxValue = 0.0;
			for (int i = 0; i < 2; i++)
			{
				maxValue = Math.Max(maxValue, Math.Abs(this[i]));
				maxValue = Math.Max(maxValue, Math.Abs(other[i]));
			}
			// One tolerance comes from the largest magnitude across both vectors, not one per
			// component. For (1000, 0.001) against (1000, 0.002) with epsilon 1e-5, the tolerance
			// is 0.01, so they are equal.
			double tolerance = maxValue * epsilon;

			return EqualsWithinAbsoluteTolerance(other, tolerance);
		}

		/// <summary>
		/// Tests a vector for equality with a default relative comparison tolerance.
		/// </summary>
		/// <param name="other">Another Vector2D object.</param>
		/// <returns>Whether or not the two vectors are equal with the precalculated range (true or false).</returns>
		public bool EqualsWithinRelativeTolerance(Vector2D other)
		{
			return EqualsWithinRelativeTolerance(other, Tolerances.Epsilon);
		}

		#endregion

		#region Object Functions

		/// <summary>
		/// Text representation of a vector.
		/// </summary>
		/// <returns>A two component string is returned e.g. "X, Y".</returns>
		public override string ToString()
		{
			return StringTable.Vector2DFormat(_X, _Y);
		}

		/// <summary>
		/// Comparing two objects for equallity.
		/// </summary>
		/// <param name="obj">Another Vector2D object.</param>
		/// <returns>Whether or not the two vectors are equal (true or false).</returns>
		public override bool Equals(object obj)
		{
			// Any other type, and null, is unequal without throwing.
			if (obj is Vector2D)
				return Equals((Vector2D)obj);
			return false;
		}

		/// <summary>
		/// Gets the hash code, a 32-bit signed integer hash code.
		/// </summary>
		/// <returns>The hashcode of the vector.</returns>
		public override int GetHashCode()
		{
			// XOR makes (a,b) and (b,a) hash alike, and any vector with X equal to Y hashes to 0.
			// This is allowed because equal vectors still hash equal.
			return _X.GetHashCode() ^ _Y.GetHashCode();
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A clone (copy) of the vector.</returns>
		public object Clone()
		{
			// A struct assignment already copies. This only returns the copy boxed as object.
			Vector2D result = new Vector2D(X, Y);

			return result;
		}

		#endregion

		#region IComparable<Vector2D>, IComparable Members

		/// <summary>
		/// Compares the current instance with another object of the same type.
		/// </summary>
		/// <param name="obj">Another Vector2D object.</param>
		/// <returns>
		/// Whether this vector is larger (+1), is equal (0) or smaller (-1) than a given vector.
		/// </returns>
		public int CompareTo(object obj)
		{
			if (obj is Vector2D)
				return CompareTo((Vector2D)obj);

			// Any argument that is not a boxed Vector2D, including null, throws instead of
			// returning a sign.
			throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.WrongType);
		}

		/// <summary>
		/// Compares the current instance with another object of the same type.
		/// </summary>
		/// <param name="other">Another Vector2D object.</param>
		/// <returns>
		/// Whether this vector is larger (+1), is equal (0) or smaller (-1) than a given vector.
		/// </returns>
		public int CompareTo(Vector2D other)
		{
			if (_X < other._X)
				return -1;

			if (_X > other._X)
				return +1;

			if (_Y < other._Y)
				return -1;

			if (_Y > other._Y)
				return +1;

			// Ordering is by X first, then Y, matching the < and > operators. A NaN component is
			// neither smaller nor larger, so the result falls through to 0.
			return 0; // when they are all equal
		}
		#endregion

		#region IEquatable<Vector2D> Members

		/// <summary>
		/// Comparing two objects for equallity.
		/// </summary>
		/// <param name="other">Another Vector2D object.</param>
		/// <returns>Whether or not the two vectors are equal (true or false).</returns>
		public bool Equals(Vector2D other)
		{
			return (this == other);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Indexer  that allows element of a vector to be accessed in an array like way.
		/// </summary>
		/// <param name="index">Vector index, index of 0 selects the x component, every other index choses the y component</param>
		/// <returns>Element of the vector component</returns>
		public double this[int index]
		{
			get
			{
				// Only index 0 selects X. Every other index, including negative ones and 2, reads
				// or writes Y, and no index is ever rejected.
				if (index == 0)
					return _X;
				else
					return _Y;
			}
			set
			{
				if (index == 0)
					_X = value;
				else
					_Y = value;
			}
		}

		#endregion

		#region Binary Operators - Vector with Vector

		/// <summary>
		/// Returns a vector whose components are negated.
		/// </summary>
		/// <param name="vector">The vecotr to be operated on</param>
		/// <returns>A vector whose components are negated</returns>
		public static Vector2D operator -(Vector2D vector)
		{
			return new Vector2D(-vector._X, -vector._Y);
		}

		/// <summary>
		/// Returns a vector whose components are negated.
		/// </summary>
		/// <param name="vector">The vecotr to be used</param>
		/// <returns>A vector whose components are negated</returns>
		public static Vector2D Negate(Vector2D vector)
		{
			return -vector;
		}

		/// <summary>
		/// Adds 2 vector componentwise.
		/// </summary>
		/// <param name="vector1">A vector</param>
		/// <param name="vector2">A vector</param>
		/// <returns>A vector containing the sum of both given vectors</returns>
		public static Vector2D operator +(Vector2D vector1, Vector2D vector2)
		{
			return new Vector2D(vector1._X + vector2._X,
								vector1._Y + vector2._Y);
		}

		/// <summary>
		/// Adds 2 vector componentwise.
		/// </summary>
		/// <param name="vector1">A vector</param>
		/// <param name="vector2">A vector</param>
		/// <returns>A vector containing the sum of both given vectors</returns>
		public static Vector2D Add(Vector2D vector1, Vector2D vector2)
		{
			return vector1 + vector2;
		}

		/// <summary>
		/// Adds a value to both components of a vector.
		/// </summary>
		/// <param name="vector">A vector</param>
		/// <param name="value">A value</param>
		/// <returns>A vector whose components are shifted by value</returns>
		public static Vector2D operator +(Vector2D vector, double value)
		{
			return new Vector2D(vector._X + value,
								vector._Y + value);
		}

		/// <summary>
		/// Adds a value to both components of a vector.
		/// </summary>
		/// <param name="vector">A vector</param>
		/// <param name="value">A value</param>
		/// <returns>A vector whose components are shifted by value</returns>
		public static Vector2D Add(Vector2D vector, double value)
		{
			return vector + value;
		}
		/// <summary>
		/// Substract the two given vectors of each other.
		/// </summary>
		/// <param name="vector1">A vector</param>
		/// <param name="vector2">A vector</param>
		/// <returns>The substracted vector</returns>
		public static Vector2D operator -(Vector2D vector1, Vector2D vector2)
		{
			return new Vector2D(vector1._X - vector2._X, 
								vector1._Y - vector2._Y);
		}

		/// <summary>
		/// Substract the two given vectors of each other.
		/// </summary>
		/// <param name="vector1">A vector</param>
		/// <param name="vector2">A vector</param>
		/// <returns>The substracted vector</returns>
		public static Vector2D Subtract(Vector2D vector1, Vector2D vector2)
		{
			return vector1 - vector2;
		}

		/// <summary>
		/// Subtracts both components of a vector by a given value.
		/// </summary>
		/// <param name="vector">A vector</param>
		/// <param name="value">A value</param>
		/// <returns>The substracted vector</returns>
		public static Vector2D operator -(Vector2D vector, double value)
		{
			return new Vector2D(vector._X - value,
								vector._Y - value);
		}

		/// <summary>
		/// Subtracts both components of a vector by a given value.
		/// </summary>
		/// <param name="vector">A vector</param>
		/// <param name="value">A value</param>
		/// <returns>The substracted vector</returns>
		public static Vector2D Subtract(Vector2D vector, double value)
		{
			return vector - value;
		}

		#endregion

		#region Binary Operators - Vectors with Values
		/// <summary>
		/// Scales a vector by a given value.
		/// </summary>
		/// <param name="vector">A vector</param>
		/// <param name="scale">A scale value</param>
		/// <returns>The scaled vector</returns>
		public static Vector2D operator *(Vector2D vector, double scale)
		{
			return new Vector2D(vector._X * scale,
								vector._Y * scale);
		}

		/// <summary>
		/// Scales a vector by a given value.
		/// </summary>
		/// <param name="vector">A vector</param>
		/// <param name="scale">A scale value</param>
		/// <returns>The scaled vector</returns>
		public static Vector2D Multiply(Vector2D vector, double scale)
		{
			return vector * scale;
		}

		/// <summary>
		/// Scales a vector by a given value.
		/// </summary>
		/// <param name="scale">A scale value</param>
		/// <param name="vector">A vector</param>
		/// <returns>The scaled vector</returns>
		public static Vector2D operator *(double scale, Vector2D vector)
		{
			return new Vector2D(vector._X * scale,
								vector._Y * scale);
		}

		/// <summary>
		/// Scales a vector by a given value.
		/// </summary>
		/// <param name="scale">A scale value</param>
		/// <param name="vector">A vector</param>
		/// <returns>The scaled vector</returns>
		public static Vector2D Multiply(double scale, Vector2D vector)
		{
			return vector * scale;
		}

		/// <summary>
		/// Divides a vector by a given value.
		/// </summary>
		/// <param name="vector">A vector</param>
		/// <param name="divisor">A divisor</param>
		/// <returns>The scaled vector</returns>
		public static Vector2D operator /(Vector2D vector, double divisor)
		{
			// Multiplies by the reciprocal, so the result can differ in the last bit from dividing
			// each component. A zero divisor gives an infinite factor, and zero components become
			// NaN: (1,0)/0 is (infinity, NaN).
			return vector * (1.0 / divisor);
		}

		/// <summary>
		/// Divides a vector by a given value.
		/// </summary>
		/// <param name="vector">A vector</param>
		/// <param name="divisor">A divisor</param>
		/// <returns>The scaled vector</returns>
		public static Vector2D Divide(Vector2D vector, double divisor)
		{
			return vector / divisor;
		}
		#endregion

		#region Vector methods
		/// <summary>
		/// Normalizes the specified vector, such that the given vectot is a unit vector
		/// in the same direction.
		/// </summary>
		/// <returns>The unit vector of the given vector</returns>
		public Vector2D UnitVector()
		{
			Vector2D newVector = this;
			double length = Length;
			// A zero-length vector is returned unchanged rather than divided by zero. A NaN length
			// also fails the test and is returned unchanged.
			if (length > 0.0) newVector /= length;
			return newVector;
		}

		/// <summary>
		/// Computes the dot product of two vectors.
		/// </summary>
		/// <param name="other">A vector</param>
		/// <returns>The dot product of both vectors: x*other.x+y*other.y</returns>
		public double Dot(Vector2D other)
		{
			return other._X * _X + other._Y * _Y;
		}

		/// <summary>
		/// Computes the cross product of two vectors, that is the z component
		/// of the cross product of both vectors extended into three dimensions.
		/// </summary>
		/// <param name="other">A vector</param>
		/// <returns>x*other.y-y*other.x</returns>
		public double Cross(Vector2D other)
		{
			return _X * other._Y - _Y * other._X;
		}

		/// <summary>
		/// Returns the length of the vector.
		/// </summary>
		public double Length
		{
			get
			{
				double n = LengthSquared;
				// A zero squared length returns zero without calling Math.Sqrt.
				if (n == 0.0) return 0.0;
				return Math.Sqrt(n);
			}
		}

		/// <summary>
		/// Returns the square of the length.
		/// </summary>
		public double LengthSquared
		{
			get
			{
				return _X * _X
					   + _Y * _Y;
			}
		}

		/// <summary>
		/// Returns true if the vector's length is exactly zero, both in x and y.
		/// </summary>
		public bool IsZeroLength
		{
			get
			{
				// Exact test with no tolerance. -0.0 counts as zero because -0.0 != 0.0 is false.
				if (X != 0.0) return false;
				if (Y != 0.0) return false;
				return true;
			}
		}

		/// <summary>
		/// Returns true if the square of the length of vector is less then or equal to
		/// Tolerances.LengthSquared.
		/// </summary>
		public bool IsZeroLengthWithinTolerance
		{
			// Compares squared values to avoid a square root. Tolerances.LengthSquared is expected
			// to be the square of the length tolerance.
			get { return LengthSquared <= Tolerances.LengthSquared; }
		}

		/// <summary>
		/// Returns true if this vector is parallel to the given vector.
		/// </summary>
		/// <param name="vector">A vector</param>
		/// <param name="angleTolerance">The tolerance to be used</param>
		/// <returns>True if the absolute dot product of both vectors is greater than or equal to
		/// the cosine of angleTolerance.</returns>
		public bool IsParallel(Vector2D vector, double angleTolerance)
		{
			// The raw dot product is compared with a cosine, which only means an angle when both
			// vectors have unit length. Longer vectors pass more easily: (2,0) and (0.6,0.8) give
			// 1.2, which passes even a zero tolerance. The absolute value counts opposite
			// directions as parallel too.
			double dot = Math.Abs((Dot(vector)));
			double ctol = Math.Cos(angleTolerance);
			if (dot >= ctol) return true;
			return false;
		}

		/// <summary>
		/// Returns true if this vector is parallel to the given vector.
		/// </summary>
		/// <param name="vector">A vector</param>
		/// <returns>True if the absolute dot product of both vectors is greater than or equal to
		/// the cosine of the default angle tolerance.</returns>
		public bool IsParallel(Vector2D vector)
		{
			double dot = Math.Abs((Dot(vector)));
			if (dot >= Tolerances.CosAngle) return true;
			return false;
		}

		/// <summary>
		/// Determines if this vector is orthogonal to a specified vector (perpendicular in 
		/// two-dimensions) within a specified tolerance.
		/// </summary>
		/// <param name="vector">The vector to test for orthogonality.</param>
		/// <param name="angleTolerance">Angle tolerance, in radians. The value of the angle
		/// tolerance must be equal to or greater than zero.</param>
		/// <returns>
		/// true if both vectors are orthogonal, otherwise false.</returns>
		/// <remarks>
		/// The user must provide an appropriate angle tolerance.
		/// </remarks>
		public bool IsOrthogonal(Vector2D vector, double angleTolerance)
		{
			double dot = Math.Abs((Dot(vector)));
			// cos(pi/2 - t) equals sin(t). With t = 0.01 the limit is about 0.0099998, so two unit
			// vectors pass when |dot| is no more than that. A negative t makes the limit negative,
			// and |dot| can then never pass. As with IsParallel, the test assumes unit vectors.
			double pihalf = (Math.PI / 2.0) - angleTolerance;
			double ctol = Math.Cos(pihalf);
			if (dot <= ctol) return true;
			return false;
		}

		/// <summary>
		/// Determines if this vector is orthogonal to a specified vector (perpendicular in 
		/// two-dimensions) within the tolerance specified by Tolerances.Angle.
		/// </summary>
		/// <param name="vector">The vector to test for orthogonality.</param>
		/// <returns>
		/// true if both vectors are orthogonal, otherwise false.</returns>
		public bool IsOrthogonal(Vector2D vector)
		{
			return IsOrthogonal(vector, Tolerances.Angle);
		}

		/// <summary>
		/// Returns a unit vector perpendicular to this vector, rotated by a quarter turn
		/// counterclockwise.
		/// </summary>
		/// <returns>The perpendicular unit vector, or the x axis for a zero vector.</returns>
		public Vector2D PerpendicularVector()
		{
			// A zero vector has no direction, so the x axis is returned instead of a NaN result
			// from UnitVector. Otherwise (-Y, X) is the quarter turn counterclockwise: (3,4) gives
			// (-4,3)/5 = (-0.8, 0.6).
			if ( X == 0.0 && Y == 0 ) return Vector2D.XAxis ;
			Vector2D pv = new Vector2D (-Y, X) ;
			return pv.UnitVector() ;
		}

		#endregion
	}

	#endregion
}
