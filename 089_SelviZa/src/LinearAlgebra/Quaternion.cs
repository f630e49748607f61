using System;
using SelviZa.Exceptions;
using LExceptionFactory = SelviZa.Exceptions.SyroNo<SelviZa.Exceptions.NullArgumentException>;

namespace SelviZa.LinearAlgebra
{
  /// <summary>
  /// This class provides support for Quaternion math.
  /// </summary>
  /// <remarks>
  /// Portions of this code are derived from http://www.gamedev.net/reference/articles/article1095.asp.
  /// Specifically, operator*.
  /// </remarks>
  public class Quaternion : ICloneable, IEquatable<Quaternion>, IComparable, IComparable<Quaternion>
  {
    /// <summary>
    /// The constructors that take components normalise, so instances built that way hold a unit
    /// quaternion. Operators that set fields directly skip this step.
    /// </summary>
    private Vector3D _UvwVector;
    private double _MemberScalar;

    /// <summary>
    /// Whether or not it is an identity quaternion.
    /// </summary>
    public bool IsIdentity
    {
      get
      {
        // This is an exact comparison with no tolerance, so a value computed as 0.9999999 is not
        // the identity.
        if (this._MemberScalar == 1.0)
          return this._UvwVector.IsZeroLength;

        return false;
      }
    }

    /// <summary>
    /// The u, v, w of the quaternion.
    /// </summary>
    public Vector3D Uvw
    {
      get { return this._UvwVector; }
    }

    /// <summary>
    /// The Scalar of the quaternion.
    /// </summary>
    public double Scalar
    {
      get { return this._MemberScalar; }
    }

    /// <summary>
    /// The Axis of the quaternion.
    /// </summary>
    public Vector3D Axis
    {
      get
      {
        // A zero vector part has no direction, so the X axis is returned to give callers a unit
        // vector.
        if (!this._UvwVector.IsZeroLength)
          return this._UvwVector.UnitVector();

        return Vector3D.XAxis;
      }
    }

    /// <summary>
    /// The Angle of the quaternion.
    /// </summary>
    public double Angle
    {
      // This assumes a unit quaternion. Acos needs a scalar in [-1, 1], otherwise the result is
      // NaN. The result lies in [0, 2π].
      get { return (Math.Acos(this._MemberScalar) * 2.0); }
    }

    /// <summary>
    /// The Norm of the quaternion.
    /// </summary>
    public double Norm
    {
      get { return Math.Sqrt(this._UvwVector.Dot(this._UvwVector) + (_MemberScalar * _MemberScalar)); }
    }

    /// <summary>
    /// The rotation matrix for the quaternion.
    /// </summary>
    public Matrix3x3 RotationMatrix
    {
      get
      {
        // Despite the names, Angle holds the scalar w. The products are XY=w·x, XZ=w·y, XW=w·z,
        // YZ=x·y, YW=x·z and ZW=y·z.
        double Angle = this._MemberScalar;
        double X = this._UvwVector.X;
        double Y = this._UvwVector.Y;
        double Z = this._UvwVector.Z;

        double AngleSquared = Angle * Angle;
        double XSquared = X * X;
        double YSquared = Y * Y;
        double ZSquared = Z * Z;

        double XY = Angle * X;
        double XZ = Angle * Y;
        double XW = Angle * Z;
        double YZ = X * Y;
        double YW = X * Z;
        double ZW = Y * Z;

        // These are the rows of the standard rotation matrix for a unit quaternion. The identity
        // (0,0,0,1) gives the identity matrix.
        Vector3D V1 = new Vector3D(AngleSquared + XSquared - YSquared - ZSquared,
                                    2 * (YZ - XW),
                                    2 * (YW + XZ));

        Vector3D V2 = new Vector3D(2 * (YZ + XW),
                                   AngleSquared - XSquared + YSquared - ZSquared,
                                   2 * (ZW - XY));

        Vector3D V3 = new Vector3D(2 * (YW - XZ),
                                   2 * (ZW + XY),
                                   AngleSquared - XSquared - YSquared + ZSquared);

        return new Matrix3x3(V1, V2, V3);
      }
    }

    /// <summary>
    /// Created a random quaternion.
    /// </summary>
    /// <returns>Quaternion</returns>
    public static Quaternion Random(int seed)
    {
      // The same seed always yields the same quaternion.
      System.Random generator = new System.Random(seed);
      int newSeed = generator.Next();

      Vector3D axis = Vector3D.Random(newSeed);
      double angle = MathUtilities.RandomWithinRange(generator, Math.PI);

      return new Quaternion(axis, angle);
    }

    /// <summary>
    /// Create an indentity Quaternion.
    /// </summary>
    public Quaternion()
      : this(0.0, 0.0, 0.0, 1.0)
    {
    }
    /// <summary>
    /// Create a Quaternion with the specified valeus..
    /// </summary>
    /// <param name="u">u value.</param>
    /// <param name="v">v value.</param>
    /// <param name="w">w value.</param>
    /// <param name="scalar">scalar part</param>
    public Quaternion(double u, double v, double w, double scalar)
    {
      this._UvwVector = new Vector3D(u, v, w);
      // The input is normalised; an all-zero input divides by zero and gives NaN. For example,
      // (0,0,3,4) is stored as (0,0,0.6,0.8).
      double norm = Math.Sqrt(this._UvwVector.LengthSquared + (scalar * scalar));
      this._MemberScalar = scalar / norm;
      this._UvwVector /= norm;
    }
    /// <summary>
    /// Create a copy of the Quaternion.
    /// </summary>
    /// <param name="quaternion">Quaternion to copy.</param>
    public Quaternion(Quaternion quaternion)
    {
      if (null == quaternion)
        throw LExceptionFactory.ConstructFromResource(StringTable.NullArgument);

      this._UvwVector = quaternion._UvwVector;
      this._MemberScalar = quaternion._MemberScalar;
    }
    /// <summary>
    /// Create a quaternion from an axis and angle.
    /// </summary>
    /// <param name="axis">Axis to use.</param>
    /// <param name="angle">Angle to use.</param>
    public Quaternion(Vector3D axis, double angle) { SetAxisAndAngle(axis, angle); }
    /// <summary>
    /// Create a quaternion from a rotation matrix.
    /// </summary>
    /// <param name="rotationMatrix">Matrix to use.</param>
    public Quaternion(Matrix3x3 rotationMatrix)
    {
      if (null == rotationMatrix)
        throw LExceptionFactory.ConstructFromResource(StringTable.NullArgument);

      // The largest of the trace and the diagonal entries is chosen so the square root, and the
      // divisor that follows, is as large as possible. This avoids dividing by a value near zero.
      double trace = rotationMatrix.Trace;

      // Find the max value of (diagonal elements, trace);
      double maxValue = trace;
      Int32 maxIndex = 3;
      for (Int32 index = 0; index < 3; index++)
      {
        if (rotationMatrix[index, index] > maxValue)
        {
          maxValue = rotationMatrix[index, index];
          maxIndex = index;
        }
      }

      this._UvwVector = new Vector3D(0.0);
      this._MemberScalar = 1.0;

      // Two solutions here.  See
      // http://www.gamedev.net/reference/articles/article1095.asp.
      if (maxIndex == 3)
      {
        // s = 2·√(trace+1) = 4w. For the identity, the trace is 3, so s is 4, the scalar becomes 1
        // and uvw is 0.
        this._MemberScalar = Math.Sqrt(trace + 1) * 2.0;
        this._UvwVector[0] = (rotationMatrix[2, 1] - rotationMatrix[1, 2]) / this._MemberScalar;
        this._UvwVector[1] = (rotationMatrix[0, 2] - rotationMatrix[2, 0]) / this._MemberScalar;
        this._UvwVector[2] = (rotationMatrix[1, 0] - rotationMatrix[0, 1]) / this._MemberScalar;

        this._MemberScalar /= 4.0;
      }
      else
      {
        Int32 i = maxIndex;
        // j and k follow i cyclically, for example i=2 gives j=0 and k=1.
        Int32 j = (i + 1) % 3;
        Int32 k = (i + 2) % 3;

        // This value is 4 times the i component. It serves as the divisor below and is then
        // divided by 4.
        this._UvwVector[i] = Math.Sqrt(rotationMatrix[i, i] - rotationMatrix[j, j] - rotationMatrix[k, k] + 1.0) * 2.0;
        this._UvwVector[j] = (rotationMatrix[i, j] + rotationMatrix[j, i]) / this._UvwVector[i];
        this._UvwVector[k] = (rotationMatrix[i, k] + rotationMatrix[k, i]) / this._UvwVector[i];

        this._MemberScalar = (rotationMatrix[k, j] - rotationMatrix[j, k]) / this._UvwVector[i];

        this._UvwVector[i] /= 4.0;
      }
    }

    /// <summary>
    /// Operator==
    /// </summary>
    /// <param name="quaternion1">Left side Quaternion to test for equality.</param>
    /// <param name="quaternion2">Right side Quaternion to test for equality.</param>
    /// <returns>True if equal, False otherwise.</returns>
    public static bool operator ==(Quaternion quaternion1, Quaternion quaternion2)
    {
      if ((object)quaternion1 == null)
      {
        if ((object)quaternion2 == null)
          return true;

        return false;
      }
      if ((object)quaternion2 == null)
        return false;

      // AdapativeLDP obtains quaternions of u={0.30385, 0.30385, 0.90948, 0.0} and u={-0.30385, -0.30385, -0.90948, 0.0}
      // We need to consider them to be equal (so the resulting tangent/normal computation is not doubled).

      if (quaternion1._UvwVector == quaternion2._UvwVector)
        return quaternion1._MemberScalar == quaternion2._MemberScalar;

      // q and -q describe the same rotation, so they count as equal when both the vector and the
      // scalar are negated.
      if (quaternion1._UvwVector == -quaternion2._UvwVector)
        return quaternion1._MemberScalar == -quaternion2._MemberScalar;

      return false;
    }
    /// <summary>
    /// Operator!=
    /// </summary>
    /// <param name="quaternion1">Left side Quaternion to test for inequality.</param>
    /// <param name="quaternion2">Right side Quaternion to test for inequality.</param>
    /// <returns>True if not equal, False otherwise.</returns>
    public static bool operator !=(Quaternion quaternion1, Quaternion quaternion2)
    {
      return !(quaternion1 == quaternion2);
    }
    /// <summary>
    /// Operator less than.
    /// </summary>
    /// <param name="quaternion1">Left-hand Quaternion.</param>
    /// <param name="quaternion2">Right-hand Quaternion.</param>
    /// <returns>True if quaternion1 is less than quaternion2; false otherwise.</returns>
    public static bool operator <(Quaternion quaternion1, Quaternion quaternion2)
    {
      // A null value sorts before any non-null value.
      if ((Quaternion)null == quaternion1)
        return ((Quaternion)null != quaternion2);

      if ((Quaternion)null == quaternion2)
        return false;

      return (quaternion1.CompareTo(quaternion2) == -1);
    }
    /// <summary>
    /// Operator greater than.
    /// </summary>
    /// <param name="quaternion1">Left-hand Quaternion.</param>
    /// <param name="quaternion2">Right-hand Quaternion.</param>
    /// <returns>True if quaternion1 is greater than quaternion2; false otherwise.</returns>
    public static bool operator >(Quaternion quaternion1, Quaternion quaternion2)
    {
      if ((Quaternion)null == quaternion1)
      {
        if ((Quaternion)null == quaternion2)
          return false;

        return false;
      }

      if ((Quaternion)null == quaternion2)
        return true;

      return (quaternion1.CompareTo(quaternion2) == 1);
    }

    /// <summary>
    /// Whether or not the quaternion is equal, within a certain angle tolerance.
    /// </summary>
    /// <param name="other">An object to compare to this instance.</param>
    /// <param name="angleTolerance">tolerance</param>
    /// <returns>True if equal to the given Point, False otherwise.</returns>
    public bool EqualsWithinAngle(Quaternion other, double angleTolerance)
    {
      if ((Quaternion)null == other)
        throw LExceptionFactory.ConstructFromResource(StringTable.NullArgument);

      // Unary minus gives the conjugate, which is the inverse of a unit quaternion. The product is
      // therefore the rotation between the two.
      Quaternion rotation = this * -other;
      double newAngle = Math.Abs(Math.Acos(MathUtilities.BoundValue<double>(rotation._MemberScalar, -1.0, 1.0)) * 2.0);
      if (newAngle <= angleTolerance)
        return true;

      // Angle can reach 2π, and an angle near 2π is also close to no rotation.
      newAngle = Math.Abs(newAngle - 2.0 * Math.PI);
      return (newAngle <= angleTolerance);
    }

    /// <summary>
    /// Whether or not the quaternion is equal, within a certain angle tolerance.
    /// </summary>
    /// <param name="other">An object to compare to this instance.</param>
    /// <returns>True if equal to the given Point, False otherwise.</returns>
    public bool EqualsWithinAngle(Quaternion other)
    { return this.EqualsWithinAngle(other, Tolerances.Angle); }

    /// <summary>
    /// Whether or not the quaternion is equal, within a certain absolute tolerance.
    /// </summary>
    /// <param name="other">quaternion to test for equality.</param>
    /// <param name="tolerance">Tolerance level to test within.</param>
    /// <returns>True if equal to the given quaternion, False otherwise.</returns>
    public bool EqualsWithinAbsoluteTolerance(Quaternion other, double tolerance)
    {
      if ((Quaternion)null == other)
        throw LExceptionFactory.ConstructFromResource(StringTable.NullArgument);

      if (this._UvwVector.EqualsWithinAbsoluteTolerance(other._UvwVector, tolerance))
        return MathUtilities.EqualsWithinAbsoluteTolerance(this._MemberScalar, other._MemberScalar, tolerance);

      if (this._UvwVector.EqualsWithinAbsoluteTolerance(-other._UvwVector, tolerance))
        return MathUtilities.EqualsWithinAbsoluteTolerance(this._MemberScalar, -other._MemberScalar, tolerance);

      return false;
    }

    /// <summary>
    /// Whether or not the quaternion is equal, within a certain absolute tolerance.
    /// </summary>
    /// <param name="other">quaternion to test for equality.</param>
    /// <returns>True if equal to the given quaternion, False otherwise.</returns>
    public bool EqualsWithinAbsoluteTolerance(Quaternion other)
    { return this.EqualsWithinAbsoluteTolerance(other, Tolerances.Length); }

    /// <summary>
    /// Whether or not the quaternion is equal, within a certain relative tolerance.
    /// </summary>
    /// <param name="other">quaternion to test for equality.</param>
    /// <param name="epsilon">Value used with the equal.</param>
    /// <returns>True if equal to the given quaternion, False otherwise.</returns>
    public bool EqualsWithinRelativeTolerance(Quaternion other, double epsilon)
    {
      if ((Quaternion)null == other)
        throw LExceptionFactory.ConstructFromResource(StringTable.NullArgument);

      double[] values1 = { this._UvwVector.X, this._UvwVector.Y, this._UvwVector.Z, this._MemberScalar };
      double[] values2 = { other._UvwVector.X, other._UvwVector.Y, other._UvwVector.Z, other._MemberScalar };

      return MathUtilities.EqualsWithinRelativeTolerance(values1, values2, epsilon);
    }

    /// <summary>
    /// Whether or not the quaternion is equal, within a certain relative tolerance.
    /// </summary>
    /// <param name="other">quaternion to test for equality.</param>
    /// <returns>True if equal to the given quaternion, False otherwise.</returns>
    public bool EqualsWithinRelativeTolerance(Quaternion other)
    { return this.EqualsWithinRelativeTolerance(other, Tolerances.Epsilon); }

    /// <returns>A text of this Quaternion.</returns>
    public override string ToString()
    {
      return StringTable.QuaternionFormat(this._UvwVector.X, this._UvwVector.Y, this._UvwVector.Z, this._MemberScalar);
    }

    /// <summary>
    /// Whether or not an object is equal to this instance.
    /// </summary>
    /// <param name="obj">Object to compare to.</param>
    /// <returns>True if equal, false otherwise.</returns>
    public override bool Equals(object obj)
    {
      Quaternion that = obj as Quaternion;
      return this.Equals(that);
    }

    /// <summary>
    /// A hash code for this Quaternion.
    /// </summary>
    /// <returns>A hash code.</returns>
    public override int GetHashCode()
    {
      return this._UvwVector.GetHashCode() ^ this._MemberScalar.GetHashCode();
    }

    #region ICloneable Members

    /// <summary>
    /// Create a copy of this instance.
    /// </summary>
    /// <returns>Copy of this quaternion.</returns>
    public object Clone()
    {
      return new Quaternion(this);
    }

    #endregion

    #region IEquatable<Quaternion> Members

    /// <summary>
    /// Whether or not an object is equal to this instance.
    /// </summary>
    /// <param name="other">Quaternion to compare to.</param>
    /// <returns>True if equal, false otherwise.</returns>
    public bool Equals(Quaternion other)
    {
      return this == other;
    }

    #endregion

    #region IComparable Members

    /// <summary>
    /// Compare to an object.
    /// </summary>
    /// <param name="obj">Object to compare to.</param>
    /// <returns>-1 if less, 0 if equal, 1 if greater.</returns>
    public int CompareTo(object obj)
    {
      Quaternion that = obj as Quaternion;
      return this.CompareTo(that);
    }

    #endregion

    #region IComparable<Quaternion> Members

    /// <summary>
    /// Whether or not a Quaternion is less than this instance.
    /// </summary>
    /// <param name="other">Quaternion to compare to.</param>
    /// <returns>-1 if less, 0 if equal, 1 if greater.</returns>
    public int CompareTo(Quaternion other)
    {
      if ((Quaternion)null == other)
        throw LExceptionFactory.ConstructFromResource(StringTable.NullArgument);

      // Quaternions are ordered by scalar first and by the vector part only on a tie.
      if (this._MemberScalar < other._MemberScalar)
        return -1;

      if (this._MemberScalar > other._MemberScalar)
        return 1;

      if (this._UvwVector < other._UvwVector)
        return -1;

      if (this._UvwVector > other._UvwVector)
        return 1;

      return 0;
    }

    #endregion

    /// <summary>
    /// Transform a point by this quaternion.
    /// </summary>
    /// <param name="quaternion">Quaternion to transform by.</param>
    /// <param name="point">Point to transform.</param>
    /// <returns>A rotated point.</returns>
    public static Point3D operator *(Quaternion quaternion, Point3D point)
    {
      if ((Quaternion)null == quaternion)
        throw LExceptionFactory.ConstructFromResource(StringTable.NullArgument);

      // The fields are set directly to build a pure quaternion, because the normalising
      // constructor would rescale the point.
      Quaternion quaternionInverse = new Quaternion();
      quaternionInverse._UvwVector = (Vector3D)point;
      quaternionInverse._MemberScalar = 0;

      // This computes q·p·q*, which rotates p correctly only when q is a unit quaternion.
      Quaternion result = quaternion * quaternionInverse * (-quaternion);
      return (Point3D)(result._UvwVector);
    }

    /// <summary>
    /// Transform a vector by this quaternion.
    /// </summary>
    /// <param name="quaternion">Quaternion to transform by.</param>
    /// <param name="vector">Vector to transform.</param>
    /// <returns>A rotated vector.</returns>
    public static Vector3D operator *(Quaternion quaternion, Vector3D vector)
    {
      if ((Quaternion)null == quaternion)
        throw LExceptionFactory.ConstructFromResource(StringTable.NullArgument);

      // The same direct field setting as for points keeps the vector's length.
      Quaternion quaternionInverse = new Quaternion();
      quaternionInverse._UvwVector = vector;
      quaternionInverse._MemberScalar = 0;

      Quaternion result = quaternion * quaternionInverse * (-quaternion);
      return (result._UvwVector);
    }

    /// <summary>
    /// Negate all values of this quaternion, performs:
    /// <code>
    /// UVW(-X, -Y, -Z)
    /// </code>
    /// </summary>
    /// <param name="quaternion">Quaternion to negate.</param>
    /// <returns>New quaternion result.</returns>
    public static Quaternion operator -(Quaternion quaternion)
    {
      if ((Quaternion)null == quaternion)
        throw LExceptionFactory.ConstructFromResource(StringTable.NullArgument);

      Quaternion result = new Quaternion(quaternion);

      // Only the vector part is negated, so the result is the conjugate, not the full negation.
      result._UvwVector = -result._UvwVector;

      return result;
    }

    /// <summary>
    /// Negate all values of this quaternion.
    /// </summary>
    /// <param name="quaternion">Quaternion to negate.</param>
    /// <returns>The conjugate of the given Quaternion.</returns>
    public static Quaternion Negate(Quaternion quaternion) { return -quaternion; }

    /// <summary>
    /// Set from an axis and an angle.
    /// </summary>
    /// <param name="axis">Axis to set.</param>
    /// <param name="angle">Angle to set.</param>
    public void SetAxisAndAngle(Vector3D axis, double angle)
    {
      // A zero axis becomes a zero rotation about X instead of producing NaN from UnitVector.
      if (axis.IsZeroLength)
      {
        axis = Vector3D.XAxis;
        angle = 0.0;
      }

      // A quaternion encodes half the rotation angle.
      angle /= 2.0;

      // With a unit axis the result is always a unit quaternion.
      this._UvwVector = axis.UnitVector() * Math.Sin(angle);
      this._MemberScalar = Math.Cos(angle);
    }

    /// <summary>
    /// Get the unit vector for this quaternion.
    /// </summary>
    /// <returns>Unit vector of this quaternion.</returns>
    public Quaternion UnitVector()
    {
      Quaternion unitQ = new Quaternion();
      double norm = this.Norm;
      // A zero norm gives an infinite divisor.
      double divisor = 1.0 / norm;

      Vector3D rAxis = this._UvwVector * divisor;
      double temp = this._MemberScalar * divisor;

      // Each component is clamped to [-1, 1] so rounding cannot push the scalar outside the domain
      // Acos needs in Angle.
      unitQ._UvwVector = new Vector3D(MathUtilities.BoundValue<double>(rAxis.X, -1.0, 1.0),
                                      MathUtilities.BoundValue<double>(rAxis.Y, -1.0, 1.0),
                                      MathUtilities.BoundValue<double>(rAxis.Z, -1.0, 1.0));

      unitQ._MemberScalar = MathUtilities.BoundValue<double>(temp, -1.0, 1.0);

      return unitQ;
    }

    /// <summary>
    /// Operator*.
    /// </summary>
    /// <param name="quaternion1">Left-side operand.</param>
    /// <param name="quaternion2">Right-side operand.</param>
    /// <returns>The multiplication of the two quaternions.</returns>
    public static Quaternion operator *(Quaternion quaternion1, Quaternion quaternion2)
    {
      if ((Quaternion)null == quaternion1)
        throw LExceptionFactory.ConstructFromResource(StringTable.NullArgument);

      if ((Quaternion)null == quaternion2)
        throw LExceptionFactory.ConstructFromResource(StringTable.NullArgument);

      // All fields are overwritten below, and the product is not renormalised.
      Quaternion result = new Quaternion();
      result._UvwVector = (quaternion1._MemberScalar * quaternion2._UvwVector) +
                     (quaternion2._MemberScalar * quaternion1._UvwVector) +
                     (quaternion1._UvwVector.Cross(quaternion2._UvwVector));

      result._MemberScalar = (quaternion1._MemberScalar * quaternion2._MemberScalar) -
        quaternion1._UvwVector.Dot(quaternion2._UvwVector);

      return result;
    }

    /// <summary>
    /// Operator*.
    /// </summary>
    /// <param name="quaternion1">Left-side operand.</param>
    /// <param name="quaternion2">Right-side operand.</param>
    /// <returns>The multiplication of the two quaternions.</returns>
    public static Quaternion Multiply(Quaternion quaternion1, Quaternion quaternion2)
    {
      return quaternion1 * quaternion2;
    }

    /// <summary>
    /// The inverse of this quaternion.
    /// </summary>
    public Quaternion Inverse
    {
      get
      { return new Quaternion(-this._UvwVector.X, -this._UvwVector.Y, -this._UvwVector.Z, this._MemberScalar); }
    }
  }
}
