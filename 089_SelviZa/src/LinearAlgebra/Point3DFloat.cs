using System;


using SelviZa.Exceptions;

namespace SelviZa.LinearAlgebra
{
	/// <summary>
	/// Point represents a coordinate triplet in tree-dimensional space with float-type coordinates.
	/// </summary>
	[Serializable]
	public struct Point3DFloat : ICloneable, IComparable, IComparable<Point3DFloat>, IEquatable<Point3DFloat>
	{
		#region Data

		private float _X;
		private float _Y;
		private float _Z;
		#endregion

		#region Properties

		/// <summary>
		/// Gets the X-component of the point.
		/// </summary>
		public float X
		{
			get { return _X; }
			set { _X = value; }
		}

		/// <summary>
		/// Gets the Y-component of the point.
		/// </summary>
		public float Y
		{
			get { return _Y; }
			set { _Y = value; }
		}

		/// <summary>
		/// Gets the Z-component of the point.
		/// </summary>
		public float Z
		{
			get { return _Z; }
			set { _Z = value; }
		}

        /// <summary>
        /// Gets a random point
        /// </summary>
        /// <param name="seed">the random seed</param>
        /// <param name="magnitude">the range of the random coordinates</param>
        /// <returns>returns a random point</returns>
        public static Point3DFloat Random(int seed, double magnitude)
        {
            // A fresh Random per call makes the result depend only on seed. Unlike Vector3D.Random
            // the result is not normalised; each component is narrowed to float after being drawn.
            Random r = new Random(seed);
            Point3DFloat v = new Point3DFloat();
            for(int i=0;i< 3;i++)
                v[i] = (float)MathUtilities.RandomWithinRange(r, magnitude);
            return v;
        }
		#endregion
		
		#region Constructors

		/// <summary>
		/// Creates point with all coordinates set to the same value
		/// </summary>
		/// <param name="value">Value of all coordinates</param>
		public Point3DFloat(float value)
		{
			this._X = this._Y = this._Z = value;
		}

		/// <summary>
		/// Creates a point.
		/// </summary>
		/// <param name="x"><see cref="X"/></param>
		/// <param name="y"><see cref="Y"/></param>
		/// <param name="z"><see cref="Z"/></param>
		public Point3DFloat(float x, float y, float z)
		{
			this._X = x;
			this._Y = y;
			this._Z = z;
		}
		
		/// <summary>
		/// Creates a point
		/// </summary>
		/// <param name="values">array of component values</param>
		public Point3DFloat(float[] values)
		{
			if( values == null )
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			// Exactly three values are required; a longer array is rejected, not truncated.
			if( values.Length != 3 )
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);

			_X = values[0];
			_Y = values[1];
			_Z = values[2];
		}
		#endregion

		#region Operator overloads

		/// <summary>
		/// Converts single-precision point to double-precision point.
		/// </summary>
		/// <param name="point">The point to convert.</param>
		/// <returns>Result of conversion.</returns>
		public static implicit operator Point3D (Point3DFloat point)
		{
			// Widening to double is exact but keeps the float rounding; e.g. 0.1f becomes
			// 0.100000001490116.
			Point3D pointDouble = new Point3D((double)point._X, (double)point._Y, (double)point._Z);
			return pointDouble;
		}

		/// <summary>
		/// Converts single-precision point to double-precision point.
		/// </summary>
		/// <param name="point">The point to convert.</param>
		/// <returns>Result of conversion.</returns>
		public static Point3D ToPoint3D (Point3DFloat point)
		{
			Point3D pointDouble = new Point3D((double)point._X, (double)point._Y, (double)point._Z);
			return pointDouble;
		}

		/// <summary>
		/// Converts point to vector.
		/// </summary>
		/// <param name="point">The point to be converted.</param>
		/// <returns>Result of conversion.</returns>
		public static explicit operator Vector3DFloat (Point3DFloat point)
		{
			// Components are copied unchanged, so the point and the vector hold the same
			// coordinates.
			Vector3DFloat vector = new Vector3DFloat(point.X, point.Y, point.Z);
			return vector;
		}

		/// <summary>
		/// Converts point to vector.
		/// </summary>
		/// <param name="point">The point to be converted.</param>
		/// <returns>Result of conversion.</returns>
		public static Vector3DFloat ToVector3DFloat (Point3DFloat point)
		{
			Vector3DFloat vector = new Vector3DFloat(point._X, point._Y, point._Z);
			return vector;
		}

		/// <summary>
		/// Compares two points.
		/// </summary>
		/// <param name="point1">The first point to compare.</param>
		/// <param name="point2">The second point to compare.</param>
		/// <returns>True if dimensions are equal, otherwise false.</returns>
		public static bool operator == (Point3DFloat point1, Point3DFloat point2)
		{
			// Exact comparison with no tolerance; NaN components make a point unequal to itself.
			return (point1._X == point2._X) && (point1._Y == point2._Y) && (point1._Z == point2._Z);
		}

		/// <summary>
		/// Compares two points.
		/// </summary>
		/// <param name="point1">The first point to compare.</param>
		/// <param name="point2">The second point to compare.</param>
		/// <returns>True if dimensions are not equal, otherwise false.</returns>
		public static bool operator != (Point3DFloat point1, Point3DFloat point2)
		{
			return !(point1 == point2);
		}

		/// <summary>
		/// Compares two points.
		/// </summary>
		/// <param name="point1">The first point to compare.</param>
		/// <param name="point2">The second point to compare.</param>
		/// <returns>True if the first point precedes the second one, comparing X, then Y, then Z.</returns>
		public static bool operator <(Point3DFloat point1, Point3DFloat point2)
		{
			// Lexicographic order: Y is only consulted when the X values are equal, and Z only
			// when X and Y both are.
			if (point1._X < point2._X) return true;
			else if (point1._X > point2._X) return false;

			if (point1._Y < point2._Y) return true;
			else if (point1._Y > point2._Y) return false;

			if (point1._Z < point2._Z) return true;

			return false;

		}
		/// <summary>
		/// Compares two points.
		/// </summary>
		/// <param name="point1">The first point to compare.</param>
		/// <param name="point2">The second point to compare.</param>
		/// <returns>True if the first point follows the second one, comparing X, then Y, then Z.</returns>
		public static bool operator >(Point3DFloat point1, Point3DFloat point2)
		{
			// Mirror of operator <, so two equal points are neither less nor greater than each
			// other.
			if (point1._X < point2._X) return false;
			else if (point1._X > point2._X) return true;

			if (point1._Y < point2._Y) return false;
			else if (point1._Y > point2._Y) return true;

			if (point1._Z > point2._Z) return true;

			return false;
		}
		/// <summary>
		/// Checks whether point equals to another point within given absolute tolerance
		/// </summary>
		/// <param name="other">Other point</param>
		/// <param name="tolerance">absolute tolerance</param>
		/// <returns>true if equals, otherwise false</returns>
		public bool EqualsWithinAbsoluteTolerance(Point3DFloat other, float tolerance)
		{
			for (int i = 0; i < 3; i++)
			{
				// The difference is formed in single precision. Each component is tested on its
				// own, and a difference exactly equal to tolerance still passes.
				float difference = (float) Math.Abs(this[i] - other[i]);
				if (difference > tolerance)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Checks whether point equals to another point within accepted absolute tolerance
		/// <see cref="Tolerances.Length"/>
		/// </summary>
		/// <param name="other">Other point</param>
		/// <returns>true if equals, otherwise false</returns>
		public bool EqualsWithinAbsoluteTolerance(Point3DFloat other)
		{
			// Tolerances.Length is narrowed to float, so the tolerance used is rounded to single
			// precision.
			return EqualsWithinAbsoluteTolerance(other, (float) Tolerances.Length);
		}

		/// <summary>
		/// Checks whether point equals to another point within given relative tolerance
		/// </summary>
		/// <param name="other">Other point</param>
		/// <param name="epsilon">relative tolerance</param>
		/// <returns>true if equals, otherwise false</returns>
		public bool EqualsWithinRelativeTolerance(Point3DFloat other, float epsilon)
		{
			// The tolerance scales with the largest component magnitude across both points; e.g.
			// (10,0,0) and (10.001,0,0) with epsilon 1e-4 give a tolerance of about 0.0010001 and
			// pass.
			float max = 0;
			for (int i = 0; i < 3; i++)
			{
				max = (float) Math.Max(max, Math.Abs(this[i]));
				max = (float) Math.Max(max, Math.Abs(other[i]));
			}
			float absoluteTolerance = max * epsilon;

			return EqualsWithinAbsoluteTolerance(other, absoluteTolerance);
		}

		/// <summary>
		/// Checks whether point equals to another point within accepted relative tolerance
		/// <see cref="Tolerances.EpsilonFloat"/>
		/// </summary>
		/// <param name="other">Other point</param>
		/// <returns>true if equals, otherwise false</returns>
		public bool EqualsWithinRelativeTolerance(Point3DFloat other)
		{
			// Defaults to Tolerances.EpsilonFloat, not the Tolerances.Epsilon used by Vector3D.
			return EqualsWithinRelativeTolerance(other, Tolerances.EpsilonFloat);
		}
		#endregion

		#region System.Object overrides
		/// <summary>
		/// Returns a <see cref="String"/> that represents the point.
		/// </summary>
		/// <returns>String, containing coordinates of this point formatted accordingly.</returns>
		public override string ToString()
		{
			return StringTable.Point3DFloatFormat (_X, _Y, _Z);
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"></see> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="T:System.Object"></see> to compare to this instance.</param>
		/// <returns>
		/// <b>true</b> if the specified <see cref="T:System.Object"></see> is equal to this instance; otherwise, <b>false</b>.
		/// </returns>
		public override bool Equals (object obj)
		{
			if (obj is Point3DFloat)
				return this.Equals((Point3DFloat)obj);
			return false;
		}
		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
		/// </returns>
		public override int GetHashCode ()
		{
			// XOR of the component hashes: permutations of the same components always produce the
			// same hash.
			return _X.GetHashCode () ^ _Y.GetHashCode () ^ _Z.GetHashCode ();
		}
		#endregion

		#region ICloneable method

		/// <summary>
		/// Creates copy of the point.
		/// </summary>
		/// <returns>The cloned point.</returns>
		public object Clone()
		{
			Point3DFloat point = new Point3DFloat(this.X, this.Y, this.Z);
			return point;
		}
		#endregion

		#region IComparable method

		/// <summary>
		/// Compares this instance to a specified <see cref="T:System.Object"></see> and indicates whether this instance precedes, follows, or appears in the same position in the sort order as the specified <see cref="T:System.Object"></see>.
		/// </summary>
		/// <param name="obj">An <see cref="T:System.Object"></see> to compare to this instance.</param>
		/// <returns>
		/// A signed number indicating the relative values of this instance and <i>obj</i>.
		/// Value Meaning Less than zero This instance precedes <i>obj</i> in the sort order.
		/// Zero This instance occurs in the same position in the sort order as <i>obj</i>.
		/// Greater than zero This instance follows <i>obj</i> in the sort order.
		/// </returns>
		/// <exception cref="IllegalArgumentException"><i>obj</i> is not a <see cref="Point3DFloat"/>.</exception>
		public int CompareTo (object obj)
		{
			// Any argument that is not a Point3DFloat, including null, throws instead of returning
			// a sort position.
			if (obj is Point3DFloat)
				return this.CompareTo((Point3DFloat)obj);
			
			throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.WrongType);
		}
		#endregion

		#region IComparable<Point3DFloat> Members

		/// <summary>
		/// Compares this instance to a specified point and indicates whether this instance precedes, follows, or appears in the same position in the sort order as the specified point.
		/// </summary>
		/// <param name="other">A point to compare to this instance.</param>
		/// <returns>
		/// A signed number indicating the relative values of this instance and <i>other</i>.
		/// Value Meaning Less than zero This instance precedes <i>other</i> in the sort order.
		/// Zero This instance occurs in the same position in the sort order as <i>other</i>.
		/// Greater than zero This instance follows <i>other</i> in the sort order.
		/// </returns>
		public int CompareTo(Point3DFloat other)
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

		#region IEquatable<Point3DFloat> Members

		/// <summary>
		/// Determines whether the specified point is equal to the current point.
		/// </summary>
		/// <param name="other">The point to compare with the current point.</param>
		/// <returns>
		/// <b>true</b> if the specified point is equal to the current point; otherwise, <b>false</b>.
		/// </returns>
		public bool Equals(Point3DFloat other)
		{
			return this == other;
		}
		#endregion
		#region Indexer

		/// <summary>
		/// Gets or sets coordinate by index
		/// </summary>
		public float this[int index]
		{
			get
			{
				// Any index other than 0 or 1, including negative values and values above 2, reads
				// Z; the setter writes Z likewise.
				switch (index)
				{
					case 0: return _X;
					case 1: return _Y;
					default: return _Z;
				}
			}
			set
			{
				if (index == 0)
					_X = value;
				else if (index == 1)
					_Y = value;
				else
					_Z = value;
			}
		}
		#endregion

		#region Operators


		/// <summary>
		/// Returns negative point
		/// </summary>
		/// <param name="point">point</param>
		/// <returns>result.</returns>
		public static Point3DFloat operator -(Point3DFloat point)
		{
			return new Point3DFloat(-point._X, -point._Y, -point._Z);
		}


		/// <summary>
		/// Returns negative point
		/// </summary>
		/// <param name="point">Point to negate.</param>
		/// <returns>result.</returns>
		public static Point3DFloat Negate(Point3DFloat point)
		{
			return -point;
		}
		#endregion 
	}
}
