using System;
using SelviZa.Exceptions;

namespace SelviZa.LinearAlgebra
{
	/// <summary>
	/// Represents vector.
	/// </summary>
	public struct Vector3D : ICloneable, IComparable, IComparable<Vector3D>, IEquatable<Vector3D>
	{
		#region Data

		/// <summary>
		/// Plain mutable fields in a struct: setting X, Y or Z on a copy leaves the vector it was
		/// copied from unchanged.
		/// </summary>
		private double _X;
		private double _Y;
		private double _Z;
		#endregion

		#region Properties

		/// <summary>
		/// Gets the X-component of the vector.
		/// </summary>
		public double X
		{
			get { return _X; }
			set { _X = value;}
		}

		/// <summary>
		/// Gets the Y-component of the vector.
		/// </summary>
		public double Y
		{
			get { return _Y; }
			set { _Y = value; }
		}

		/// <summary>
		/// Gets the Z-component of the vector.
		/// </summary>
		public double Z
		{
			get { return _Z; }
			set { _Z = value; }
		}

		/// <summary>
		/// Defines the X-axis unit vector.
		/// </summary>
		public static Vector3D XAxis 
		{ 
			// Each access builds a new vector, so a caller may modify the returned value without
			// affecting later calls.
			get { return new Vector3D(1, 0, 0); }
		}

		/// <summary>
		/// Defines the Y-axis unit vector.
		/// </summary>
		public static Vector3D YAxis
		{
			get { return new Vector3D(0, 1, 0); }
		}

		/// <summary>
		/// Defines the Z-axis unit vector.
		/// </summary>
		public static Vector3D ZAxis
		{
			get { return new Vector3D(0, 0, 1); }
		}

		/// <summary>
		/// Defines the null vector.
		/// </summary>
		public static Vector3D ZeroVector
		{
			get { return new Vector3D(0); }
		}

        /// <summary>
        /// Gets a random vector
        /// </summary>
        /// <param name="seed">the random seed</param>
        /// <returns>returns a random vector</returns>
        public static Vector3D Random(int seed)
        {
            // A fresh Random per call makes the result depend only on seed. The vector is
            // normalised unless all three draws are zero, in which case UnitVector returns the
            // zero vector.
            Random r = new Random(seed);
            Vector3D v = new Vector3D();
            for (int i = 0; i < 3; i++)
                v[i] = MathUtilities.RandomWithinRange(r, 1.0);
            return v.UnitVector();
        }
		#endregion

		#region Constructors

		/// <summary>
		/// Creates vector with all coordinates set to the same value
		/// </summary>
		/// <param name="value">Value of all coordinates</param>
		public Vector3D(double value)
		{
			this._X = this._Y = this._Z = value;
		}

		/// <summary>
		/// Creates a vector.
		/// </summary>
		/// <param name="x"><see cref="X"/></param>
		/// <param name="y"><see cref="Y"/></param>
		/// <param name="z"><see cref="Z"/></param>
		public Vector3D(double x, double y, double z)
		{
			this._X = x;
			this._Y = y;
			this._Z = z;
		}

		/// <summary>
		/// Creates a vector
		/// </summary>
		/// <param name="values">list of component values: (x, y, z)</param>
		public Vector3D(double[] values)
		{
			if(values == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			// Exactly three values are required; a longer array is rejected, not truncated.
			if(values.Length != 3)
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);

			_X = values[0];
			_Y = values[1];
			_Z = values[2];
		}
		/// <summary>
		/// Creates a vector
		/// </summary>
		/// <param name="values">array of component values</param>
		/// <param name="begin">index of first value in the array (x)</param>
		public Vector3D(double[] values, int begin)
		{
			if(values == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			
			// At least three values must remain from begin on; e.g. an array of length 5 accepts
			// begin up to 2.
			if(values.Length - begin < 3)
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);

			_X = values[begin];
			_Y = values[begin+1];
			_Z = values[begin+2];
		}
		#endregion

		#region Operator overloads

		/// <summary>
		/// Converts vector to point.
		/// </summary>
		/// <param name="vector">The vector to be converted.</param>
		/// <returns>Result of conversion.</returns>
		public static explicit operator Point3D (Vector3D vector)
		{
			Point3D point = new Point3D(vector._X, vector._Y, vector._Z);
			return point;
		}

		/// <summary>
		/// Converts vector to point.
		/// </summary>
		/// <param name="vector">The vector to be converted.</param>
		/// <returns>Result of conversion.</returns>
		public static Point3D ToPoint3D (Vector3D vector)
		{
			Point3D point = new Point3D(vector._X, vector._Y, vector._Z);
			return point;
		}

		/// <summary>
		/// Converts vector to single-precision vector.
		/// </summary>
		/// <param name="vector">The vector to be converted.</param>
		/// <returns>Result of conversion.</returns>
		public static explicit operator Vector3DFloat (Vector3D vector)
		{
			// Narrowing to float rounds each component to about 7 significant digits; magnitudes
			// beyond the float range become infinity.
			Vector3DFloat vectorFloat = new Vector3DFloat((float)vector._X, (float)vector._Y, (float)vector._Z);
			return vectorFloat;
		}

		/// <summary>
		/// Converts vector to single-precision vector.
		/// </summary>
		/// <param name="vector">The vector to be converted.</param>
		/// <returns>Result of conversion.</returns>
		public static Vector3DFloat ToVector3DFloat (Vector3D vector)
		{
			Vector3DFloat vectorFloat = new Vector3DFloat ((float)vector._X, (float)vector._Y, (float)vector._Z);
			return vectorFloat;
		}

		/// <summary>
		/// Compares two vectors.
		/// </summary>
		/// <param name="vector1">The first vector to compare.</param>
		/// <param name="vector2">The second vector to compare.</param>
		/// <returns>True if vectors are equal, otherwise false.</returns>
		public static bool operator == (Vector3D vector1, Vector3D vector2)
		{
			// Exact component comparison with no tolerance; measured or computed vectors need
			// EqualsWithinAbsoluteTolerance or EqualsWithinRelativeTolerance. Under IEEE rules a
			// vector holding NaN is not equal to itself.
			return (vector1._X == vector2._X) && (vector1._Y == vector2._Y) && (vector1._Z == vector2._Z); 
		}

		/// <summary>
		/// Compares two vectors.
		/// </summary>
		/// <param name="vector1">The first vector to compare.</param>
		/// <param name="vector2">The second vector to compare.</param>
		/// <returns>True if vectors are not equal, otherwise false.</returns>
		public static bool operator != (Vector3D vector1, Vector3D vector2)
		{
			return !(vector1 == vector2);
		}

		/// <summary>
		/// Compares two vectors.
		/// </summary>
		/// <param name="vector1">The first vector to compare.</param>
		/// <param name="vector2">The second vector to compare.</param>
		/// <returns>True if the first vector precedes the second one, comparing X, then Y, then Z.</returns>
		public static bool operator <(Vector3D vector1, Vector3D vector2)
		{
			// Lexicographic order: Y is only consulted when the X values are equal, and Z only
			// when X and Y both are. E.g. (1,9,9) < (2,0,0).
			if (vector1._X < vector2._X) return true;
			else if (vector1._X > vector2._X) return false;

			if (vector1._Y < vector2._Y) return true;
			else if (vector1._Y > vector2._Y) return false;
			
			if (vector1._Z < vector2._Z) return true;

			return false;

		}
		/// <summary>
		/// Compares two vectors.
		/// </summary>
		/// <param name="vector1">The first vector to compare.</param>
		/// <param name="vector2">The second vector to compare.</param>
		/// <returns>True if the first vector follows the second one, comparing X, then Y, then Z.</returns>
		public static bool operator >(Vector3D vector1, Vector3D vector2)
		{
			// Mirror of operator <, so two equal vectors are neither less nor greater than each
			// other.
			if (vector1._X < vector2._X) return false;
			else if (vector1._X > vector2._X) return true;

			if (vector1._Y < vector2._Y) return false;
			else if (vector1._Y > vector2._Y) return true;

			if (vector1._Z > vector2._Z) return true;

			return false;
		}
		/// <summary>
		/// Checks whether vector equals to another vector within given absolute tolerance
		/// </summary>
		/// <param name="other">Other vector</param>
		/// <param name="tolerance">absolute tolerance</param>
		/// <returns>true if equals, otherwise false</returns>
		public bool EqualsWithinAbsoluteTolerance(Vector3D other, double tolerance)
		{
			// Each component is tested on its own, as a box rather than a distance: (0,0,0) and
			// (t,t,t) pass with tolerance t although they are sqrt(3)*t apart. A difference
			// exactly equal to tolerance still passes.
			for (int i = 0; i < 3; i++)
			{
				double difference = Math.Abs(this[i] - other[i]);
				if (difference > tolerance)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Checks whether vector equals to another vector within accepted absolute tolerance
		/// <see cref="Tolerances.Length"/>
		/// </summary>
		/// <param name="other">Other vector</param>
		/// <returns>true if equals, otherwise false</returns>
		public bool EqualsWithinAbsoluteTolerance(Vector3D other)
		{
			return EqualsWithinAbsoluteTolerance(other, Tolerances.Length);
		}

		/// <summary>
		/// Checks whether vector equals to another vector within given relative tolerance
		/// </summary>
		/// <param name="other">Other vector</param>
		/// <param name="epsilon">relative tolerance</param>
		/// <returns>true if equals, otherwise false</returns>
		public bool EqualsWithinRelativeTolerance(Vector3D other, double epsilon)
		{
			// The absolute tolerance scales with the largest component magnitude of either vector.
			// E.g. (100,0,0) against (100.05,0,0) with epsilon 0.001 gives tolerance 0.10005 and
			// passes. Two zero vectors give tolerance 0, so only exact equality passes.
			double max = 0;
			for (int i = 0; i < 3; i++)
			{
				max = Math.Max(max, Math.Abs(this[i]));
				max = Math.Max(max, Math.Abs(other[i]));
			}
			double absoluteTolerance = max * epsilon;

			return EqualsWithinAbsoluteTolerance(other, absoluteTolerance);
		}

		/// <summary>
		/// Checks whether vector equals to another vector within accepted relative tolerance
		/// <see cref="Tolerances.Epsilon"/>
		/// </summary>
		/// <param name="other">Other vector</param>
		/// <returns>true if equals, otherwise false</returns>
		public bool EqualsWithinRelativeTolerance(Vector3D other)
		{
			return EqualsWithinRelativeTolerance(other, Tolerances.Epsilon);
		}
		#endregion

		#region System.Object overrides

		/// <summary>
		/// Returns a <see cref="String"/> that represents the vector.
		/// </summary>
		/// <returns>String, containing coordinates of this vector formatted accordingly.</returns>
		public override string ToString()
		{
			return StringTable.Vector3DFormat(_X, _Y, _Z);
		}

		/// <summary>
		/// Compares two objects.
		/// </summary>
		/// <param name="obj">Compared object.</param>
		/// <returns>True if given object is vector and it contains same values.</returns>
		public override bool Equals (object obj)
		{
			if (obj is Vector3D)
			{
				return this.Equals((Vector3D)obj);
			}
			return false;
		}
		/// <summary>
		/// Gets the hash code of vector.
		/// </summary>
		/// <returns>Hash code of vector.</returns>
		public override int GetHashCode ()
		{
			// XOR of the component hashes: permutations of the same components, such as (1,2,3)
			// and (3,2,1), always produce the same hash.
			return _X.GetHashCode() ^ _Y.GetHashCode() ^ _Z.GetHashCode();
		}
		#endregion

		#region ICloneable method

		/// <summary>
		/// Creates copy of the vector.
		/// </summary>
		/// <returns>The cloned vector.</returns>
		public object Clone()
		{
			Vector3D vector = new Vector3D(X, Y, Z);
			return vector;
		}
		#endregion

		#region IComparable method

		/// <summary>
		/// Compares to another object.
		/// </summary>
		/// <param name="obj">Another object.</param>
		/// <returns>1 - if this is greater than another object.
		/// -1 - if this is smaller than another object.
		/// 0 - if the objects are equal.</returns>
		public int CompareTo (object obj)
		{
			// Any argument that is not a Vector3D, including null, throws instead of returning a
			// sort position.
			if (obj is Vector3D)
				return CompareTo((Vector3D)obj);

			throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.WrongType);
		}

		#endregion

		#region IComparable<Vector3D> Members

		/// <summary>
		/// Compares to another vector.
		/// </summary>
		/// <param name="other">Another vector.</param>
		/// <returns>1 - if this is greater than another vector.
		/// -1 - if this is smaller than another vector.
		/// 0 - if the vectors are equal.</returns>
		public int CompareTo(Vector3D other)
		{
			if (_X < other._X) return -1;
			else if (_X > other._X) return 1;

			if (_Y < other._Y) return -1;
			else if (_Y > other._Y) return 1;

			if (_Z < other._Z) return -1;
			else if (_Z > other._Z) return 1;

			return 0;
		}

		#endregion

		#region IEquatable<Vector3D>

		/// <summary>
		/// Compares to another vector.
		/// </summary>
		/// <param name="other">Another vector.</param>
		/// <returns>true - if this equals another vector.
		/// else - false.</returns>
		public bool Equals(Vector3D other)
		{
			return this == other;
		}

		#endregion

		#region Indexer

		/// <summary>
		/// Gets or sets coordinate by index
		/// </summary>
		public double this[int index]
		{
			get
			{
				// Any index other than 0 or 1, including negative values and values above 2, reads
				// Z.
				switch (index)
				{
					case 0: return _X;
					case 1: return _Y;
					default: return _Z;
				}
			}
			set
			{
				// As in the getter, any index other than 0 or 1 writes Z.
				if (index == 0)
					_X = value;
				else if (index == 1)
					_Y = value;
				else
					_Z = value;
			}
		}
		#endregion

		#region Vector arithmetic

		/// <summary>
		/// Gets the negated vector
		/// </summary>
		/// <param name="vector">Vector to be negated.</param>
		/// <returns>The resulting vector.</returns>
		public static Vector3D operator -(Vector3D vector)
		{
			return new Vector3D(-vector._X, -vector._Y, -vector._Z);
		}

		/// <summary>
		/// Gets the negated vector
		/// </summary>
		/// <param name="vector">Vector to be negated.</param>
		/// <returns>The resulting vector.</returns>
		public static Vector3D Negate(Vector3D vector)
		{
			return -vector;
		}

		/// <summary>
		/// Adds two vectors
		/// </summary>
		/// <param name="vector1">First source vector.</param>
		/// <param name="vector2">Second source vector.</param>
		/// <returns>The resulting vector.</returns>
		public static Vector3D operator +(Vector3D vector1, Vector3D vector2)
		{
			return new Vector3D(vector1._X + vector2._X, vector1._Y + vector2._Y, vector1._Z + vector2._Z);
		}

		/// <summary>
		/// Adds two vectors
		/// </summary>
		/// <param name="vector1">First source vector.</param>
		/// <param name="vector2">Second source vector.</param>
		/// <returns>The resulting vector.</returns>
		public static Vector3D Add(Vector3D vector1, Vector3D vector2)
		{
			return vector1 + vector2;
		}

		/// <summary>
		/// Adds vector with value (scalar)
		/// </summary>
		/// <param name="vector">Vector</param>
		/// <param name="value">Value (scalar)</param>
		/// <returns>The resulting vector.</returns>
		public static Vector3D operator +(Vector3D vector, double value)
		{
			return new Vector3D(vector._X + value, vector._Y + value, vector._Z + value);
		}

		/// <summary>
		/// Adds vector with value (scalar)
		/// </summary>
		/// <param name="vector">Vector</param>
		/// <param name="value">Value (scalar)</param>
		/// <returns>The resulting vector.</returns>
		public static Vector3D Add(Vector3D vector, double value)
		{
			return vector + value;
		}
		/// <summary>
		/// Subtracts two vectors
		/// </summary>
		/// <param name="vector1">First source vector.</param>
		/// <param name="vector2">Second source vector.</param>
		/// <returns>The resulting vector.</returns>
		public static Vector3D operator -(Vector3D vector1, Vector3D vector2)
		{
			return new Vector3D(vector1._X - vector2._X, vector1._Y - vector2._Y, vector1._Z - vector2._Z);
		}

		/// <summary>
		/// Subtracts two vectors
		/// </summary>
		/// <param name="vector1">First source vector.</param>
		/// <param name="vector2">Second source vector.</param>
		/// <returns>The resulting vector.</returns>
		public static Vector3D Subtract(Vector3D vector1, Vector3D vector2)
		{
			return vector1 - vector2;
		}

		/// <summary>
		/// Subtracts value (scalar) from vector
		/// </summary>
		/// <param name="vector">Vector</param>
		/// <param name="value">Value (scalar)</param>
		/// <returns>The resulting vector.</returns>
		public static Vector3D operator -(Vector3D vector, double value)
		{
			return new Vector3D(vector._X - value, vector._Y - value, vector._Z - value);
		}

		/// <summary>
		/// Subtracts value (scalar) from vector
		/// </summary>
		/// <param name="vector">Vector</param>
		/// <param name="value">Value (scalar)</param>
		/// <returns>The resulting vector.</returns>
		public static Vector3D Subtract(Vector3D vector, double value)
		{
			return vector - value;
		}

		/// <summary>
		/// Multiplies vector with a scalar value
		/// </summary>
		/// <param name="vector">Vector</param>
		/// <param name="scale">Scalar value</param>
		/// <returns>The resulting vector.</returns>
		public static Vector3D operator *(Vector3D vector, double scale)
		{
			return new Vector3D(vector._X * scale, vector._Y * scale, vector._Z * scale);
		}

		/// <summary>
		/// Multiplies vector with a scalar value
		/// </summary>
		/// <param name="vector">Vector</param>
		/// <param name="scale">Scalar value</param>
		/// <returns>The resulting vector.</returns>
		public static Vector3D Multiply(Vector3D vector, double scale)
		{
			return vector * scale;
		}

		/// <summary>
		/// Multiplies vector with a scalar value
		/// </summary>
		/// <param name="scale">Scalar value</param>
		/// <param name="vector">Vector</param>
		/// <returns>The resulting vector.</returns>
		public static Vector3D operator *(double scale, Vector3D vector)
		{
			return new Vector3D(vector._X * scale, vector._Y * scale, vector._Z * scale);
		}

		/// <summary>
		/// Multiplies vector with a scalar value
		/// </summary>
		/// <param name="scale">Scalar value</param>
		/// <param name="vector">Vector</param>
		/// <returns>The resulting vector.</returns>
		public static Vector3D Multiply(double scale, Vector3D vector)
		{
			return vector * scale;
		}

		/// <summary>
		/// Divides vector by a scalar value
		/// </summary>
		/// <param name="vector">Vector</param>
		/// <param name="divisor">Divisor (scalar value)</param>
		/// <returns>The resulting vector.</returns>
		public static Vector3D operator /(Vector3D vector, double divisor)
		{
			// Implemented as multiplication by the reciprocal: a divisor of 0 gives infinite
			// components (NaN where a component is 0) rather than throwing, and results can differ
			// from per-component division in the last bit.
			return vector * (1/divisor);
		}

		/// <summary>
		/// Divides vector by a scalar value
		/// </summary>
		/// <param name="vector">Vector</param>
		/// <param name="divisor">Divisor (scalar value)</param>
		/// <returns>The resulting vector.</returns>
		public static Vector3D Divide(Vector3D vector, double divisor)
		{
			return vector / divisor;
		}

		#endregion

		#region Misc vector operations

		/// <summary>
		/// Scales the vector to get a unit vector.
		/// </summary>
		/// <remarks>
		/// The result is a copy of the current vector.
		/// </remarks>
		/// <returns>The resulting unit vector.</returns>
		public Vector3D UnitVector()
		{
			Vector3D result = this;
			double length = this.Length;
			if (length>0) // unit vector of a null vector is a null vector
				result /= length;
			return result;
		}

		/// <summary>
		/// Calculates the dot product
		/// </summary>
		/// <param name="other">Vector to compute dot product with</param>
		/// <returns>The resulting dot product</returns>
		public double Dot(Vector3D other)
		{
			return other._X * _X + other._Y * _Y + other._Z * _Z;
		}

		public double Dot(Point3D point)
		{
			return point.X * _X + point.Y * _Y + point.Z * _Z;
		}

		/// <summary>
		/// Calculates the cross product
		/// </summary>
		/// <param name="other">Vector to compute cross product with</param>
		/// <returns>The resulting cross-product vector</returns>
		public Vector3D Cross(Vector3D other)
		{
			// Right-handed cross product: XAxis.Cross(YAxis) gives ZAxis. The result is the zero
			// vector when the inputs are parallel or either one is zero.
			return new Vector3D(
				_Y * other._Z - _Z * other._Y,
				_Z * other._X - _X * other._Z,
				_X * other._Y - _Y * other._X);
		}

		/// <summary>
		/// Calculates the outer product
		/// </summary>
		/// <param name="other">Vector to compute outer product with</param>
		/// <returns>The resulting outer-product matrix</returns>
		public Matrix3x3 OuterProduct(Vector3D other)
		{
			// Entry [i,j] is this[i] * other[j]; e.g. (1,2,3) with (4,5,6) gives entries [1,0..2]
			// of 8, 10 and 12.
			Matrix3x3 result = new Matrix3x3();
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
					result[i,j] = this[i] * other[j];
			}
			return result;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the largest component
		/// </summary>
		public double LargestComponent
		{
			// Signed maximum: (-5,1,2) gives 2, not -5; LargestAbsoluteComponent compares
			// magnitudes.
			get { return (Math.Max(Math.Max(X, Y), Z)); }
		}

		/// <summary>
		/// Gets the largest absolute component
		/// </summary>
		public double LargestAbsoluteComponent
		{
			get { return (Math.Max(Math.Max(Math.Abs(X), Math.Abs(Y)), Math.Abs(Z))); }
		}

		/// <summary>
		/// Gets the index of the largest magnitude component
		/// </summary>
		public int LargestMagnitudeIndex
		{
			get
			{
				double X = Math.Abs(this.X);
				double Y = Math.Abs(this.Y);
				double Z = Math.Abs(this.Z);

				// Ties favour the lower index: (3,-3,1) gives 0, (0,2,2) gives 1, and the zero
				// vector gives 0.
				if(X >= Y && X >= Z)
					return 0;

				if(Y >= Z)
					return 1;
				
				return 2;
			}
		}

		/// <summary>
		/// Gets the index of the smallest magnitude component
		/// </summary>
		public int SmallestMagnitudeIndex
		{
			get
			{
				double X = Math.Abs(this.X);
				double Y = Math.Abs(this.Y);
				double Z = Math.Abs(this.Z);

				// Ties again favour the lower index: (1,1,5) gives 0, and the zero vector gives 0.
				if (X <= Y && X <= Z)
					return 0;

				if (Y <= Z)
					return 1;

				return 2;
			}
		}

		/// <summary>
		/// Gets the smallest component
		/// </summary>
		public double SmallestComponent
		{
			get { return (Math.Min(Math.Min(X, Y), Z)); }
		}

		/// <summary>
		/// Gets the length (L2 norm) of the vector.
		/// </summary>
		/// <returns>The Euclidean norm</returns>
		public double Length 
		{ 
			get
			{
				double lengthSq = LengthSquared;
				if (lengthSq==0) // for speed, prevent sqrt(0)
					return 0;
				return Math.Sqrt(lengthSq);
			}
		}

		/// <summary>
		/// Gets the squared length (L2 norm) of the vector.
		/// </summary>
		/// <returns>The squared Euclidean norm</returns>
		public double LengthSquared 
		{ 
			// Squaring overflows to infinity for components above about 1.3e154, which also makes
			// Length infinite.
			get {return (_X * _X + _Y * _Y + _Z * _Z);} 
		}

		/// <summary>
		/// Gets whether vector is zero length
		/// </summary>
		public bool IsZeroLength
		{
			// Exact test, where -0.0 counts as zero; computed vectors usually need
			// IsZeroLengthWithinTolerance.
			get { return (X == 0 && Y == 0 && Z == 0);}
		}

		/// <summary>
		/// Gets whether vector is zero length within tolerance <see cref="Tolerances.Length"/>
		/// </summary>
		public bool IsZeroLengthWithinTolerance
		{
			// Compares squared lengths so no square root is needed.
			get { return (LengthSquared <= Tolerances.LengthSquared); }
		}
		#endregion

		#region Other services

		/// <summary>
		/// Calculates the angle in unit of RAD [0,PI] between two vectors
		/// </summary>
		/// <param name="vector">Vector to calculate angle with</param>
		/// <returns>double, the angle in unit of RAD</returns>
		public double AngleWith(Vector3D vector)
		{
			// if one vector is zero length, the angle is null
			double Lhs2 = Length;
			// Both lengths are checked against MathUtilities' tolerance before dividing, so a
			// near-zero vector yields 0 instead of a division by a tiny length.
			if(MathUtilities.EqualsWithinAbsoluteTolerance(Lhs2,0))
				return 0;

			double Rhs2 = vector.Length;
			if(MathUtilities.EqualsWithinAbsoluteTolerance(Rhs2,0))
				return 0;

			// The dot product is divided by each length in turn; e.g. (1,0,0) and (1,1,0) give dot
			// 1, lengths 1 and 1.414, cosine 0.707 and angle PI/4.
			double res = Dot(vector) / Lhs2 / Rhs2;
			res = Math.Max(-1.0, Math.Min(1.0, res));
			return Math.Acos(res);
		}

		/// <summary>
		/// Checks if vector is parallel within given angle tolerance
		/// </summary>
		/// <param name="vector">Vector for check</param>
		/// <param name="angleTolerance">Angel tolerance</param>
		/// <returns>True if parallel within tolerance</returns>
		public bool IsParallel(Vector3D vector, double angleTolerance)
		{
			// The dot product stands in for the cosine, which holds only when both vectors have
			// unit length. Taking the absolute value makes opposite directions count as parallel.
			// E.g. angleTolerance 0.01 rad gives minCos of about 0.99995.
			double cos = Math.Abs(this.Dot(vector));
			double minCos = Math.Cos(angleTolerance);

			if (cos >= minCos)
				return true;

			return false;
		}

		/// <summary>
		/// Checks if vector is parallel within accepted angle tolerance <see cref="Tolerances.Angle"/>
		/// </summary>
		/// <param name="vector">Vector for check</param>
		/// <returns>True if parallel within tolerance</returns>
		public bool IsParallel(Vector3D vector)
		{
			// Same unit-length requirement and sign-insensitivity as the overload above, with
			// Tolerances.CosAngle as the threshold.
			double cos = Math.Abs(this.Dot(vector));

			if (cos >= Tolerances.CosAngle)
				return true;

			return false;
		}

		/// <summary>
		/// Checks if vector is orthogonal within given angle tolerance
		/// </summary>
		/// <param name="vector">Vector for check</param>
		/// <param name="angleTolerance">Angel tolerance</param>
		/// <returns>True if orthogonal within tolerance</returns>
		public bool IsOrthogonal(Vector3D vector, double angleTolerance)
		{
			// orthogonal vectors are perpendicular by 90 degrees.
			// computed scalar product (cos between both vectors) must be in direct relation to
			// tolerance angle.
			// For example,
			// angleTolerance = .1 degree
			// orthogonalAngle = 89.9 degree
			// and cos(orthogonalAngle) = 0.00157, such that 
			// -0.00157 < cos(.9) < 0.00157

			double cos = Math.Abs(this.Dot(vector));

			// The threshold is cos(PI/2 - tolerance), which equals sin(tolerance); e.g. tolerance
			// 0.001 rad allows a dot product of up to about 0.001 in magnitude. Inputs are again
			// expected to be unit vectors.
			double orthogonalAngle = Math.PI / 2.0 - angleTolerance;
			double orthogonalTolerance = Math.Cos(orthogonalAngle);

			if (cos <= orthogonalTolerance)
				return true;

			return false;
		}

		/// <summary>
		/// Checks if vector is orthogonal within accepted angle tolerance
		/// </summary>
		/// <param name="vector">Vector for check</param>
		/// <returns>True if orthogonal within tolerance</returns>
		public bool IsOrthogonal(Vector3D vector)
		{
			return IsOrthogonal(vector, Tolerances.Angle);
		}

		/// <summary>
		/// Returns a unit vector perpendicular to this vector
		/// </summary>
		/// <returns>The resulting vector.</returns>
		/// <remarks>If the length of this vector is zero an arbitrary perpendicular vector is returned</remarks>
		public Vector3D PerpendicularVector()
		{
			int i, j, k;
			// i indexes the smallest-magnitude component and k the largest. Putting this[i] at k
			// and -this[k] at i gives a dot product of this[k]*this[i] - this[i]*this[k] = 0. E.g.
			// (1,2,3) gives (-3,0,1).
			SortIndexesByAbsValue(out i, out j, out k);

			Vector3D perpendicular = new Vector3D(0);
			perpendicular[k] = this[i];
			perpendicular[i] = -this[k];

			// This can only happen when this[k] is zero, and k holds the largest magnitude, so
			// only for the zero vector; the axis at index i (the X axis) is then returned.
			if(perpendicular.IsZeroLength)
				perpendicular[i] = 1;

			return perpendicular.UnitVector();
		}

		/// <summary>
		/// Returns a unit vector perpendicular to this vector whose largest magnitude
		/// component is positive
		/// </summary>
		/// <returns>The resulting vector.</returns>
		/// <remarks>If the length of this vector is zero the X-axis unit vector is returned</remarks>
		public Vector3D PerpendicularVectorAligned()
		{
			// The X axis survives the loop only when every cross product is zero, which happens
			// only for the zero vector.
			Vector3D perpendicular = Vector3D.XAxis;
			double maxMagnitude = 0;

			// test the cross products with each coordinate axis and pick the best fit
			for (int i = 0; i < 3; i++)
			{
				Vector3D referenceAxis = Vector3D.ZeroVector;
				// Axes are tried in order Z, Y, X; a candidate replaces the current pick only with
				// a strictly larger component, so a tie keeps the earlier axis.
				referenceAxis[2-i] = 1; // Use a different reference axis for each test

				// searched vector can be found with cross product
				Vector3D cross = this.Cross(referenceAxis);

				// we want a unit vector
				Vector3D unitCross = cross.UnitVector();

				// always pick the vector with the largest absolute component
				double newMagnitude = unitCross.LargestAbsoluteComponent;
				if (newMagnitude > maxMagnitude)
				{
					maxMagnitude = newMagnitude;
					perpendicular = unitCross;
				}
			}

			// the largest magnitude component of the result should always be positive
			if (perpendicular[perpendicular.LargestMagnitudeIndex] < 0)
				perpendicular = -perpendicular;

			return perpendicular;
		}

		/// <summary>
		/// Sorts indexes by absolute value of corresponding coordinates
		/// </summary>
		/// <param name="i">index corresponding to the smallest absolute value</param>
		/// <param name="j">index corresponding to the middle absolute value</param>
		/// <param name="k">index corresponding to the largest absolute value</param>
		private void SortIndexesByAbsValue(out int i, out int j, out int k)
		{
			// Ties keep the lower index first: (1,1,1) gives i=0, j=1, k=2.
			double absX = Math.Abs(_X);
			double absY = Math.Abs(_Y);
			double absZ = Math.Abs(_Z);

			if (absX <= absY)
			{
				if (absX <= absZ)
				{
					i = 0;
					j = (absY <= absZ) ? 1 : 2;
				}
				else
				{
					i = 2;
					j = 0;
				}
			}
			else
			{
				if (absY <= absZ)
				{
					i = 1;
					j = (absX <= absZ) ? 0 : 2;
				}
				else
				{
					i = 2;
					j = 1;
				}
			}
			// The three indexes sum to 0+1+2 = 3, so k is whichever index is left.
			k = 3 - i - j;
		}
		#endregion
	}
}
