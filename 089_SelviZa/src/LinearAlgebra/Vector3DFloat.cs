using SelviZa.Exceptions;
using System;
using System.Diagnostics.CodeAnalysis;

namespace SelviZa.LinearAlgebra
{
  /// <summary>
  /// A three-dimensional vector represented in cartesian coordinates.
  /// </summary>
  public struct Vector3DFloat : ICloneable, IComparable, IComparable<Vector3DFloat>, IEquatable<Vector3DFloat>
  {
    #region Factory Methods
    /// <summary>
    /// Constructs a pseudo random unit vector depending on the seed.
    /// </summary>
    /// <param name="seed">The random seed.</param>
    /// <returns>A random unit vector.</returns>
    public static Vector3DFloat Random(int seed)
    {
      // The same seed gives the same vector. Each component is drawn in double, narrowed to float,
      // and then normalized. If every draw is zero, UnitVector leaves the zero vector.
      Random random = new Random(seed);
      Vector3DFloat returnValue = new Vector3DFloat();
      for (int i = 0; i < 3; ++i)
      {
        returnValue[i] = (float)MathUtilities.RandomWithinRange(random, 1.0);
      }
      return returnValue.UnitVector();
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Constructor for a <c>Vector3DFloat</c> object.
    /// </summary>
    /// <remarks>Sets all components to input value.</remarks>
    /// <param name="value">The value of every coordinate.</param>
    public Vector3DFloat(float value)
    {
      // The struct's default value is also the zero vector.
      _X = _Y = _Z = value;
    }

    /// <summary>
    /// Constructor for a <c>Vector3DFloat</c> object.
    /// </summary>
    /// <param name="x">The x-coordinate.</param>
    /// <param name="y">The y-coordinate.</param>
    /// <param name="z">The z-coordinate.</param>
    public Vector3DFloat(float x, float y, float z)
    {
      _X = x;
      _Y = y;
      _Z = z;
    }

    /// <summary>
    /// Constructs a new vector from an array of floats.
    /// </summary>
    /// <param name="values"></param>
    /// <exception cref="NullArgumentException"/>
    /// <exception cref="IllegalArgumentException"/>
    public Vector3DFloat(float[] values)
    {
      if (values == null)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      // Exactly three values are required; a longer array throws as well as a shorter one.
      if (values.Length != 3)
        throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);
      _X = values[0];
      _Y = values[1];
      _Z = values[2];
    }
    #endregion

    #region Public Conversions
    /// <summary>
    /// Explicit conversion to a Vector3D.
    /// </summary>
    /// <param name="vector">The <c>Vector3DFloat</c> structure to convert.</param>
    /// <returns>A <c>Vector3D</c> structure.</returns>
    public static implicit operator SelviZa.LinearAlgebra.Vector3D(Vector3DFloat vector)
    {
      // Widening float to double is exact, so this conversion loses nothing. The reverse
      // direction, used by UnitVector, narrows back to float.
      return new SelviZa.LinearAlgebra.Vector3D((double)vector._X, (double)vector._Y, (double)vector._Z);
    }
    /// <summary>
    /// Recast a Vector3DFloat structure as a Vector3D structure.
    /// </summary>
    /// <param name="vector">The <c>Vector3DFloat</c> structure to convert.</param>
    /// <returns>A <c>Vector3D</c> structure.</returns>
    public static SelviZa.LinearAlgebra.Vector3D ToVector3D(Vector3DFloat vector)
    {
      return new SelviZa.LinearAlgebra.Vector3D((double)vector._X, (double)vector._Y, (double)vector._Z);
    }

    /// <summary>
    /// Explicit conversion to a Point3DFloat.
    /// </summary>
    /// <param name="vector">The <c>Vector3DFloat</c> structure to convert.</param>
    /// <returns>A <c>Point3DFloat</c> structure.</returns>
    public static explicit operator Point3DFloat(Vector3DFloat vector)
    {
      return new Point3DFloat(vector._X, vector._Y, vector._Z);
    }
    /// <summary>
    /// Recast a Vector3DFloat structure as a Point3DFloat structure.
    /// </summary>
    /// <param name="vector">The <c>Vector3DFloat</c> structure to convert.</param>
    /// <returns>A <c>Point3DFloat</c> structure.</returns>
    public static Point3DFloat ToPoint3DFloat(Vector3DFloat vector)
    {
      return new Point3DFloat(vector._X, vector._Y, vector._Z);
    }
    #endregion

    #region Statics
    /// <summary>
    /// The x Axis as a vector.
    /// </summary>
    public static Vector3DFloat XAxis
    {
      // Each axis getter returns a fresh value copy, so changing the result does not affect later
      // calls.
      get { return new Vector3DFloat(1.0f, 0.0f, 0.0f); }
    }
    /// <summary>
    /// The y Axis as a vector.
    /// </summary>
    public static Vector3DFloat YAxis
    {
      get { return new Vector3DFloat(0.0f, 1.0f, 0.0f); }
    }
    /// <summary>
    /// The z Axis as a vector.
    /// </summary>
    public static Vector3DFloat ZAxis
    {
      get { return new Vector3DFloat(0.0f, 0.0f, 1.0f); }
    }

    /// <summary>
    /// The zero vector.
    /// </summary>
    public static Vector3DFloat ZeroVector
    {
      get { return new Vector3DFloat(0.0f); }
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// The x-coordinate.
    /// </summary>
    public float X
    {
      get { return _X; }
      set { _X = value; }
    }
    /// <summary>
    /// The y-coordinate.
    /// </summary>
    public float Y
    {
      get { return _Y; }
      set { _Y = value; }
    }
    /// <summary>
    /// The z-coordinate.
    /// </summary>
    public float Z
    {
      get { return _Z; }
      set { _Z = value; }
    }
    #endregion

    #region Comparisons
    /// <summary>
    /// Tests for equality of <c>Vector3DFloat</c>'s.
    /// </summary>
    /// <param name="vector1">The first vector being tested.</param>
    /// <param name="vector2">The second vector being tested.</param>
    /// <returns>True if the vectors are equal.</returns>
    public static bool operator ==(Vector3DFloat vector1, Vector3DFloat vector2)
    {
      // Components are compared exactly with no tolerance. A NaN component makes a vector unequal
      // to itself, and 0.0f equals -0.0f.
      return ((vector1._X == vector2._X) && (vector1._Y == vector2._Y) && (vector1._Z == vector2._Z));
    }
    /// <summary>
    /// Tests for inequality of <c>Vector3DFloat</c>'s.
    /// </summary>
    /// <param name="vector1">The first vector being tested.</param>
    /// <param name="vector2">The second vector being tested.</param>
    /// <returns>True if the vectors are not equal.</returns>
    public static bool operator !=(Vector3DFloat vector1, Vector3DFloat vector2)
    {
      return !(vector1 == vector2);
    }

    /// <summary>
    /// Tests for less-than component-wise of <c>Vector3DFloat</c>'s.
    /// </summary>
    /// <param name="vector1">The first vector being tested.</param>
    /// <param name="vector2">The second vector being tested.</param>
    /// <returns>True if the vector1 is less than vector2.</returns>
    public static bool operator <(Vector3DFloat vector1, Vector3DFloat vector2)
    {
      // lexicographical order
      if (vector1._X < vector2._X) return true;
      // The order is lexicographic: y is consulted only when x ties, and z only when x and y both
      // tie. Equal vectors are not less.
      if (vector1._X > vector2._X) return false;
      if (vector1._Y < vector2._Y) return true;
      if (vector1._Y > vector2._Y) return false;
      if (vector1._Z < vector2._Z) return true;
      return false;
    }
    /// <summary>
    /// Tests for greater-than componenet-wise of <c>Vector3DFloat</c>'s.
    /// </summary>
    /// <param name="vector1">The first vector being tested.</param>
    /// <param name="vector2">The second vector being tested.</param>
    /// <returns>True if vector1 is greater than vector2.</returns>
    public static bool operator >(Vector3DFloat vector1, Vector3DFloat vector2)
    {
      // lexicographical order
      if (vector1._X < vector2._X) return false;
      if (vector1._X > vector2._X) return true;
      if (vector1._Y < vector2._Y) return false;
      if (vector1._Y > vector2._Y) return true;
      // Equal vectors are not greater, so for components without NaN exactly one of <, > and ==
      // holds.
      if (vector1._Z > vector2._Z) return true;
      return false;
    }

    /// <summary>
    /// Tests a Vector3DFloat for equality with another Vector3DFloat within an absolute tolerance.
    /// </summary>
    /// <param name="other">The other Vector3DFloat to be compared.</param>
    /// <param name="tolerance">The absolute tolerance for the equality test.</param>
    /// <returns>True if the Vector3DFLoat is equal to other within tolerance.</returns>
    public bool EqualsWithinAbsoluteTolerance(Vector3DFloat other, float tolerance)
    {
      for (int i = 0; i < 3; ++i)
      {
        // A difference equal to the tolerance still counts as equal; only a strictly larger
        // difference fails.
        float difference = Math.Abs(this[i] - other[i]);
        if (difference > tolerance)
        {
          return false;
        }
      }
      return true;
    }
    /// <summary>
    /// Tests a Vector3DFloat for equality with another Vector3DFloat within the default absolute tolerance.
    /// </summary>
    /// <param name="other">The other Vector3DFloat to be compared.</param>
    /// <returns>True if the Vector3DFloat is equal to other within tolerance.</returns>
    public bool EqualsWithinAbsoluteTolerance(Vector3DFloat other)
    {
      // Tolerances.Length is narrowed from double to float here.
      return EqualsWithinAbsoluteTolerance(other, (float)Tolerances.Length);
    }


    /// <summary>
    /// Tests a Vector3DFloat for equality with another Vector3DFloat within a relative tolerance.
    /// </summary>
    /// <param name="other">The other Vector3DFloat to be compared.</param>
    /// <param name="epsilon">The relative tolerance for the equality test.</param>
    /// <returns>True if this is equal to other Vector3DFloat within tolerance.</returns>
    public bool EqualsWithinRelativeTolerance(Vector3DFloat other, float epsilon)
    {
      float maxValue = 0.0f;
      for (int i = 0; i < 3; ++i)
      {
        // The tolerance is scaled by the largest absolute component of either vector. For example,
        // (100, 0, 0) against (100.001, 0, 0) with epsilon 1e-5 gives a tolerance of about 0.001.
        // Two all-zero vectors get a tolerance of 0 and compare equal.
        maxValue = Math.Max(maxValue, Math.Abs(this[i]));
        maxValue = Math.Max(maxValue, Math.Abs(other[i]));
      }
      float absoluteTolerance = maxValue * epsilon;
      return EqualsWithinAbsoluteTolerance(other, absoluteTolerance);
    }
    /// <summary>
    /// Tests a Vector3DFloat for equality with another Vector3DFloat within the default relative tolerance.
    /// </summary>
    /// <param name="other">The other Vector3DFloat to be compared.</param>
    /// <returns>True if this is equal to other Vector3DFloat within tolerance.</returns>
    public bool EqualsWithinRelativeTolerance(Vector3DFloat other)
    {
      return EqualsWithinRelativeTolerance(other, Tolerances.EpsilonFloat);
    }
    #endregion

    #region Public interface
    /// <summary>
    /// Obtain a string representation of this Vector3DFloat.
    /// </summary>
    /// <returns>A string in the format [ textual description of x coordinate, textual description of y coordinate, textual description of z coordinate] </returns>
    public override string ToString()
    {
      return StringTable.Vector3DFloatFormat(_X, _Y, _Z);
    }

    /// <summary>
    /// Tests a Vector3DFloat to see if it is equal to this object.
    /// </summary>
    /// <param name="obj">The object being tested.</param>
    /// <returns>True if obj is a Vector3DFloat and it is equal to this instance; otherwise, false.</returns>
    public override bool Equals(object obj)
    {
      // Null and boxed values of other types return false rather than throwing.
      if (obj is Vector3DFloat)
      {
        return this.Equals((Vector3DFloat)obj);
      }
      return false;
    }
    /// <summary>
    /// Obtains a hashed code for this Vector3DFloat.
    /// </summary>
    /// <returns>The hashed code.</returns>
    public override int GetHashCode()
    {
      return _X.GetHashCode() ^ _Y.GetHashCode() ^ _Z.GetHashCode();
    }

    #region ICloneable Members
    /// <summary>
    /// Creates a copy of this instance.
    /// </summary>
    /// <returns>An exact copy of this instance.</returns>
    public object Clone()
    {
      // Because this is a struct, the clone is boxed as a separate copy.
      Vector3DFloat returnValue = new Vector3DFloat(this.X, this.Y, this.Z);
      return returnValue;
    }
    #endregion

    #region IComparable Members
    /// <summary>
    /// Compares this instance to Object.
    /// </summary>
    /// <param name="obj">The object to compare to.</param>
    /// <returns>-1 is this instance is less than, 0 if they are equal, 1 if this instance is greater than others.</returns>
    public int CompareTo(Object obj)
    {
      if (obj is Vector3DFloat)
      {
        return this.CompareTo((Vector3DFloat)obj);
      }
      else
      {
        // Unlike Vector, a null or other-typed argument throws IllegalArgumentException.
        throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.WrongType);
      }
    }
    #endregion

    #region IComparable<Vector3DFloat> Members
    /// <summary>
    /// Compares this instance to another Vector3DFloat.
    /// </summary>
    /// <param name="other">The object to compare to.</param>
    /// <returns>-1 is this instance is less than, 0 if they are equal, 1 if this instance is greater than others.</returns>
    public int CompareTo(Vector3DFloat other)
    {
      // lexicographical order
      if (_X < other._X)
        return -1;
      // This uses the same lexicographic order as the < and > operators, so CompareTo and the
      // operators agree.
      if (_X > other._X)
        return 1;
      if (_Y < other._Y)
        return -1;
      if (_Y > other._Y)
        return 1;
      if (_Z < other._Z)
        return -1;
      if (_Z > other._Z)
        return 1;

      return 0;
    }
    #endregion

    #region IEquatable<Vector3DFloat> Members
    /// <summary>
    /// Determines whether the specified Vector3DFloat is equal to this instance. 
    /// </summary>
    /// <param name="other">The Vector3DFloat to compare with this instance.</param>
    /// <returns>True if obj is Vector3DFloat and its value is equal to this instance; otherwise, false.</returns>
    public bool Equals(Vector3DFloat other)
    {
      return this == other;
    }
    #endregion
    #endregion

    #region Index operator
    /// <summary>
    /// Gets or sets the value of a coordinate at the specified index.
    /// </summary>
    /// <param name="index">The index of the coordinate be set.
    /// 0 sets the x coordinate, 1 sets the y coordinate and 2 sets the z coordinate.
    /// </param>
    /// <returns>The value of the coordinate.
    /// The default is the z coordinate for index values of 2 or greater.</returns>
    public float this[int index]
    {
      get
      {
        // Any index other than 0 or 1, including a negative one, reads Z; no out-of-range
        // exception is raised.
        switch (index)
        {
          case 0: return _X;
          case 1: return _Y;
          default: return _Z;
        }
      }
      set
      {
        // The setter uses the same mapping as the getter: anything but 0 or 1 writes Z.
        if (index == 0)
          _X = value;
        else if (index == 1)
          _Y = value;
        else
          _Z = value;
      }
    }
    #endregion
    #region Vector math

    /// <summary>
    /// Returns the negative of this vector. All components are negated.
    /// </summary>
    /// <param name="vector">A Vector3DFloat.</param>
    /// <returns>A negated vector.</returns>
    public static Vector3DFloat operator -(Vector3DFloat vector)
    {
      return new Vector3DFloat(-vector._X, -vector._Y, -vector._Z);
    }

    /// <summary>
    /// Returns the negative of this vector. All components are negated.
    /// </summary>
    /// <param name="vector">A Vector3DFloat.</param>
    /// <returns>A negated vector.</returns>
    public static Vector3DFloat Negate(Vector3DFloat vector)
    {
      return -vector;
    }

    /// <summary>
    /// Returns a new vector which is the unit direction vector of this objects direction.
    /// <remarks>If the current vector is (0,0,0) then the returned vector is (0,0,0).</remarks>
    /// </summary>
    /// <returns>A unit Vector3DFloat.</returns>
    public Vector3DFloat UnitVector()
    {
      double length = Length;
      // Normalization happens in double precision, and the result is narrowed back to float only
      // at the end, e.g. (0, 3, 4) becomes (0, 0.6, 0.8). A zero vector is returned unchanged.
      Vector3D vector3D = (Vector3D)this;
      if (length > 0.0)
      {
        vector3D.X /= length;
        vector3D.Y /= length;
        vector3D.Z /= length;
      }
      return (Vector3DFloat)vector3D;
    }
    #endregion

    #region Length
    /// <summary>
    /// Returns the Length of this instance.
    /// </summary>
    public double Length
    {
      get
      {
        double lengthSquared = LengthSquared;
        if (lengthSquared == 0)
        {
          return 0;
        }
        else
        {
          return Math.Sqrt(lengthSquared);
        }
      }
    }

    /// <summary>
    /// Returns the squared length of this instance.
    /// </summary>
    public double LengthSquared
    {
      get
      {
        // Components are widened to double before squaring so large float values cannot overflow
        // float range. 3e38 squared is beyond float's maximum but fits in double.
        double x = _X,
          y = _Y,
          z = _Z;
        double lengthSquared = x * x + y * y + z * z;
        return lengthSquared;
      }
    }

    /// <summary>
    /// Returns whether this Vector3DFloat IsZeroLength.
    /// </summary>
    public bool IsZeroLength
    {
      get
      {
        // This is an exact test. A vector with tiny non-zero components is not zero length here
        // but may be within tolerance in IsZeroLengthWithinTolerance.
        return ((X == 0.0) && (Y == 0.0) && (Z == 0.0));
      }
    }

    /// <summary>
    /// Returns whether this vector IsZeroLength within tolerance.
    /// </summary>
    public bool IsZeroLengthWithinTolerance
    {
      get
      {
        return LengthSquared <= Tolerances.LengthSquared;
      }
    }
    #endregion
    #region Data members
    private float _X;
    private float _Y;
    private float _Z;
    #endregion
  }
}
