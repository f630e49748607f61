using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using SelviZa.Exceptions;

namespace SelviZa.LinearAlgebra
{
  /// <summary>
  /// A 3 row by 3 column matrix containing double-precision floating point values.
  /// </summary>
  public class Matrix3x3 : ICloneable, IEquatable<Matrix3x3>, IComparable, IComparable<Matrix3x3>
  {
    private Double[] _ValueArray;

    /// <summary>
    /// First row vector.
    /// </summary>
    public Vector3D Row0
    {
      get { return new Vector3D(this._ValueArray[0], this._ValueArray[1], this._ValueArray[2]); }
      set
      {
        this._ValueArray[0] = value.X;
        this._ValueArray[1] = value.Y;
        this._ValueArray[2] = value.Z;
      }
    }

    /// <summary>
    /// Second row vector.
    /// </summary>
    public Vector3D Row1
    {
      get { return new Vector3D(this._ValueArray[3], this._ValueArray[4], this._ValueArray[5]); }
      set
      {
        this._ValueArray[3] = value.X;
        this._ValueArray[4] = value.Y;
        this._ValueArray[5] = value.Z;
      }
    }

    /// <summary>
    /// Third row vector.
    /// </summary>
    public Vector3D Row2
    {
      get { return new Vector3D(this._ValueArray[6], this._ValueArray[7], this._ValueArray[8]); }
      set
      {
        this._ValueArray[6] = value.X;
        this._ValueArray[7] = value.Y;
        this._ValueArray[8] = value.Z;
      }
    }

    /// <summary>
    /// First column vector.
    /// </summary>
    public Vector3D Column0
    {
      get { return new Vector3D(this._ValueArray[0], this._ValueArray[3], this._ValueArray[6]); }
      set
      {
        this._ValueArray[0] = value.X;
        this._ValueArray[3] = value.Y;
        this._ValueArray[6] = value.Z;
      }
    }

    /// <summary>
    /// Second column vector.
    /// </summary>
    public Vector3D Column1
    {
      get { return new Vector3D(this._ValueArray[1], this._ValueArray[4], this._ValueArray[7]); }
      set
      {
        this._ValueArray[1] = value.X;
        this._ValueArray[4] = value.Y;
        this._ValueArray[7] = value.Z;
      }
    }

    /// <summary>
    /// Third column vector.
    /// </summary>
    public Vector3D Column2
    {
      get { return new Vector3D(this._ValueArray[2], this._ValueArray[5], this._ValueArray[8]); }
      set
      {
        this._ValueArray[2] = value.X;
        this._ValueArray[5] = value.Y;
        this._ValueArray[8] = value.Z;
      }
    }

    /// <summary>
    /// Returns the array elements in row order.
    /// </summary>
    public Double[] Array()
    {
      // Returns a copy, so changes to the array do not reach the matrix.
      return (Double[])this._ValueArray.Clone();
    }

    /// <summary>
    /// Returns true if the matrix is symmetric (off-diagonal elements are equal); returns false otherwise.
    /// </summary>
    public Boolean IsSymmetric
    {
      get
      {
        // Exact comparison with no tolerance. A matrix off by rounding counts as asymmetric, and
        // the eigen methods then throw; MakeSymmetric can force symmetry first.
        if ((this[0, 1] == this[1, 0] && this[0, 2] == this[2, 0]) && this[1, 2] == this[2, 1])
          return true;
        else
          return false;
      }
    }

    /// <summary>
    /// Returns an identity matrix.
    /// </summary>
    public static Matrix3x3 IdentityMatrix
    {
      get { return new Matrix3x3(Vector3D.XAxis, Vector3D.YAxis, Vector3D.ZAxis); }
    }

    /// <summary>
    /// Returns a zero matrix, with all elements 0.0.
    /// </summary>
    public static Matrix3x3 ZeroMatrix
    {
      get { return new Matrix3x3(0.0); }
    }

    /// <summary>
    /// Generates a random matrix using a random number generator with the specified seed (so that generated values are repeatable).
    /// </summary>
    /// <param name="seed">The random number generator seed.</param>
    /// <returns></returns>
    public static Matrix3x3 Random(Int32 seed)
    {
      Matrix3x3 result = new Matrix3x3();
      // A fixed seed reproduces the same matrix on each call.
      System.Random randGen = new System.Random(seed);
      MathUtilities.RandomWithinRange(result._ValueArray, randGen, 1.0);
      return result;
    }

    /// <summary>
    /// Instantiates a matrix with the row and column elements set to 0.0.
    /// </summary>
    public Matrix3x3() 
    {
      this._ValueArray = new double[9];
    }

    /// <summary>
    /// Instantiates a matrix with all elements set to the value argument.
    /// </summary>
    /// <param name="value">The initial value assigned to all elements.</param>
    public Matrix3x3(Double value) 
    {
      this._ValueArray = new double[9];
      for (Int32 index = 0; index < 9; index++)
      {
        this._ValueArray[index] = value;
      }
    }

    /// <summary>
    /// Instantiates a matrix with all elements set to the values in the argument matrix.
    /// </summary>
    /// <param name="matrix">The matrix providing the initial values assigned to all elements in this matrix.</param>
    /// <exception cref="NullArgumentException">Thrown if any argument is null.</exception>
    public Matrix3x3(Matrix3x3 matrix)
    {
      if (null == matrix)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      // Copies the array so the two matrices never share storage.
      this._ValueArray = (Double[])matrix._ValueArray.Clone();
    }

    /// <summary>
    /// Copies the values of the argument matrix into the instance matrix.
    /// This may be used in place of the <see cref="Clone()"/> method to re-use an
    /// allocated matrix.
    /// </summary>
    /// <param name="other">The matrix whose values will be copied to this matrix.</param>
    public void Assign(Matrix3x3 other)
    {
      if (null == other)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      // Copies element by element into the existing array instead of reallocating, which is what
      // allows this instance to be reused.
      for (Int32 index = 0; index < 9; index++)
      {
        this._ValueArray[index] = other._ValueArray[index];
      }
    }
    /// <summary>
    /// Instantiates a matrix where the argument vectors comprise the rows of the initial matrix.
    /// </summary>
    /// <param name="row0">A vector that will comprise the first row of the resultant matrix.</param>
    /// <param name="row1">A vector that will comprise the second row of the resultant matrix.</param>
    /// <param name="row2">A vector that will comprise the third row of the resultant matrix.</param>
    public Matrix3x3(Vector3D row0, Vector3D row1, Vector3D row2) 
    {
      this._ValueArray = new double[9];
      this.Row0 = row0;
      this.Row1 = row1;
      this.Row2 = row2;
    }

    /// <summary>
    /// Instantiates a matrix where the argument array (in row order) comprise all elements of the resultant matrix. The array elements are copied.
    /// </summary>
    /// <param name="values">Array containing matrix element values in row major order.</param>
    /// <exception cref="NullArgumentException">Thrown if the argument is null.</exception>
    /// <exception cref="IllegalArgumentException">Thrown if the argument array size is not exactly the same as that of this matrix.</exception>
    public Matrix3x3(Double[] values)
    {
      if (null == values)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      if (values.Length != 9)
        throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);

      // Copies the caller's array so later changes to it do not alter this matrix.
      this._ValueArray = (Double[])values.Clone();
    }

    /// <summary>
    /// Implements test for addition equality within absolute tolerance (not within relative tolerance).
    /// </summary>
    /// <param name="matrix1">The first matrix operand.</param>
    /// <param name="matrix2">The second matrix operand.</param>
    public static Boolean operator ==(Matrix3x3 matrix1, Matrix3x3 matrix2)
    {
      // The casts to Object force reference comparison; using the overloaded == here would recurse
      // into this operator.
      if (null == (Object)matrix1)
      {
        if (null == (Object)matrix2)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
      else if (null == (Object)matrix2)
      {
        return false;
      }
      else
      {
        // Both valid references.
        return MathUtilities.Compare(matrix1._ValueArray, matrix2._ValueArray) == 0;
      }
    }

    /// <summary>
    /// Implements test for addition inequality within absolute tolerance (not within relative tolerance).
    /// </summary>
    /// <param name="matrix1">The first matrix operand.</param>
    /// <param name="matrix2">The second matrix operand.</param>
    public static Boolean operator !=(Matrix3x3 matrix1, Matrix3x3 matrix2)
    {
      return !(matrix1 == matrix2);
    }

    /// <summary>
    /// Determines if this matrix is less than the other matrix by comparing corresponding elements.
    /// A null value is considered less than any non-null value.
    /// </summary>
    /// <param name="matrix1">Matrix on left side of less than comparison.</param>
    /// <param name="matrix2">Matrix on right side of less than comparison.</param>
    public static Boolean operator <(Matrix3x3 matrix1, Matrix3x3 matrix2)
    {
      // The cast keeps the static type, so this calls the overloaded ==, which handles nulls
      // without recursing. A null matrix sorts before any non-null one.
      if (null == (Matrix3x3)matrix1)
      {
        if (null == (Matrix3x3)matrix2)
          return false;
        else
          return true;
      }
      else
      {
        if (null == (Matrix3x3)matrix2)
          return false;
        else
          return matrix1.CompareTo(matrix2) == -1;
      }
    }

    /// <summary>
    /// Determines if this matrix is greater than the other matrix by comparing corresponding elements.
    /// A null value is considered less than any non-null value.
    /// </summary>
    /// <param name="matrix1">Matrix on left side of greater than comparison.</param>
    /// <param name="matrix2">Matrix on right side of greater than comparison.</param>
    public static Boolean operator >(Matrix3x3 matrix1, Matrix3x3 matrix2)
    {
      if (null == (Matrix3x3)matrix1)
      {
        if (null == (Matrix3x3)matrix2)
          return false;
        else
          return false;
      }
      else
      {
        if (null == (Matrix3x3)matrix2)
          return true;
        else
          return matrix1.CompareTo(matrix2) == 1;
      }
    }

    /// <summary>
    /// Determines if this matrix is equal to another matrix (using a small tolerance).
    /// </summary>
    /// <param name="other">The other matrix to compare with this matrix.</param>
    /// <param name="tolerance">The absolute tolerance to use while checking for equality.</param>
    /// <exception cref="NullArgumentException">Thrown if any argument is null.</exception>
    public Boolean EqualsWithinAbsoluteTolerance(Matrix3x3 other, Double tolerance)
    {
      if (null == other)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      return MathUtilities.EqualsWithinAbsoluteTolerance(this._ValueArray, other._ValueArray, tolerance);
    }

    /// <summary>
    /// Determines if this matrix is equal to another matrix (using a small tolerance).
    /// </summary>
    /// <param name="other">The other matrix to compare with this matrix.</param>
    /// <returns>True if the matrices are equal within an absolute tolerance.</returns>
    public Boolean EqualsWithinAbsoluteTolerance(Matrix3x3 other)
    {
      return this.EqualsWithinAbsoluteTolerance(other, Tolerances.Length);
    }

    /// <summary>
    /// Determines if this matrix is equal to another matrix (using a small relative tolerance).
    /// </summary>
    /// <param name="other">The other matrix to compare with this matrix.</param>
    /// <param name="epsilon">The relative tolerance to use while checking for equality.</param>
    /// <exception cref="NullArgumentException">Thrown if any argument is null.</exception>
    public Boolean EqualsWithinRelativeTolerance(Matrix3x3 other, Double epsilon)
    {
      if (null == other)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      return MathUtilities.EqualsWithinRelativeTolerance(this._ValueArray, other._ValueArray, epsilon);
    }

    /// <summary>
    /// Determines if this matrix is equal to another matrix (using a small relative tolerance).
    /// </summary>
    /// <param name="other">The other matrix to compare with this matrix.</param>
    /// <returns>True if the matrices are equal within a relative tolerance.</returns>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1062:Validate arguments of public methods",
        MessageId = "0",
        Justification = "Invoking any method on LGUOM.Vector, this method could be null.")]
    public Boolean EqualsWithinRelativeTolerance(Matrix3x3 other)
    {
      return this.EqualsWithinRelativeTolerance(other, Tolerances.Epsilon);
    }

    /// <summary>
    /// Stringification of this matrix, using commas as delimeters and parentheses to 
    /// encapsulate the entire object.
    /// </summary>
    public override String ToString()
    {
      return StringTable.Matrix3x3Format(this._ValueArray[0], this._ValueArray[1], this._ValueArray[2],
        this._ValueArray[3], this._ValueArray[4], this._ValueArray[5],
        this._ValueArray[6], this._ValueArray[7], this._ValueArray[8]);
    }

    /// <summary>
    /// Hash code of this matrix.
    /// </summary>
    public override Int32 GetHashCode()
    {
      // Return a hash code that is the XOR of all parts of the matrix.
      return this.Row0.GetHashCode() ^ this.Row1.GetHashCode() ^ this.Row2.GetHashCode();
    }

    /// <summary>
    /// Clones this matrix to another instance.
    /// </summary>
    /// <returns>The clone matrix.</returns>
    public Object Clone()
    {
      return new Matrix3x3(this);
    }

    /// <summary>
    /// Determines if this matrix equals another object of the same type within a small tolerance.
    /// </summary>
    /// <param name="obj">The other matrix.</param>
    [SuppressMessage(
        "Microsoft.Globalization",
        "CA1307:SpecifyStringComparison",
        MessageId = "System.Object.ToString",
        Justification = "This still defaults to InvariantCulture.")]
    public override bool Equals(Object obj)
    {
      if (null == obj) return false;
      if (ReferenceEquals(this, obj)) return true;
      Matrix3x3 other = obj as Matrix3x3;
      if (null != other)
        return this.Equals(other);
      else
        return false;
    }

    /// <summary>
    /// Determines if this matrix equals another object of the same type within a small tolerance (for generic use).
    /// </summary>
    /// <param name="other">The other matrix.</param>
    public bool Equals(Matrix3x3 other)
    {
      return this == other;
    }

    /// <summary>
    /// Compares this matrix to the argument object.
    /// </summary>
    /// <param name="obj">The argument matrix to compare to this matrix.</param>
    [SuppressMessage(
      "Microsoft.Design",
      "CA1062:Validate arguments of public methods",
      MessageId = "obj",
      Justification = "null is a valid and properly handled parameter.")]
    public Int32 CompareTo(Object obj)
    {
      // A non-matrix argument becomes null here, so CompareTo(Matrix3x3) throws for it as well as
      // for null.
      Matrix3x3 other = obj as Matrix3x3;
      return this.CompareTo(other);
    }

    /// <summary>
    /// Compares this matrix to the other matrix.
    /// </summary>
    /// <param name="other">The other matrix to compare to this matrix.</param>
    /// <exception cref="NullArgumentException">Thrown if any argument is null.</exception>
    public Int32 CompareTo(Matrix3x3 other)
    {
      if (null == other)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      return MathUtilities.Compare(this._ValueArray, other._ValueArray);
    }
    #region Matrix transformation methods and operators

    /// <summary>
    /// Computes the result of multiplying the argument matrix with the argument point.
    /// </summary>
    /// <param name="matrix">The matrix to multiply the argument point with.</param>
    /// <param name="point">The point to be multiplied by the argument matrix.</param>
    /// <exception cref="NullArgumentException">Thrown if any argument is null.</exception>
    public static Point3D operator *(Matrix3x3 matrix, Point3D point)
    {
      if (null == matrix)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      Point3D result = new Point3D(matrix._ValueArray[0] * point.X + matrix._ValueArray[1] * point.Y + matrix._ValueArray[2] * point.Z,
        matrix._ValueArray[3] * point.X + matrix._ValueArray[4] * point.Y + matrix._ValueArray[5] * point.Z,
        matrix._ValueArray[6] * point.X + matrix._ValueArray[7] * point.Y + matrix._ValueArray[8] * point.Z);
      return result;
    }

    /// <summary>
    /// Computes the result of multiplying the argument matrix with the argument vector.
    /// </summary>
    /// <param name="matrix">The matrix to multiply the argument vector with.</param>
    /// <param name="vector">The vector to be multiplied by the argument matrix.</param>
    /// <exception cref="NullArgumentException">Thrown if any argument is null.</exception>
    public static Vector3D operator *(Matrix3x3 matrix, Vector3D vector)
    {
      if (null == matrix)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      Vector3D result = new Vector3D(
        matrix._ValueArray[0] * vector.X + matrix._ValueArray[1] * vector.Y + matrix._ValueArray[2] * vector.Z,
        matrix._ValueArray[3] * vector.X + matrix._ValueArray[4] * vector.Y + matrix._ValueArray[5] * vector.Z,
        matrix._ValueArray[6] * vector.X + matrix._ValueArray[7] * vector.Y + matrix._ValueArray[8] * vector.Z);
      return result;
    }

    /// <summary>
    /// By index, access to the matrix elements, organized by rows.
    /// 0, 1, 2: Row 0
    /// 3, 4, 5: Row 1
    /// 6, 7, 8: Row 2
    /// </summary>
    public Double this[Int32 index]
    {
      get 
      {
        return this._ValueArray[index];
      }
      set 
      {
        this._ValueArray[index] = value;
      }
    }

    /// <summary>
    /// Access to the matrix elements, organized by rows and columns.
    /// </summary>
    /// <param name="rowIndex">The row index of the element to return.</param>
    /// <param name="columnIndex">The column index of the element to return.</param>
    public Double this[Int32 rowIndex, Int32 columnIndex]
    {
      get
      {
        // Row-major layout: element (row, column) sits at row*3 + column, so (1,2) maps to index
        // 5. Out-of-range pairs that still land in 0..8 reach a different element, with no error.
        return this._ValueArray[rowIndex * 3 + columnIndex];
      }
      set
      {
        this._ValueArray[rowIndex * 3 + columnIndex] = value;
      }
    }

    /// <summary>
    /// Computes the negation of the argument matrix.
    /// </summary>
    /// <param name="matrix">The matrix to negate.</param>
    /// <exception cref="NullArgumentException">Thrown if any argument is null.</exception>
    public static Matrix3x3 operator -(Matrix3x3 matrix)
    {
      if (null == matrix)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      Matrix3x3 result = new Matrix3x3();
      for (int element = 0; element < 9; element++)
      {
        result[element] = -matrix[element];
      }
      return result;
    }

    /// <summary>
    /// Computes the negation of the argument matrix.
    /// </summary>
    /// <param name="matrix">The matrix to negate.</param>
    /// <exception cref="NullArgumentException">Thrown if any argument is null.</exception>
    public static Matrix3x3 Negate(Matrix3x3 matrix)
    {
      return -matrix;
    }

    /// <summary>
    /// Returns one of the row vectors of the matrix.
    /// </summary>
    /// <param name="rowIndex">The rowIndex of the vector to be returned.</param>
    public Vector3D Row(Int32 rowIndex)
    {
      // Any index other than 0 or 1, including negative ones, returns the third row.
      if (rowIndex == 0)
        return this.Row0;
      else if (rowIndex == 1)
        return this.Row1;
      else
        return this.Row2;
    }

    /// <summary>
    /// Sets the row in this matrix to the vector.
    /// </summary>
    /// <param name="rowIndex">The index of the row to set.</param>
    /// <param name="vector">The data in the vector to which the row index will be set."</param>
    public void SetRow(Int32 rowIndex, Vector3D vector)
    {
      // Any index other than 0 or 1 writes the third row.
      if (rowIndex == 0)
        this.Row0 = vector;
      else if (rowIndex == 1)
        this.Row1 = vector;
      else
        this.Row2 = vector;
    }

    /// <summary>
    /// Returns one of the column vectors of the matrix.
    /// </summary>
    /// <param name="columnIndex">The columnIndex of the vector to be returned.</param>
    public Vector3D Column(Int32 columnIndex)
    {
      if (columnIndex == 0)
        return this.Column0;
      else if (columnIndex == 1)
        return this.Column1;
      else
        return this.Column2;
    }

    /// <summary>
    /// Sets the column specified to the argument vector.
    /// </summary>
    /// <param name="columnIndex">Index of the column to set.</param>
    /// <param name="vector">The data in the vector to which the column index will be set.</param>
    public void SetColumn(Int32 columnIndex, Vector3D vector)
    {
      // Any index other than 0 or 1 writes the third column.
      if (columnIndex == 0)
        this.Column0 = vector;
      else if (columnIndex == 1)
        this.Column1 = vector;
      else
        this.Column2 = vector;
    }

    /// <summary>
    /// Computes the sum of the addition of the argument matrices.
    /// </summary>
    /// <param name="matrix1">The first matrix term in the addition.</param>
    /// <param name="matrix2">The second matrix term in the addition.</param>
    /// <exception cref="NullArgumentException">Thrown if any argument is null.</exception>
    public static Matrix3x3 operator +(Matrix3x3 matrix1, Matrix3x3 matrix2) 
    {
      if (null == matrix1)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      if (null == matrix2)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
     
      return new Matrix3x3(matrix1.Row0 + matrix2.Row0,
        matrix1.Row1 + matrix2.Row1, 
        matrix1.Row2 + matrix2.Row2);
    }

    /// <summary>
    /// Computes the sum of the addition of the argument matrices.
    /// </summary>
    /// <param name="matrix1">The first matrix term in the addition.</param>
    /// <param name="matrix2">The second matrix term in the addition.</param>
    /// <exception cref="NullArgumentException">Thrown if any argument is null.</exception>
    public static Matrix3x3 Add(Matrix3x3 matrix1, Matrix3x3 matrix2) 
    {
      return matrix1 + matrix2;
    }

    /// <summary>
    /// Computes the sum of the argument scalar value and that matrix.
    /// </summary>
    /// <param name="matrix">The matrix that will be offset by a scalar value.</param>
    /// <param name="value">The scalar value to use as an offset from the matrix.</param>
    /// <exception cref="NullArgumentException">Thrown if the matrix argument is null.</exception>
    public static Matrix3x3 operator +(Matrix3x3 matrix, Double value) 
    {
      if (null == matrix)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
     
      return new Matrix3x3(matrix.Row0 + value,
        matrix.Row1 + value,
        matrix.Row2 + value);
    }

    /// <summary>
    /// Computes the sum of the argument matrix and the argument scalar value.
    /// </summary>
    /// <param name="matrix">The matrix that will be offset by a scalar value.</param>
    /// <param name="value">The scalar value to use as an offset from the matrix.</param>
    /// <exception cref="NullArgumentException">Thrown if the matrix argument is null.</exception>
    public static Matrix3x3 Add(Matrix3x3 matrix, Double value) 
    {
      return matrix + value;
    }

    /// <summary>
    /// Computes the difference of the argument matrices by subtracting the second from the first.
    /// </summary>
    /// <param name="matrix1">The first matrix term in the subtraction (from which the second will be subtracted).</param>
    /// <param name="matrix2">The second matrix term in the subtraction (which is subtracted from the first).</param>
    /// <exception cref="NullArgumentException">Thrown if any argument is null.</exception>
    public static Matrix3x3 operator -(Matrix3x3 matrix1, Matrix3x3 matrix2) 
    {
      if (null == matrix1)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      if (null == matrix2)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
     
      return new Matrix3x3(matrix1.Row0 - matrix2.Row0, matrix1.Row1 - matrix2.Row1, matrix1.Row2 - matrix2.Row2);
    }

    /// <summary>
    /// Computes the difference of the argument matrices by subtracting the second from the first.
    /// </summary>
    /// <param name="matrix1">The first matrix term in the subtraction (from which the second will be subtracted).</param>
    /// <param name="matrix2">The second matrix term in the subtraction (which is subtracted from the first).</param>
    /// <exception cref="NullArgumentException">Thrown if any argument is null.</exception>
    public static Matrix3x3 Subtract(Matrix3x3 matrix1, Matrix3x3 matrix2) 
    {
      return matrix1 - matrix2;
    }

    /// <summary>
    /// Computes the difference of the argument matrix by subtracting the argument scalar value.
    /// </summary>
    /// <param name="matrix">The matrix from which to subtract the scalar value.</param>
    /// <param name="value">The scalar value to subtract from the matrix.</param>
    /// <exception cref="NullArgumentException">Thrown if the matrix argument is null.</exception>
    public static Matrix3x3 operator -(Matrix3x3 matrix, Double value) 
    {
      if (null == matrix)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
     
      return new Matrix3x3(matrix.Row0 - value,
        matrix.Row1 - value,
        matrix.Row2 - value);
    }

    /// <summary>
    /// Computes the difference of the argument matrix by subtracting the argument scalar value.
    /// </summary>
    /// <param name="matrix">The matrix from which to subtract the scalar value.</param>
    /// <param name="value">The scalar value to subtract from the matrix.</param>
    /// <exception cref="NullArgumentException">Thrown if the matrix argument is null.</exception>
    public static Matrix3x3 Subtract(Matrix3x3 matrix, Double value) 
    {
      return matrix - value;
    }

    /// <summary>
    /// Computes the scale of the multiplication of the argument matrix and argument scale.
    /// </summary>
    /// <param name="matrix">The matrix term in the multiplication.</param>
    /// <param name="scale">The scale to multiply the matrix by.</param>
    /// <exception cref="NullArgumentException">Thrown if the matrix argument is null.</exception>
    public static Matrix3x3 operator *(Matrix3x3 matrix, Double scale) 
    {
      if (null == matrix)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
     
      return new Matrix3x3(matrix.Row0 * scale, matrix.Row1 * scale, matrix.Row2 * scale);
    }

    /// <summary>
    /// Computes the scale of the multiplication of the argument matrix and argument scale.
    /// </summary>
    /// <param name="matrix">The matrix term in the multiplication.</param>
    /// <param name="scale">The scale to multiply the matrix by.</param>
    /// <exception cref="NullArgumentException">Thrown if the matrix argument is null.</exception>
    public static Matrix3x3 Multiply(Matrix3x3 matrix, Double scale) 
    {
      return matrix * scale;
    }

    /// <summary>
    /// Scales the elements of this matrix by the argument.
    /// </summary>
    /// <param name="scale">The value used to scale the elements of this matrix.</param>
    public void ScaleMatrix(Double scale)
    {
      for (Int32 i = 0; i < 9; i++)
        this._ValueArray[i] = this._ValueArray[i] * scale;
    }

    /// <summary>
    /// Computes the scale of the multiplication of the argument matrix and argument scale.
    /// </summary>
    /// <param name="scale">The scale to multiply the matrix by.</param>
    /// <param name="matrix">The matrix term in the multiplication.</param>
    /// <exception cref="NullArgumentException">Thrown if the matrix argument is null.</exception>
    public static Matrix3x3 operator *(Double scale, Matrix3x3 matrix) 
    {
      if (null == matrix)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      
      return new Matrix3x3(matrix.Row0 * scale, 
        matrix.Row1 * scale, 
        matrix.Row2 * scale);
    }

    /// <summary>
    /// Computes the scale of the multiplication of the argument matrix and argument scale.
    /// </summary>
    /// <param name="scale">The scale to multiply the matrix by.</param>
    /// <param name="matrix">The matrix term in the multiplication.</param>
    /// <exception cref="NullArgumentException">Thrown if the matrix argument is null.</exception>
    public static Matrix3x3 Multiply(Double scale, Matrix3x3 matrix) 
    {
      return matrix * scale;
    }

    /// <summary>
    /// Computes the result of dividing the argument matrix by the argument divisor.
    /// </summary>
    /// <param name="matrix">The matrix that will be divided by the divisor argument.</param>
    /// <param name="divisor">The divisor used to divide the matrix.</param>
    /// <exception cref="NullArgumentException">Thrown if the matrix argument is null.</exception>
    public static Matrix3x3 operator /(Matrix3x3 matrix, Double divisor) 
    {
      // Division is done as multiplication by the reciprocal. A zero divisor yields infinite or
      // NaN elements rather than an exception.
      return matrix * (1.0 / divisor);
    }

    /// <summary>
    /// Computes the result of dividing the argument matrix by the argument divisor.
    /// </summary>
    /// <param name="matrix">The matrix that will be divided by the divisor argument.</param>
    /// <param name="divisor">The divisor used to divide the matrix.</param>
    /// <exception cref="NullArgumentException">Thrown if the matrix argument is null.</exception>
    public static Matrix3x3 Divide(Matrix3x3 matrix, Double divisor) 
    {
      return matrix / divisor;
    }

    /// <summary>
    /// Adds an offset value to the current value of an element of the matrix.
    /// </summary>
    /// <param name="row">The row index.</param>
    /// <param name="col">The column index.</param>
    /// <param name="valueToAdd">The value to add to the element.</param>
    public void AddTo(Int32 row, Int32 col, Double valueToAdd)
    {
      var index = (3 * row) + col;

      this._ValueArray[index] = this._ValueArray[index] + valueToAdd;
    }

    /// <summary>
    /// Computes the trace of the matrix.
    /// </summary>
    public Double Trace
    {
      // Indices 0, 4 and 8 are the diagonal elements.
      get { return this._ValueArray[0] + this._ValueArray[4] + this._ValueArray[8]; }
    }

    /// <summary>
    /// Computes the transpose of this matrix.
    /// </summary>
    public Matrix3x3 Transpose()
    {
      Matrix3x3 result = new Matrix3x3();
      result._ValueArray[0] = this._ValueArray[0];
      result._ValueArray[1] = this._ValueArray[3];
      result._ValueArray[2] = this._ValueArray[6];
      result._ValueArray[3] = this._ValueArray[1];
      result._ValueArray[4] = this._ValueArray[4];
      result._ValueArray[5] = this._ValueArray[7];
      result._ValueArray[6] = this._ValueArray[2];
      result._ValueArray[7] = this._ValueArray[5];
      result._ValueArray[8] = this._ValueArray[8];
      return result;
    }

    /// <summary>
    /// Computes the product of the multiplication of the argument matrices.
    /// </summary>
    /// <param name="matrix1">The matrix on the left side of the multiplication.</param>
    /// <param name="matrix2">The matrix on the right side of the multiplication.</param>
    /// <returns>The product of the argument matrices.</returns>
    /// <exception cref="NullArgumentException">Thrown if any argument is null.</exception>
    public static Matrix3x3 operator *(Matrix3x3 matrix1, Matrix3x3 matrix2)
    {
      if (null == matrix1)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      if (null == matrix2)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      Matrix3x3 result = new Matrix3x3();
      for (Int32 i = 0; i < 3; i++)  
      {
        for (Int32 j = 0; j < 3; j++)
        {
          double sum = 0.0;
          for (Int32 k = 0; k < 3; k++)
            sum += matrix1[i, k] * matrix2[k, j];
          result[i, j] = sum;
        }
      }
      return result;
    }

    /// <summary>
    /// Computes the product of the multiplication of the argument matrices.
    /// </summary>
    /// <param name="matrix1">The matrix on the left side of the multiplication.</param>
    /// <param name="matrix2">The matrix on the right side of the multiplication.</param>
    /// <returns>The product of the argument matrices.</returns>
    /// <exception cref="NullArgumentException">Thrown if any argument is null.</exception>
    public static Matrix3x3 Multiply(Matrix3x3 matrix1, Matrix3x3 matrix2)
    {
      return matrix1 * matrix2;
    }

    /// <summary>
    /// Computes and returns the inverse of this matrix.
    /// </summary>
    public Matrix3x3 Inverse
    {
      get
      {
        // Solving against the identity gives the inverse column by column. A singular matrix
        // throws from the decomposition.
        return this.Solve(Matrix3x3.IdentityMatrix);
      }
    }

    /// <summary>
    /// Solves for <em>x</em> in the equation <em>Ax = b</em>, where <em>A</em> is this matrix.  This implementation makes use of the LUP decomposition of <em>A</em>.
    /// </summary>
    /// <param name="rightHandSideVector">Right-hand side vector</param>
    /// <returns>A system solution vector, <em>x</em>.</returns>
    public Vector3D Solve(Vector3D rightHandSideVector)
    {
      Vector3D[] rightHandSideVectors = { rightHandSideVector };

      rightHandSideVectors = this.Solve(rightHandSideVectors);

      return rightHandSideVectors[0];
    }

    /// <summary>
    /// Solves for a series of vectors, <em>x</em>, in the equation <em>Ax = b</em>, 
    /// where <em>A</em> is this matrix.  This implementation makes use of the LUP decomposition of <em>A</em>.
    /// </summary>
    /// <param name="rightHandSideVectors">The b vectors in the equation <em>Ax = b</em>.</param>
    /// <returns>The system solution vectors, <em>x</em>.</returns>
    /// <exception cref="NullArgumentException">Thrown if any argument is null.</exception>
    public Vector3D[] Solve(Vector3D[] rightHandSideVectors)
    {
      if (null == rightHandSideVectors)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      Int32[] pivotIndexes = null;
      // The decomposition is recomputed on every call, and a singular matrix throws before any
      // vector is solved.
      Matrix3x3 LUdecomposition = this.LowerUpperDecompose(out pivotIndexes);
      Vector3D[] solutionVectors = LUdecomposition.SolveLowerUpperDecomposition(rightHandSideVectors, pivotIndexes);

      return solutionVectors;
    }

    /// <summary>
    /// Solves for <em>x</em> in the equation <em>AX = B</em>, where <em>A</em> is this matrix.  This implementation makes use of the LUP decomposition of <em>A</em>.
    /// </summary>
    /// <param name="rightHandSideMatrix">Right-hand side matrix</param>
    /// <returns>A system solution matrix, <em>X</em>.</returns>
    /// <exception cref="NullArgumentException">Thrown if any argument is null.</exception>
    public Matrix3x3 Solve(Matrix3x3 rightHandSideMatrix)
    {
      if (null == (Matrix3x3)rightHandSideMatrix)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      // Each column of B is solved as a separate right-hand side, and the solutions fill the
      // matching columns of X.
      Vector3D[] rightHandSideVectors = { rightHandSideMatrix.Column0,
      rightHandSideMatrix.Column1,
      rightHandSideMatrix.Column2 };

      rightHandSideVectors = this.Solve(rightHandSideVectors);

      Matrix3x3 solutionVectors = new Matrix3x3();
      solutionVectors.Column0 = rightHandSideVectors[0];
      solutionVectors.Column1 = rightHandSideVectors[1];
      solutionVectors.Column2 = rightHandSideVectors[2];

      return solutionVectors;
    }
    /// <summary>
    /// Calculates Horn's Matrix for the rotation matrix.
    /// </summary>
    /// <returns>Horn's Matrix.</returns>
    public Matrix HornsMatrix()
    {
      // Builds a symmetric, traceless 4×4 matrix from this 3×3 matrix, treated as a
      // cross-covariance sum. Its eigenvector for the largest eigenvalue is the unit quaternion of
      // the best-fit rotation.
      var hornsMatrix = new Matrix(4, 4, 0.0);

      hornsMatrix[0, 0] = this[0, 0] + this[1, 1] + this[2, 2];
      // Each off-diagonal entry is written to both mirrored positions, which keeps the 4×4 matrix
      // symmetric.
      hornsMatrix[1, 0] = hornsMatrix[0, 1] = this[1, 2] - this[2, 1];
      hornsMatrix[2, 0] = hornsMatrix[0, 2] = this[2, 0] - this[0, 2];
      hornsMatrix[3, 0] = hornsMatrix[0, 3] = this[0, 1] - this[1, 0];

      hornsMatrix[1, 1] = this[0, 0] - this[1, 1] - this[2, 2];
      hornsMatrix[2, 1] = hornsMatrix[1, 2] = this[0, 1] + this[1, 0];
      hornsMatrix[3, 1] = hornsMatrix[1, 3] = this[2, 0] + this[0, 2];

      hornsMatrix[2, 2] = -this[0, 0] + this[1, 1] - this[2, 2];
      hornsMatrix[3, 2] = hornsMatrix[2, 3] = this[1, 2] + this[2, 1];

      hornsMatrix[3, 3] = -this[0, 0] - this[1, 1] + this[2, 2];

      return hornsMatrix;
    }
    /// <summary>
    /// Makes this matrix symmetric by overwriting the lower triangular portion with the values of the upper triangular portion.
    /// </summary>
    public void MakeSymmetric()
    {
      // Indices 3, 6 and 7 are the lower-triangle positions (1,0), (2,0) and (2,1) in row-major
      // order.
      this._ValueArray[3] = this._ValueArray[1];
      this._ValueArray[6] = this._ValueArray[2];
      this._ValueArray[7] = this._ValueArray[5];
    }

    /// <summary>
    /// Computes the Eigenvalues and corresponding Eigenvectors for a symmetric 3x3 matrix.
    /// </summary>
    /// <returns>The ordered eigenvalues and corresponding eigenvectors.</returns>
    /// <exception cref="ComputationFailedException">Thrown if the matrix is not symmetric.</exception>
    private Vector3D[] EigenvaluesAndEigenvectors(Boolean findEigenvectors)
    {
      if (!this.IsSymmetric)
        throw SyroNo<ComputationFailedException>.ConstructFromResource(StringTable.AsymmetricMatrix);

      double a11 = this.Row0.X; double a12 = this.Row0.Y; double a13 = this.Row0.Z;
      double a22 = this.Row1.Y; double a23 = this.Row1.Z;
      double a33 = this.Row2.Z;

      double A12_squared = a12 * a12;
      double A13_squared = a13 * a13;
      double A23_squared = a23 * a23;

      // Coefficients of the characteristic cubic λ³ + pλ² + qλ + r = 0. p is minus the trace, q is
      // the sum of the principal 2×2 minors and r is minus the determinant. For diag(1,2,3) this
      // gives p = -6, q = 11, r = -6.
      double cubic_p = -a11 - a22 - a33;
      double cubic_q = a11 * a22 + (a11 + a22) * a33 - A23_squared - A12_squared - A13_squared;
      double cubic_r = (A12_squared - a11 * a22) * a33 + A23_squared * a11 - 2.0 * a12 * a23 * a13 + A13_squared * a22;

      Double cubic_p_squared = cubic_p * cubic_p;
      Double cubic_p_cubed = cubic_p_squared * cubic_p;

      // The substitution λ = t - p/3 gives the depressed cubic t³ + ωt + ψ = 0. For diag(1,2,3), ω
      // = -1 and ψ = 0. A real symmetric matrix has three real roots, so ω ≤ 0 and the square root
      // below is real.
      Double omega = cubic_q - cubic_p_squared * (1.0 / 3.0);
      Double psi = (cubic_p_cubed + cubic_p_cubed) / 27.0 - cubic_p * cubic_q * (1.0 / 3.0) + cubic_r;
      // Trigonometric root form: t = ε·cos(θ - 2πk/3), with ε = 2√(-ω/3) and cos 3θ = 3ψ/(ωε). The
      // clamp keeps rounding error from pushing the Acos argument just outside [-1, 1], where Acos
      // would return NaN.
      Double epsilon = 2.0 * System.Math.Sqrt(-omega * (1.0 / 3.0));
      Double rhoCosArgs = MathUtilities.BoundValue<Double>(psi / omega * 3.0 / epsilon, -1.0, 1.0);
      Double theta = 1.0 / 3.0 * System.Math.Acos(rhoCosArgs);
      Double cosTheta = System.Math.Cos(theta);
      Double sinTheta = System.Math.Sin(theta);

      // normalize the characteristic equation vectors, dividing by 3
      Double negativeCubicPDividedByThree = cubic_p * (1.0 / 3.0);
      Double epsilonDividedByTwo = 0.5 * epsilon;
      Double sqrtThreeTimesSinTheta = 1.7320508075688772 * sinTheta;
      // The three roots are ε·cosθ and (ε/2)(-cosθ ± √3·sinθ); the constant is √3. For
      // diag(1,2,3), ε ≈ 1.1547 and θ = π/6, giving 3, 2 and 1 in that order, so they are not
      // sorted yet.
      Double eigenvalue0 = epsilon * cosTheta - negativeCubicPDividedByThree;
      Double eigenvalue1 = epsilonDividedByTwo * (-cosTheta + sqrtThreeTimesSinTheta) - negativeCubicPDividedByThree;
      Double eigenvalue2 = epsilonDividedByTwo * (-cosTheta - sqrtThreeTimesSinTheta) - negativeCubicPDividedByThree;

      //sort the eigenvalues from least to greatest reordering the vectors accordingly

      Vector3D eigenvector;
      eigenvector = new Vector3D();
      // After this swap eigenvalue0 ≤ eigenvalue1, so placing eigenvalue2 yields ascending order
      // in the result vector.
      if (eigenvalue0 > eigenvalue1)
      {
        Double temp = eigenvalue1;
        eigenvalue1 = eigenvalue0;
        eigenvalue0 = temp;
      }

      if (eigenvalue0 < eigenvalue2)
      {
        eigenvector[0] = eigenvalue0;

        if (eigenvalue1 < eigenvalue2)
        {
          eigenvector[1] = eigenvalue1;
          eigenvector[2] = eigenvalue2;
        }
        else
        {
          eigenvector[1] = eigenvalue2;
          eigenvector[2] = eigenvalue1;
        }
      }
      else
      {
        eigenvector[0] = eigenvalue2;
        eigenvector[1] = eigenvalue0;
        eigenvector[2] = eigenvalue1;
      }

      Vector3D eigenvector0, eigenvector1, eigenvector2;
      if (findEigenvectors)
      {

        // Near-equal eigenvalues, within relative tolerance, share a multi-dimensional eigenspace
        // where a nullspace computation has no single answer. The vector for the repeated value is
        // therefore taken as the cross product of the other two, which makes it orthogonal to
        // both.
        if (MathUtilities.EqualsWithinRelativeTolerance(eigenvector[0], eigenvector[1]))
          if (MathUtilities.EqualsWithinRelativeTolerance(eigenvector[1], eigenvector[2]))
          {
            // All three are equal, so the matrix is a multiple of the identity and any orthonormal
            // basis serves; the coordinate axes are used.
            eigenvector0 = new Vector3D(1.0, 0.0, 0.0);
            eigenvector1 = new Vector3D(0.0, 1.0, 0.0);
            eigenvector2 = new Vector3D(0.0, 0.0, 1.0);
          }
          else
          {
            eigenvector0 = this.EigenvectorFromEigenvalue(eigenvector[0]);
            eigenvector2 = this.EigenvectorFromEigenvalue(eigenvector[2]);
            eigenvector1 = eigenvector0.Cross(eigenvector2);
          }
        else
          if (MathUtilities.EqualsWithinRelativeTolerance(eigenvector[1], eigenvector[2]))
        {
          eigenvector0 = this.EigenvectorFromEigenvalue(eigenvector[0]);
          eigenvector1 = this.EigenvectorFromEigenvalue(eigenvector[1]);
          eigenvector2 = eigenvector0.Cross(eigenvector1);
        }
        else
        {
          eigenvector0 = this.EigenvectorFromEigenvalue(eigenvector[0]);
          eigenvector1 = this.EigenvectorFromEigenvalue(eigenvector[1]);
          eigenvector2 = this.EigenvectorFromEigenvalue(eigenvector[2]);
        }

        // Element 0 holds the ascending eigenvalues, and elements 1 to 3 hold the matching unit
        // eigenvectors in the same order.
        return new Vector3D[] { eigenvector, eigenvector0, eigenvector1, eigenvector2 };
      }
      else
      {
        return new Vector3D[] { eigenvector };
      }
    }

    /// <summary>
    /// Least eigenvector
    /// </summary>
    public Vector3D LeastEigenvector
    {
      get
      {
        if (!this.IsSymmetric)
          throw SyroNo<ComputationFailedException>.ConstructFromResource(StringTable.AsymmetricMatrix);

        double a11 = this.Row0.X; double a12 = this.Row0.Y; double a13 = this.Row0.Z;
        double a22 = this.Row1.Y; double a23 = this.Row1.Z;
        double a33 = this.Row2.Z;

        double A12_squared = a12 * a12;
        double A13_squared = a13 * a13;
        double A23_squared = a23 * a23;

        double cubic_p = -a11 - a22 - a33;
        double cubic_q = a11 * a22 + (a11 + a22) * a33 - A23_squared - A12_squared - A13_squared;
        double cubic_r = (A12_squared - a11 * a22) * a33 + A23_squared * a11 - 2.0 * a12 * a23 * a13 + A13_squared * a22;

        Double cubic_p_squared = cubic_p * cubic_p;
        Double cubic_p_cubed = cubic_p_squared * cubic_p;

        Double omega = cubic_q - cubic_p_squared * (1.0 / 3.0);
        Double psi = (cubic_p_cubed + cubic_p_cubed) / 27.0 - cubic_p * cubic_q * (1.0 / 3.0) + cubic_r;
        Double epsilon = 2.0 * System.Math.Sqrt(-omega * (1.0 / 3.0));
        Double rhoCosArgs = MathUtilities.BoundValue<Double>(psi / omega * 3.0 / epsilon, -1.0, 1.0);
        Double theta = 1.0 / 3.0 * System.Math.Acos(rhoCosArgs);
        Double cosTheta = System.Math.Cos(theta);
        Double sinTheta = System.Math.Sin(theta);

        // normalize the characteristic equation vectors, dividing by 3
        Double negativeCubicPDividedByThree = cubic_p * (1.0 / 3.0);
        Double epsilonDividedByTwo = 0.5 * epsilon;
        Double sqrtThreeTimesSinTheta = 1.7320508075688772 * sinTheta;
        Double eigenvalue0 = epsilon * cosTheta - negativeCubicPDividedByThree;
        Double eigenvalue1 = epsilonDividedByTwo * (-cosTheta + sqrtThreeTimesSinTheta) - negativeCubicPDividedByThree;
        Double eigenvalue2 = epsilonDividedByTwo * (-cosTheta - sqrtThreeTimesSinTheta) - negativeCubicPDividedByThree;

        // Repeats the eigenvalue computation without sorting. When all three roots coincide every
        // direction is an eigenvector, so the X axis is returned.
        if (MathUtilities.EqualsWithinRelativeTolerance(eigenvalue0, eigenvalue1) && MathUtilities.EqualsWithinRelativeTolerance(eigenvalue1, eigenvalue2))
        {
          return Vector3D.XAxis;
        }

        // Picks the smallest of the three unsorted roots.
        double leastEigenvalue = System.Math.Min(eigenvalue0, System.Math.Min(eigenvalue1, eigenvalue2));

        return this.EigenvectorFromEigenvalue(leastEigenvalue);
      }
    }

    /// <summary>
    /// Computes the Eigenvalues for a symmetric 3x3 matrix.
    /// </summary>
    /// <returns>The ordered eigenvalues.</returns>
    public Vector3D Eigenvalues()
    {
      var eigenValues = this.EigenvaluesAndEigenvectors(false);
      return eigenValues[0];
    }

    /// <summary>
    /// Computes the Eigenvalues and corresponding Eigenvectors for a symmetric 3x3 matrix.
    /// </summary>
    /// <returns>The ordered eigenvalues and corresponding eigenvectors.</returns>
    public Vector3D[] EigenvaluesAndEigenvectors()
    {
      return this.EigenvaluesAndEigenvectors(true);
    }

    /// <summary>
    /// Given an Eigenvalue, generate the corresponding Eigenvector
    /// </summary>
    /// <param name="eigenvalue">The Eigenvalue with which the corrsponding vector is desired.</param>
    /// <returns>The Eigenvector for this Eigenvalue.</returns>
    public Vector3D EigenvectorFromEigenvalue(Double eigenvalue)
    {
      // Builds A - λI. The lower triangle is then mirrored from the upper so that only the upper
      // triangle decides the result.
      Matrix3x3 eigenvectorMatrix = new Matrix3x3(this);
      eigenvectorMatrix[0, 0] = eigenvectorMatrix[0, 0] - eigenvalue;
      eigenvectorMatrix[1, 1] = eigenvectorMatrix[1, 1] - eigenvalue;
      eigenvectorMatrix[2, 2] = eigenvectorMatrix[2, 2] - eigenvalue;
      eigenvectorMatrix[1, 0] = eigenvectorMatrix[0, 1];
      eigenvectorMatrix[2, 0] = eigenvectorMatrix[0, 2];
      eigenvectorMatrix[2, 1] = eigenvectorMatrix[1, 2];

      int imax = 0;
      int jmax = 0;
      double maxElement = 0.0;
      // Finds the largest-magnitude element of the upper triangle; its row and column anchor the
      // minor search that follows.
      for (Int32 i = 0; i < 3; i++)
      {
        for (Int32 j = i; j < 3; j++)
        {
          double sum = System.Math.Abs(eigenvectorMatrix[i, j]);
          if (sum > maxElement)
          {
            maxElement = sum;
            imax = i;
            jmax = j;
          }
        }
      }

      Vector3D eigenvector = new Vector3D();

      if (maxElement == 0.0)
        eigenvector = new Vector3D(1.0, 0.0, 0.0);
      // The two rows and the two columns other than the anchor's, taken cyclically. For imax = 1
      // these are rows 2 and 0.
      int[] maxElementRowIndex = { (imax + 1) % 3, (imax + 2) % 3 };
      int[] maxElementColumnIndex = { (jmax + 1) % 3, (jmax + 2) % 3 };

      double maxCombo = 0.0;
      double maxComboVal = 0.0;
      Int32 missingRowIndex = 0;
      Int32 intermediateColumnIndex = 0;
      Int32 missingColumnIndex = 0;
      for (Int32 rowIndex = 0; (rowIndex < 2); rowIndex++)
      {
        for (Int32 columnIndex = 0; columnIndex < 2; columnIndex++)
        {
          // Evaluates the 2×2 minors that contain the anchor element and keeps the one with the
          // greatest magnitude. The eigenvector is then built from cofactors of that
          // well-conditioned pair of rows, equivalent to a cross product of two rows of A - λI.
          double intermediate = eigenvectorMatrix[imax, jmax] * eigenvectorMatrix[maxElementRowIndex[rowIndex],
            maxElementColumnIndex[columnIndex]] - eigenvectorMatrix[imax, maxElementColumnIndex[columnIndex]] *
            eigenvectorMatrix[maxElementRowIndex[rowIndex], jmax];

          double temp = System.Math.Abs(intermediate);
          if (temp > maxComboVal)
          {
            maxComboVal = temp;
            maxCombo = intermediate;
            missingRowIndex = maxElementRowIndex[rowIndex];
            intermediateColumnIndex = maxElementColumnIndex[columnIndex];
            missingColumnIndex = maxElementColumnIndex[(columnIndex != 0) ? 0 : 1];
          }
        }
      }

      // All of those minors are zero, so A - λI has rank one and its nullspace is a plane. Any
      // vector orthogonal to the anchor row is an eigenvector; one is built by setting a free
      // component to 1 and solving for the anchor column.
      if (maxComboVal == 0.0)
      {
        double a = System.Math.Abs(eigenvectorMatrix[imax,
          maxElementColumnIndex[0]]);
        double b = System.Math.Abs(eigenvectorMatrix[imax,
          maxElementColumnIndex[1]]);
        if (a > b)
        {
          eigenvector[maxElementColumnIndex[0]] = 1.0;
          eigenvector[maxElementColumnIndex[1]] = 0.0;

          eigenvector[jmax] = -eigenvectorMatrix[imax,
            maxElementColumnIndex[0]] / eigenvectorMatrix[imax, jmax];
        }
        else if (a < b)
        {
          eigenvector[maxElementColumnIndex[0]] = 0.0;
          eigenvector[maxElementColumnIndex[1]] = 1.0;

          eigenvector[jmax] = -eigenvectorMatrix[imax,
            maxElementColumnIndex[1]] / eigenvectorMatrix[imax, jmax];
        }
        else
        {
          eigenvector[jmax] = 0.0;

          eigenvector[maxElementColumnIndex[0]] = 1.0;
          eigenvector[maxElementColumnIndex[1]] = -1.0;
        }
      }
      else
      {
        // Cofactor expansion: these three components are orthogonal to both chosen rows, which
        // makes them a nullspace vector of A - λI.
        eigenvector[jmax] = eigenvectorMatrix[imax, intermediateColumnIndex] *
          eigenvectorMatrix[missingRowIndex, missingColumnIndex] -
          eigenvectorMatrix[missingRowIndex, intermediateColumnIndex] *
          eigenvectorMatrix[imax, missingColumnIndex];

        eigenvector[intermediateColumnIndex] =
          eigenvectorMatrix[missingRowIndex, jmax] * eigenvectorMatrix[imax,
            missingColumnIndex] - eigenvectorMatrix[imax, jmax] *
          eigenvectorMatrix[missingRowIndex, missingColumnIndex];

        eigenvector[missingColumnIndex] = maxCombo;
      }

      // Normalised so callers get a unit eigenvector regardless of the cofactor magnitudes.
      return eigenvector.UnitVector();
    }
    #endregion

    #region Private implementation methods

    /// <summary>
    /// Performs an LUP decomposition on this matrix, decomposing into a lower triangular matrix, an upper triangular and a
    /// permutation matrix.
    /// </summary>
    /// <param name="pivotIndexes">Permutation vector corresponding to P in the LUP decomposition.</param>
    private Matrix3x3 LowerUpperDecompose(out Int32[] pivotIndexes)
    {
      // Crout-style LU with implicit scaling. Rows are never physically swapped; pivotIndexes[k]
      // names the stored row that plays the role of row k, so every later access goes through it.
      pivotIndexes = new int[] { 0, 1, 2 };
      Matrix3x3 luMatrix = new Matrix3x3(this);

      // Holds, per row, the reciprocal of that row's largest absolute element. Pivots are then
      // chosen by size relative to their own row, so a row scaled by 1000 does not win the pivot
      // just for being large.
      Vector3D largestRowElements = new Vector3D(0.0);

      for (Int32 rowIndex = 0; rowIndex < 3; rowIndex++)
      {
        // find largest value in row i
        for (Int32 columnIndex = 0; columnIndex < 3; columnIndex++)
        {
          double value = System.Math.Abs(luMatrix[rowIndex, columnIndex]);
          if (value > largestRowElements[rowIndex])
          {
            largestRowElements[rowIndex] = value;
          }
        }

        // if matrix is singular, return error
        if (largestRowElements[rowIndex] == 0.0)
          throw SyroNo<SingularityException>.ConstructFromResource(StringTable.SingularMatrix);
        // normalized values
        largestRowElements[rowIndex] = 1.0 / largestRowElements[rowIndex];
      }

      for (Int32 columnIndex = 0; columnIndex < 3; columnIndex++)
      {
        // Finishes the U entries above the diagonal in this column. It uses the L and U entries
        // already done in earlier columns, read through the permutation.
        for (Int32 rowIndex = 0; rowIndex < columnIndex; rowIndex++)
        {
          double sum = 0.0;
          Int32 pivotColumn = pivotIndexes[rowIndex];
          for (Int32 index = 0; index < rowIndex; index++)
          {
            sum += luMatrix[pivotColumn, index] * luMatrix[pivotIndexes[index], columnIndex];
          }
          luMatrix[pivotColumn, columnIndex] = luMatrix[pivotColumn, columnIndex] - sum;
        }

        double pivotValue = 0.0;
        Int32 pivotIndex = -1;
        // Finishes the candidate entries on and below the diagonal, then picks the one with the
        // greatest scaled magnitude as the pivot.
        for (Int32 rowIndex = columnIndex; rowIndex < 3; rowIndex++)
        {
          double sum = 0.0;
          Int32 pivotRow = pivotIndexes[rowIndex];
          for (Int32 index = 0; index < columnIndex; index++)
          {
            sum += luMatrix[pivotRow, index] * luMatrix[pivotIndexes[index], columnIndex];
          }
          luMatrix[pivotRow, columnIndex] = luMatrix[pivotRow, columnIndex] - sum;

          double rowPivotValue = System.Math.Abs(luMatrix[pivotRow, columnIndex]) * largestRowElements[pivotRow];

          if (rowPivotValue > pivotValue)
          {
            pivotValue = rowPivotValue;
            pivotIndex = rowIndex;
          }
        }

        // if matrix is singular, return error
        if (pivotIndex < 0)
          throw SyroNo<SingularityException>.ConstructFromResource(StringTable.SingularMatrix);

        // preform pivoting if needed

        if (columnIndex != pivotIndex)
        {
          // Only the permutation entries are exchanged; the matrix data stay in place.
          Int32 temp = pivotIndexes[columnIndex];
          pivotIndexes[columnIndex] = pivotIndexes[pivotIndex];
          pivotIndexes[pivotIndex] = temp;
        }

        // calculate multipliers for L and divide by pivot element of U
        Int32 pivotRow1 = pivotIndexes[columnIndex];
        // The diagonal holds the reciprocal of the U pivot, not the pivot itself.
        // SolveLowerUpperDecomposition depends on this because it multiplies by the diagonal
        // instead of dividing. L has an implied unit diagonal that is never stored.
        luMatrix[pivotRow1, columnIndex] = 1.0 / luMatrix[pivotRow1,
          columnIndex];

        for (Int32 rowIndex = columnIndex + 1; rowIndex < 3; rowIndex++)
        {
          // Turns the entries below the pivot into L multipliers by multiplying by the stored
          // reciprocal pivot.
          luMatrix[pivotIndexes[rowIndex], columnIndex] = luMatrix[
            pivotIndexes[rowIndex], columnIndex] * luMatrix[pivotRow1,
              columnIndex];
        }
      }

      return luMatrix;
    }

    /// <summary>
    /// Solves a system <em>AX = B</em> having an LUP decomposition <em>A</em>.
    /// </summary>
    private Vector3D[] SolveLowerUpperDecomposition(Vector3D[] bVectorArray, Int32[] pivotIndexes)
    {
      // Called on the decomposed matrix returned by LowerUpperDecompose, together with its
      // permutation. "this" here is the packed L\U storage, not the original matrix.
      if (null == bVectorArray || null == pivotIndexes)
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

      Int32 vectorCount = bVectorArray.Length;
      Vector3D[] solutionVectorArray = new Vector3D[vectorCount];

      // Solve the system
      for (Int32 vectorIndex = 0; vectorIndex < vectorCount; vectorIndex++)
      {
        Vector3D bVector = bVectorArray[vectorIndex];
        // Forward substitution starts at the first nonzero right-hand-side entry in pivot order.
        // The leading entries of the intermediate vector stay zero, so the sums can skip them
        // without changing the result.
        Int32 firstNonZeroIndex = -1;
        // forward substitution
        for (Int32 index = 0; index < 3; index++)
        {
          Int32 pivotValue = pivotIndexes[index];
          if (firstNonZeroIndex < 0)
          {
            if (bVector[pivotValue] != 0.0)
              firstNonZeroIndex = index;
          }
          else
          {
            double sum = 0.0;
            for (Int32 index2 = firstNonZeroIndex; index2 < index; index2++)
              sum += this[pivotValue, index2] * bVector[pivotIndexes[index2]];
            // L has a unit diagonal, so no division follows the subtraction.
            bVector[pivotValue] -= sum;
          }
        }

        // backward substitution
        for (Int32 index = 2; index >= 0; index--)
        {
          double sum = 0.0;
          Int32 pivotValue = pivotIndexes[index];
          for (Int32 index2 = index + 1; index2 < 3; index2++)
            sum += this[pivotValue, index2] * bVector[pivotIndexes[index2]];
          bVector[pivotValue] -= sum;
          // Multiplies by the stored reciprocal of the U pivot, which completes the division step
          // of back substitution.
          bVector[pivotValue] *= this[pivotValue, index];
        }

        for (Int32 index = 0; index < 3; index++)
          solutionVectorArray[vectorIndex][index] = bVector[pivotIndexes[index]];
      }
      return solutionVectorArray;
    }

    #endregion

  }
}
