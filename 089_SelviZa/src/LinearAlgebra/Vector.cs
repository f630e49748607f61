using SelviZa.Exceptions;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace SelviZa.LinearAlgebra
{
  /// <summary>
  /// A multi-dimensional vector.
  /// </summary>
  public class Vector : ICloneable, IEquatable<Vector>, IComparable, IComparable<Vector>
  {
    #region Factory Methods
    /// <summary>
    /// Builds a vector of the given size and fills its own array in place from a System.Random
    /// seeded with seed. The same size, seed and magnitude give the same values each time. How
    /// magnitude bounds the values is decided by MathUtilities.RandomWithinRange.
    /// </summary>
    public static Vector Random(int size, int seed, double magnitude)
    {
      Vector v = new Vector(size);
      Random random = new Random(seed);
      MathUtilities.RandomWithinRange(v._ValueArray, random, magnitude);
      return v;
    }

    #endregion

    #region Constructors
    /// <summary>
    /// Creates a zero vector of the specified size.
    /// </summary>
    /// <param name="size">The number of elements in the vector.</param>
    public Vector(int size)
    {
      // A size of zero gives an empty vector. A negative size makes the array allocation throw
      // OverflowException.
      _ValueArray = new double[size];
    }
    /// <summary>
    /// Creates a vector of the specified size with the value in each element equal to the given value.
    /// </summary>
    /// <param name="size">The number of elements in the vector.</param>
    /// <param name="value">The value to set each element in the vector.</param>
    public Vector(int size, double value)
    {
      _ValueArray = new double[size];
      for (int i = 0; i < size; i++)
      {
        _ValueArray[i] = value;
      }
    }
    /// <summary>
    /// Copy constructor for a Vector.
    /// </summary>
    /// <param name="other">Vector to be copied.</param>
    /// <exception cref="NullArgumentException"/>
    public Vector(Vector other)
    {
      // Values are copied element by element, so the new vector owns its own array and later
      // changes to either vector do not affect the other.
      if (null == other) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      int size = other.Size;
      _ValueArray = new double[size];
      for (int i = 0; i < size; i++)
      {
        _ValueArray[i] = other._ValueArray[i];
      }
    }
    /// <summary>
    /// Constructs a new vector from an array of doubles.
    /// </summary>
    /// <param name="values"></param>
    /// <exception cref="NullArgumentException"></exception>
    public Vector(double[] values)
    {
      // The caller's array is copied rather than kept, so changing it afterwards leaves this
      // vector unchanged.
      if (values == null) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      int size = values.Length;
      _ValueArray = new double[size];
      for (int i = 0; i < size; i++)
      {
        _ValueArray[i] = values[i];
      }
    }
    #endregion

    #region Public Properties and Accessors

    /// <summary>
    /// The number of elements in the vector.
    /// </summary>
    public int Size
    {
      get
      {
        return _ValueArray.Length;
      }
    }

    #endregion

    #region Public Methods
    /// <summary>
    /// Copy the contents of other into the current instance.
    /// </summary>
    /// <param name="other">The Vector from which to copy the values.</param>
    /// <exception cref="NullArgumentException"/>
    /// <exception cref="IllegalArgumentException"/>
    public void Assign(Vector other)
    {
      if (null == other) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      // Sizes must already match. The existing array is overwritten in place rather than replaced,
      // so the size of an instance is fixed once it is constructed.
      if (other.Size != Size) throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);
      for (int i = 0; i < _ValueArray.Length; i++)
      {
        _ValueArray[i] = other._ValueArray[i];
      }
    }

    /// <summary>
    /// Checks Vectors for equality within epsilon.
    /// </summary>
    /// <param name="vector1">The first Vector to be compared.</param>
    /// <param name="vector2">The second Vector to be compared.</param>
    /// <returns>True if the Vectors are true within epsilon.</returns>
    public static bool operator ==(Vector vector1,
                                    Vector vector2)
    {
      // The null checks cast to object so they do not recurse into this operator. Two nulls are
      // equal; a single null is not.
      if ((object)vector1 == null)
        return (object)vector2 == null;
      if ((object)vector2 == null)
        return false;
      // Vectors of different sizes are never equal, so MathUtilities.Compare only sees arrays of
      // equal length here.
      if (vector1.Size != vector2.Size)
        return false;

      // Whatever MathUtilities.Compare treats as a match decides equality. Equals and the !=
      // operator both route through here.
      return 0 == MathUtilities.Compare(vector1._ValueArray, vector2._ValueArray);
    }

    /// <summary>
    /// Checks for inequality of Vectors.
    /// </summary>
    /// <param name="vector1">The first Vector to be compared.</param>
    /// <param name="vector2">The second Vector to be compared.</param>
    /// <returns>True if the Vectors are not equal within epsilon.</returns>
    public static bool operator !=(Vector vector1,
                                    Vector vector2)
    {
      return !(vector1 == vector2);
    }

    /// <summary>
    /// Compares two Vectors.
    /// </summary>
    /// <param name="vector1">The first Vector to be compared.</param>
    /// <param name="vector2">The second Vector to be compared.</param>
    /// <returns>True if the first Vector is less than the second Vector, False otherwise.</returns>
    public static bool operator <(Vector vector1,
                                  Vector vector2)
    {
      // These null tests call the == operator above, which handles null without dereferencing. A
      // null vector orders before any non-null vector, and two nulls are not less than each other.
      if (null == vector1)
      {
        if (null == vector2)
        {
          return false; // nothing is less than nothing
        }
        return true; // nothing is less than something
      }
      if (null == vector2)
      {
        return false; // something is not less than nothing
      }
      // Only a CompareTo result of exactly -1 counts as less.
      return (-1 == vector1.CompareTo(vector2));
    }

    /// <summary>
    /// Compares two Vectors.
    /// </summary>
    /// <param name="vector1">The first Vector to be compared.</param>
    /// <param name="vector2">The second Vector to be compared.</param>
    /// <returns>True if the first Vector is greater than the second Vector, False otherwise.</returns>
    public static bool operator >(Vector vector1,
                                  Vector vector2)
    {
      // Mirrors the < operator: a non-null vector is greater than null, and null is never greater.
      if (null == vector1)
      {
        if (null == vector2)
        {
          return false; // nothing is not greater than nothing
        }
        return false; // nothing is not greater than something
      }
      if (null == vector2)
      {
        return true; // something is greater than nothing
      }
      // Only a CompareTo result of exactly 1 counts as greater.
      return (1 == vector1.CompareTo(vector2));
    }

    /// <summary>
    /// Compares two Vectors for equality to within a specified absolute tolerance.
    /// </summary>
    /// <param name="other">The Vector to be compared.</param>
    /// <param name="tolerance">The tolerance to be applied to the component-wise equality test.</param>
    /// <returns>True if the Vectors are equal to within the specified tolerance.</returns>
    /// <exception cref="NullArgumentException"/>
    public bool EqualsWithinAbsoluteTolerance(Vector other, double tolerance)
    {
      if (null == other) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      // Unlike the == operator, a null other throws here rather than returning false.
      return MathUtilities.EqualsWithinAbsoluteTolerance(_ValueArray, other._ValueArray, tolerance);
    }
    /// <summary>
    /// Compares two Vectors for equality to within a specified default absolute tolerance.
    /// </summary>
    /// <param name="other">The Vector to be compared.</param>
    /// <returns>True if the Vectors are equal to within the specified tolerance.</returns>
    public bool EqualsWithinAbsoluteTolerance(Vector other)
    {
      // Tolerances.Length supplies the default absolute tolerance.
      return EqualsWithinAbsoluteTolerance(other, Tolerances.Length);
    }

    /// <summary>
    /// Compares two Vectors for equality to within a specified relative tolerance.
    /// </summary>
    /// <param name="other">The Vector to be compared.</param>
    /// <param name="epsilon">The relative tolerance to be applied to the component-wise equality test.</param>
    /// <returns>True if the Vectors are equal to within the specified relative tolerance.</returns>
    /// <exception cref="NullArgumentException"/>
    public bool EqualsWithinRelativeTolerance(Vector other, double epsilon)
    {
      if (null == other) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      return MathUtilities.EqualsWithinRelativeTolerance(_ValueArray, other._ValueArray, epsilon);
    }
    /// <summary>
    /// Compares two Vectors for equality to within a default relative tolerance.
    /// </summary>
    /// <param name="other">The Vector to be compared.</param>
    /// <returns>True if the Vectors are equal to within the default relative tolerance.</returns>
    public bool EqualsWithinRelativeTolerance(Vector other)
    {
      // Tolerances.Epsilon supplies the default relative tolerance.
      return EqualsWithinRelativeTolerance(other, Tolerances.Epsilon);
    }

    /// <summary>
    /// Formats a string representing a Vector.
    /// If the size of the vector is 10 or more then this method prints the
    /// size and the length.e.g. 'Vector [Size = 16, Length = 3.14]'.
    /// Otherwise it prints the value of each element,
    /// e.g. 'Vector [1.0, 2.0, 3.0].
    /// </summary>
    /// <returns>A string representing the Vector.</returns>
    public override string ToString()
    {
      // Sizes 1 to 9 print each element. An empty vector and sizes of 10 or more print the size
      // and length instead, so the element loop never indexes an empty array.
      const int maxSize = 10;

      // don't try to print a really long vector
      // instead print its size and length
      if ((Size < maxSize) && Size > 0)
      {
        // This is only a starting capacity: for three elements it is 10 + 3 * 10 = 40 characters,
        // and the builder grows if the formatted values are longer.
        StringBuilder vectorString = new StringBuilder(maxSize + Size * 10);
        vectorString.Append(
          StringTable.VectorBeginFormat(
            null));

        int count = Size;
        // Every element but the last uses the middle format, so only the last element carries the
        // closing format.
        for (int i = 0; i < count - 1; i++)
        {
          vectorString.Append(
            StringTable.VectorMiddleFormat(
              _ValueArray[i]));
        }
        vectorString.Append(
            StringTable.VectorEndFormat(
              _ValueArray[count - 1]));
        return vectorString.ToString();
      }
      else
      {
        // An empty vector reaches here and reports a size of 0 and a length of 0.
        return StringTable.VectorLongFormat(Size, Length);
      }
    }

    /// <summary>
    /// Checks for equality of Vectors.
    /// </summary>
    /// <param name="obj">An Object to be compared.</param>
    /// <returns>True if the object is a Vector and it is equal to this instance.</returns>
    [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "obj", Justification = "Exception message is internal only.")]
    public override bool Equals(object obj)
    {
      // A non-Vector argument becomes null, which the == operator reports as unequal to this
      // non-null instance.
      Vector vector = obj as Vector;
      return Equals(vector);
    }

    /// <summary>
    /// Computes a hash code for the Vector.
    /// </summary>
    /// <returns>The computed hashed code.</returns>
    public override int GetHashCode()
    {
      if (Size == 0)
        return 0;

      int value = _ValueArray[0].GetHashCode();
      int count = Size;
      for (int i = 1; i < count - 1; i++)
      {
        value = value ^ _ValueArray[i].GetHashCode();
      }
      return value;
    }

    /// <summary>
    /// Creates a copy of this instance.
    /// </summary>
    /// <returns>An exact copy of this instance.</returns>
    #region ICloneable Members
    public object Clone()
    {
      // The copy constructor gives the clone its own array.
      return new Vector(this);
    }
    #endregion

    #region IComparable Members
    /// <summary>
    /// Compares this instance to Object.
    /// </summary>
    /// <param name="obj">The object to compare to.</param>
    /// <returns>-1 is this instance is less than, 0 if they are equal, 1 if this instance is greater than others.</returns>
    public int CompareTo(object obj)
    {
      // A null or non-Vector argument becomes null and makes CompareTo(Vector) throw
      // NullArgumentException.
      Vector vector = obj as Vector;
      return CompareTo(vector);
    }
    #endregion

    #region IComparable<Vector> Members
    /// <summary>
    /// Compares this instance to another Vector.
    /// </summary>
    /// <param name="other">The object to compare to.</param>
    /// <returns>-1 is this instance is less than, 0 if they are equal, 1 if this instance is greater than others.</returns>
    [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "other", Justification = "Exception message is internal only.")]
    public int CompareTo(Vector other)
    {
      if (null == other) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      // MathUtilities.Compare decides the ordering. The < and > operators only recognise results
      // of exactly -1 and 1.
      return MathUtilities.Compare(_ValueArray, other._ValueArray);
    }
    #endregion

    #region IEquatable<Vector> Members
    /// <summary>
    /// Determines whether the specified Vector is equal to this instance. 
    /// </summary>
    /// <param name="other">The Vector to compare with this instance.</param>
    /// <returns>True if obj is Vector and its value is equal to this instance; otherwise, false.</returns>
    public bool Equals(Vector other)
    {
      // Routing through the == operator keeps both equality paths giving the same answer.
      return this == other;
    }
    #endregion
    #endregion

    #region Public Properties
    /// <summary>
    /// Gets or sets a value within the Vector at a specified index.
    /// </summary>
    /// <param name="index">The index to be set.</param>
    /// <returns>The value requested.</returns>
    public double this[int index]
    {
      // There is no range check of its own; an index outside 0 to Size - 1 throws
      // IndexOutOfRangeException from the array.
      get { return _ValueArray[index]; }
      set { _ValueArray[index] = value; }
    }
    /// <summary>
    /// Returns negative of value.
    /// </summary>
    /// <param name="vector">The values to be negated.</param>
    /// <returns>The negated Vector.</returns>
    public static Vector operator -(Vector vector)
    {
      if (null == vector) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      int size = vector.Size;
      // Every arithmetic operator returns a new vector and leaves its operands unchanged.
      Vector result = new Vector(size);
      for (int i = 0; i < size; i++)
      {
        result._ValueArray[i] = -vector._ValueArray[i];
      }
      return result;
    }
    /// <summary>
    /// Returns negative of vector.
    /// </summary>
    /// <param name="vector">The values to be negated.</param>
    /// <returns>The negated Vector.</returns>
    public static Vector Negate(Vector vector)
    {
      return -vector;
    }
    /// <summary>
    /// Sums two vectors component-wise.
    /// </summary>
    /// <param name="vector1">First vector of values to be summed.</param>
    /// <param name="vector2">Second vector of values to be summed.</param>
    /// <returns>The sum of the 2 Vectors, component-wise.</returns>
    public static Vector operator +(Vector vector1,
                                  Vector vector2)
    {
      if (null == vector1) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      if (null == vector2) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      // Sizes must match exactly; no padding or truncation is done.
      if (vector1.Size != vector2.Size) throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);

      int size = vector1.Size;
      Vector result = new Vector(size);
      for (int i = 0; i < size; i++)
      {
        result._ValueArray[i] = vector1._ValueArray[i] + vector2._ValueArray[i];
      }
      return result;
    }
    /// <summary>
    /// Sums two vectors component-wise.
    /// </summary>
    /// <param name="vector1">First vector of values to be summed.</param>
    /// <param name="vector2">Second vector of values to be summed.</param>
    /// <returns>The sum of the 2 Vectors, component-wise.</returns>
    public static Vector Add(Vector vector1,
                                  Vector vector2)
    {
      return vector1 + vector2;
    }
    /// <summary>
    /// Adds a scalar value to each element in the vector.
    /// </summary>
    /// <param name="vector">Vector.</param>
    /// <param name="value">The value to be added.</param>
    /// <returns>The resultant vector.</returns>
    public static Vector operator +(Vector vector,
                                    double value)
    {
      if (null == vector) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      int size = vector.Size;
      Vector result = new Vector(size);
      for (int i = 0; i < size; i++)
      {
        result._ValueArray[i] = vector._ValueArray[i] + value;
      }
      return result;
    }
    /// <summary>
    /// Adds a scalar value to each element in the vector.
    /// </summary>
    /// <param name="vector">Vector.</param>
    /// <param name="value">The value to be added.</param>
    /// <returns>The resultant vector.</returns>
    public static Vector Add(Vector vector,
                                    double value)
    {
      return vector + value;
    }

    /// <summary>
    /// Subtracts the 2 vectors component-wise.
    /// </summary>
    /// <param name="vector1">Vector to subtract from.</param>
    /// <param name="vector2">Vector to be subtracted.</param>
    /// <returns>The difference of the 2 Vectors, component-wise.</returns>
    public static Vector operator -(Vector vector1,
                                 Vector vector2)
    {
      if (null == vector1) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      if (null == vector2) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      if (vector1.Size != vector2.Size) throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);

      int size = vector1.Size;
      Vector result = new Vector(size);
      for (int i = 0; i < size; i++)
      {
        result._ValueArray[i] = vector1._ValueArray[i] - vector2._ValueArray[i];
      }
      return result;
    }
    /// <summary>
    /// Subtracts the 2 vectors component-wise.
    /// </summary>
    /// <param name="vector1">Vector to subtract from.</param>
    /// <param name="vector2">Vector to be subtracted.</param>
    /// <returns>The difference of the 2 Vectors, component-wise.</returns>
    public static Vector Subtract(Vector vector1,
                                 Vector vector2)
    {
      return vector1 - vector2;
    }
    /// <summary>
    /// Subtracts a scalar value from each element in the vector.
    /// </summary>
    /// <param name="vector">Vector.</param>
    /// <param name="value">The value to be subtracted.</param>
    /// <returns>The resultant vector.</returns>
    public static Vector operator -(Vector vector,
                                    double value)
    {
      if (null == vector) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      int size = vector.Size;
      Vector result = new Vector(size);
      for (int i = 0; i < size; i++)
      {
        result._ValueArray[i] = vector._ValueArray[i] - value;
      }
      return result;
    }
    /// <summary>
    /// Subtracts a scalar value from each element in the vector.
    /// </summary>
    /// <param name="vector">Vector.</param>
    /// <param name="value">The value to be subtracted.</param>
    /// <returns>The resultant vector.</returns>
    public static Vector Subtract(Vector vector,
                                    double value)
    {
      return vector - value;
    }

    /// <summary>
    /// Multiplies a vector by a scalar value.
    /// </summary>
    /// <param name="vector">Vector.</param>
    /// <param name="scale">Value to use for multiplication.</param>
    /// <returns>The resultant vector.</returns>
    /// <exception cref="NullArgumentException"/>
    public static Vector operator *(Vector vector,
                                    double scale)
    {
      if (null == vector) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      int size = vector.Size;
      Vector result = new Vector(size);
      for (int i = 0; i < size; i++)
      {
        result._ValueArray[i] = vector._ValueArray[i] * scale;
      }
      return result;
    }
    /// <summary>
    /// Multiplies a vector by a scalar value.
    /// </summary>
    /// <param name="vector">Vector.</param>
    /// <param name="scale">Value to use for multiplication.</param>
    /// <returns>The resultant vector.</returns>
    public static Vector Multiply(Vector vector,
                                    double scale)
    {
      return vector * scale;
    }
    /// <summary>
    /// Multiplies a vector with a left scalar.
    /// </summary>
    /// <param name="scale">Value to use for multiplication.</param>
    /// <param name="vector">Vector.</param>
    /// <returns>The resultant vector.</returns>
    public static Vector operator *(double scale,
                                    Vector vector)
    {
      // The left-scalar form reuses the right-scalar operator and its null check.
      return vector * scale;
    }
    /// <summary>
    /// Multiplies a vector with a left scalar.
    /// </summary>
    /// <param name="scale">Value to use for multiplication.</param>
    /// <param name="vector">Vector.</param>
    /// <returns>The resultant vector.</returns>
    public static Vector Multiply(double scale,
                                  Vector vector)
    {
      return vector * scale;
    }
    /// <summary>
    /// Divides a vector by a scalar value.
    /// </summary>
    /// <param name="vector">Vector.</param>
    /// <param name="divisor">Value to use for division.</param>
    /// <returns>The resultant vector.</returns>
    public static Vector operator /(Vector vector,
                                    double divisor)
    {
      // Division multiplies by the reciprocal, e.g. dividing by 4 scales by 0.25. A divisor of
      // zero gives a scale of infinity, so non-zero components become infinite and zero components
      // become NaN. The null check comes from the * operator.
      return vector * (1.0 / divisor);
    }
    /// <summary>
    /// Divides a vector by a scalar value.
    /// </summary>
    /// <param name="vector">Vector.</param>
    /// <param name="divisor">Value to use for division.</param>
    /// <returns>The resultant vector.</returns>
    public static Vector Divide(Vector vector,
                                    double divisor)
    {
      return vector / divisor;
    }

    /// <summary>
    /// Converts this instance to an array of doubles.
    /// </summary>
    /// <returns>Array representing this instance.</returns>
    public double[] ToArray()
    {
      // A copy is returned so callers cannot change the vector through the array.
      return (double[])_ValueArray.Clone();
    }

    /// <summary>
    /// Returns the unit vector for the direction of this Vector.
    /// </summary>
    /// <returns>The resultant Vector.</returns>
    public Vector UnitVector()
    {
      // A zero-length vector comes back as an all-zero copy rather than being divided by zero. The
      // result is always a new instance. Example: (3, 4) has length 5 and gives (0.6, 0.8).
      double magnitude = Length;
      Vector result = new Vector(this);
      if (magnitude > 0.0)
        result /= magnitude;
      return result;
    }
    /// <summary>
    /// Computes the dot product of 2 Vectors.
    /// </summary>
    /// <param name="other">Second Vector.</param>
    /// <returns>The resultant scalar.</returns>
    /// <exception cref="NullArgumentException"/>
    /// <exception cref="IllegalArgumentException"/>
    public double Dot(Vector other)
    {
      if (null == other) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      if (Size != other.Size)
        throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);
      // Empty vectors give a dot product of 0.
      double returnValue = 0.0;
      int count = Size;
      for (int i = 0; i < count; i++)
      {
        returnValue += _ValueArray[i] * other._ValueArray[i];
      }
      return returnValue;
    }
    /// <summary>
    /// Computes the outer product.
    /// </summary>
    /// <param name="other">Specified vector.</param>
    /// <returns>The resultant matrix.</returns>
    /// <exception cref="NullArgumentException"/>
    /// <exception cref="IllegalArgumentException"/>
    public Matrix OuterProduct(Vector other)
    {
      if (null == other) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      if (Size != other.Size)
        throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);
      int size = Size;
      // The result is a square matrix with entry [i, j] = this[i] * other[j]. For (1, 2) and (3,
      // 4) its rows are (3, 4) and (6, 8).
      Matrix returnValue = new Matrix(size, size);
      for (int i = 0; i < size; i++)
      {
        for (int j = 0; j < size; j++)
        {
          returnValue[i, j] = _ValueArray[i] * other._ValueArray[j];
        }
      }
      return returnValue;
    }

    /// <summary>
    /// Returns the Length of the Vector.
    /// </summary>
    public double Length
    {
      get
      {
        double lengthSquared = LengthSquared;
        // An all-zero vector returns 0 directly; otherwise the square root is taken, e.g. a
        // squared length of 25 gives 5.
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
    /// Returns the squared length of the Vector.
    /// </summary>
    public double LengthSquared
    {
      get
      {
        int size = Size;
        double lengthSquared = 0;
        for (int index = 0; index < size; index++)
        {
          lengthSquared += _ValueArray[index] * _ValueArray[index];
        }
        return lengthSquared;
      }
    }

    /// <summary>
    /// Returns whether this Vector IsZeroLength.
    /// </summary>
    public bool IsZeroLength
    {
      get
      {
        int size = Size;
        for (int index = 0; index < size; index++)
        {
          // This is an exact test; negative zero compares equal to 0.0 and so counts as zero.
          if (_ValueArray[index] != 0.0)
            return false;
        }
        return true;
      }
    }

    /// <summary>
    /// Returns whether this Vector IsZeroLength within tolerance.
    /// </summary>
    public bool IsZeroLengthWithinTolerance
    {
      get
      {
        // Comparing squared values avoids a square root, so Tolerances.LengthSquared is used
        // directly as a squared tolerance.
        return LengthSquared <= Tolerances.LengthSquared;
      }
    }
    #endregion

    #region Private Members

    #region Data Members
    /// <summary>
    /// This is set only in constructors, and its length is the vector's Size.
    /// </summary>
    private double[] _ValueArray;
    #endregion
    #endregion
  }
}
