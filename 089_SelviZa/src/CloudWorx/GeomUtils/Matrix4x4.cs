/*
 * Represents a 4x4 homogeneous transform stored as 16 doubles in column-major order: element (row
 * i, column j) sits at index i + 4*j, and the translation occupies indices 12 to 14. Constructors
 * build identity, axis rotation, translation, scale, look-at, camera, rectangle-mapping,
 * perspective and orthographic matrices, several of them by composing simpler ones through
 * Multiply and CopyFrom. Points and vectors are transformed as column vectors, so in A*B the
 * matrix B is applied first. A separate perspective flag decides whether Transform divides by the
 * homogeneous w. The projection constructors and VerifyPerspective set that flag, and copies and
 * products carry it along. Equality compares the flag and every component within
 * Tolerances.Epsilon.
 */
using System;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.GeomUtils
{
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
  public class Matrix4x4 : ICloneable, IEquatable<Matrix4x4>
  {
    /// <summary>
    /// The array reference is fixed, but its elements are written by SetIdent, CopyFrom, Invert and
    /// both indexers.
    /// </summary>
    public readonly Double[] _Comp = new Double[16];
    /// <summary>
    /// When true, Transform divides by the bottom-row dot product; Multiply ORs this flag and
    /// CopyFrom copies it rather than recomputing it from the components.
    /// </summary>
    public bool _Perspective;

    #region construction

    /// <summary>
    /// Returns a fresh identity on each call, so callers may modify the result without affecting
    /// anyone else.
    /// </summary>
    public static Matrix4x4 Ident
    {
      get { return new Matrix4x4(); }
    }

    #region construction with row-and column-order coefficients

    public Matrix4x4()
    {
      SetIdent();
    }

    public Matrix4x4(Matrix4x4 other)
    {
      CopyFrom(other);
    }

    /// <summary>
    /// matrix[0..2] fill row 0, matrix[3..5] row 1 and matrix[6..8] row 2 of the upper-left block;
    /// everything else stays identity, so there is no translation. RotationMatrix reads the same
    /// layout back.
    /// </summary>
    public Matrix4x4(Matrix3x3 matrix)
    {
      SetIdent();

      _Comp[0] = matrix[0];
      _Comp[4] = matrix[1];
      _Comp[8] = matrix[2];

      _Comp[1] = matrix[3];
      _Comp[5] = matrix[4];
      _Comp[9] = matrix[5];

      _Comp[2] = matrix[6];
      _Comp[6] = matrix[7];
      _Comp[10] = matrix[8];
    }

    public Matrix4x4(Quaternion rotation)
    {
      SetIdent();
      CopyFrom(new Matrix4x4(rotation.RotationMatrix));
    }

    /// <summary>
    /// Combines the rotation block, laid out as in the Matrix3x3 constructor, with the translation
    /// in column 3, so a point is rotated first and then shifted.
    /// </summary>
    public Matrix4x4(ITransform transform)
    {
      SetIdent();

      Matrix3x3 rot = transform.Rotation;

      _Comp[0] = rot[0];
      _Comp[4] = rot[1];
      _Comp[8] = rot[2];

      _Comp[1] = rot[3];
      _Comp[5] = rot[4];
      _Comp[9] = rot[5];

      _Comp[2] = rot[6];
      _Comp[6] = rot[7];
      _Comp[10] = rot[8];

      Vector3D p = transform.Translation;
      _Comp[12] = p.X;
      _Comp[13] = p.Y;
      _Comp[14] = p.Z;
    }

    public Matrix4x4(Vector3D translation)
    {
      SetIdent();

      _Comp[12] = translation.X;
      _Comp[13] = translation.Y;
      _Comp[14] = translation.Z;
    }

    public Matrix4x4(double scale)
    {
      SetIdent();
      _Comp[0] = _Comp[5] = _Comp[10] = scale;
    }

    /// <summary>
    /// Reads only scale[0..2] for x, y and z; a shorter array throws IndexOutOfRangeException.
    /// </summary>
    public Matrix4x4(double[] scale)
    {
      SetIdent();
      _Comp[0] = scale[0];
      _Comp[5] = scale[1];
      _Comp[10] = scale[2];
    }

    /// <summary>
    /// Right-handed rotation by an angle in radians; axis may be a letter in either case or the
    /// codes 1, 2, 3 for x, y, z. Example: axis 'z' with angle pi/2 gives c = 0 and s = 1, so
    /// Transform maps (1,0,0) to (0,1,0).
    /// </summary>
    public Matrix4x4(char axis, double angle)
    {
      var s = Math.Sin(angle);
      var c = Math.Cos(angle);

      SetIdent();

      switch (axis)
      {
        case 'x':
        case 'X':
        case '\x01':
          _Comp[5] = _Comp[10] = c;
          _Comp[9] = -s;
          _Comp[6] = s;
          break;
        case 'z':
        case 'Z':
        case '\x03':
          _Comp[0] = _Comp[5] = c;
          _Comp[4] = -s;
          _Comp[1] = s;
          break;
        case 'y':
        case 'Y':
        case '\x02':
          _Comp[0] = _Comp[10] = c;
          _Comp[2] = -s;
          _Comp[8] = s;
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Builds a look-at view. z points from target back to position, x is up cross z, and up is
    /// recomputed as z cross x, so all three are unit and orthogonal even when the given up was not
    /// perpendicular to the view line.
    /// </summary>
    public Matrix4x4(Point3D position, Point3D target, Vector3D up)
    {
      Vector3D zaxis = position - target;
      Vector3D zUnit = zaxis.UnitVector();
      Vector3D upUnit = up.UnitVector();

      // An up vector parallel to the view line yields no usable x axis, so it is rejected.
      if (upUnit.IsParallel(zUnit))
        throw new ArgumentOutOfRangeException();

      Vector3D xaxis = upUnit.Cross(zUnit);
      Vector3D xUnit = xaxis.UnitVector();

      xaxis = zUnit.Cross(xUnit);
      upUnit = xaxis.UnitVector();

      Matrix4x4 view = new Matrix4x4(new Matrix3x3(xUnit, upUnit, zUnit));
      Matrix4x4 pos = new Matrix4x4(-(Vector3D)position);

      // The translation by -position acts first and the rotation into the camera axes second,
      // because the right-hand factor of a product is applied first.
      CopyFrom(view*pos);
    }

    public Matrix4x4(Point3D cameraOrigin, Quaternion cameraRotation)
    {
      Matrix4x4 rot = new Matrix4x4(-cameraRotation);
      Matrix4x4 trans = new Matrix4x4(-(Vector3D) cameraOrigin);

      // Same order as the look-at form: first move by -cameraOrigin, then apply the rotation built
      // from the negated quaternion.
      CopyFrom(rot*trans);
    }


    /// <summary>
    /// Maps the square [-1,1]x[-1,1] onto the rectangle with corners (x0,y0) and (x1,y1), reversing
    /// y; z passes through unchanged. Example: x0=0, x1=800, y0=0, y1=600 gives scales 400 and -300
    /// with offset (400,300), so (-1,-1) goes to (0,600) and (1,1) goes to (800,0).
    /// </summary>
    public Matrix4x4(double x0, double y0, double x1, double y1)
    {
      SetIdent();
      _Comp[0] = (x1 - x0)/2;
      _Comp[5] = (y0 - y1)/2;
      _Comp[10] = 1.0;
      _Comp[12] = (x1 + x0)/2;
      _Comp[13] = (y1 + y0)/2;
      _Comp[14] = 0.0;
    }

    /// <summary>
    /// Perspective projection for a full field angle in radians. x and y stay unscaled and w
    /// becomes -tan(angle/2)*z, so after the division x and y are in effect multiplied by the
    /// cotangent over -z. Depth maps -nc to 0 and -fc to 1; for example, nc=1, fc=3 and z=-3 give
    /// (3t)/(3t) = 1, where t is tan(angle/2).
    /// </summary>
    public Matrix4x4(double angle, double nc, double fc)
    {
      double xymax = Math.Tan(angle/2);

      // Workaround for the infinite clipping plane distance
      if (Math.Abs(fc - nc) < 1e-6)
      {
        // Equal planes would divide by zero below, so a zero far plane is used to select the
        // infinite branch instead.
        fc = 0;
        nc = 0.001;
      }

      // Near must be positive: with nc = 0, both branches would collapse every depth to 1.
      if (nc <= 0)
        nc = 0.001;

      // Far plane at infinity: depth becomes 1 + nc/z, so -nc maps to 0 and depth approaches 1 as
      // z goes to minus infinity.
      if (fc <= 0)
      {
        SetIdent();
        _Comp[10] = -xymax;
        _Comp[14] = -nc*xymax;
        _Comp[11] = -xymax;
        _Comp[15] = 0;
        _Perspective = true;
      }
      else
      {
        SetIdent();
        _Comp[10] = -fc/(fc - nc)*xymax;
        _Comp[14] = -fc*nc/(fc - nc)*xymax;
        _Comp[11] = -xymax;
        _Comp[15] = 0;
        _Perspective = true;
      }
    }

    /// <summary>
    /// Sets only the orthographic depth mapping; x, y and w are untouched, and z' = (-z - nc)/(fc -
    /// nc), so -nc maps to 0 and -fc maps to 1.
    /// </summary>
    public Matrix4x4(double nc, double fc)
    {
      // Workaround for the infinite clipping plane distance
      if (Math.Abs(fc - nc) < 1e-6)
      {
        // Widening both planes by 100000 keeps fc - nc well away from zero in the divisions below.
        nc -= 100000;
        fc += 100000;
      }

      SetIdent();
      _Comp[10] = -1/(fc - nc);
      _Comp[14] = -nc/(fc - nc);
      _Perspective = false;
    }

    /// <summary>
    /// Row-major input is transposed into the column-major layout, since matrix[j*4+i] is row j,
    /// column i; otherwise the 16 values are copied as they are. The perspective flag is then
    /// derived from the bottom row.
    /// </summary>
    public Matrix4x4(double[] matrix, bool rowMajor)
    {
      if (rowMajor)
      {
        for (int i = 0; i < 4; ++i)
          for (int j = 0; j < 4; ++j)
            _Comp[i*4 + j] = matrix[j*4 + i];
      }
      else
      {
        for (int i = 0; i < 16; ++i)
          _Comp[i] = matrix[i];
      }
      VerifyPerspective();
    }

    #endregion

    #endregion

    #region public accessors

    public bool Perspective
    {
      get { return _Perspective; }
    }

    /// <summary>
    /// i is the row and j the column.
    /// </summary>
    public double this[int i, int j]
    {
      get { return _Comp[i + j*4]; }
      set { _Comp[i + j*4] = value; }
    }

    /// <summary>
    /// Raw column-major index in the range 0..15.
    /// </summary>
    public double this[int i]
    {
      get { return _Comp[i]; }
      set { _Comp[i] = value; }
    }

    #endregion

    #region local helper methods

    /// <summary>
    /// Sets the identity transformation matrix
    /// </summary>
    public void SetIdent()
    {
      // Zeroes indices 1..14; indices 0 and 15 are set to 1 just below, so the loop can skip them.
      for (int i = 1; i < 15; ++i)
        _Comp[i] = 0;

      _Comp[15] = _Comp[10] = _Comp[5] = _Comp[0] = 1;
      _Perspective = false;
    }

    /// <summary>
    /// Flags perspective when any entry of the bottom row differs from (0,0,0,1) by more than
    /// Tolerances.Epsilon.
    /// </summary>
    private void VerifyPerspective()
    {
      if (Math.Abs(_Comp[3]) > Tolerances.Epsilon ||
          Math.Abs(_Comp[7]) > Tolerances.Epsilon ||
          Math.Abs(_Comp[11]) > Tolerances.Epsilon ||
          Math.Abs(_Comp[15] - 1) > Tolerances.Epsilon)
      {
        _Perspective = true;
      }
      else
      {
        _Perspective = false;
      }
    }

    /// <summary>
    /// In-place Gauss-Jordan inversion with partial pivoting on the column-major array. It returns
    /// 1 with a holding the inverse, or 0 when a pivot column is exactly zero, in which case a is
    /// left partly reduced.
    /// </summary>
    private static int inverse_matrix(double[] a)
    {
      var ipivot = new[] {0, 1, 2, 3};
      int j;

      // Iteration loop
      for (int k = 0; k < 4; k++)
      {
        // Picks the entry of largest magnitude in column k among rows k..3 to limit rounding
        // error; irow is only used once such a nonzero entry has been found.
        int irow = 0;
        double largest = 0.0;
        for (int i = k; i < 4; i++)
        {
          if (Math.Abs(largest) < Math.Abs(a[i + k*4]))
          {
            largest = a[i + k*4];
            irow = i;
          }
        }

        // Only an exact zero counts as singular; nearly singular matrices still go through and
        // produce large values.
        if (largest == 0.0)
        {
          return 0;
        }

        // Interchange rows if necessary.
        ipivot[k] = irow;

        // Row swaps are recorded in ipivot so the matching column swaps can be undone at the end.
        if (irow != k)
        {
          for (j = 0; j < 4; j++)
          {
            double ak = a[k + j*4];
            a[k + j*4] = a[irow + j*4];
            a[irow + j*4] = ak;
          }
        }

        // Divide pivot row by pivot element A[k][k]
        double pivot = 1.0/largest;
        // The pivot slot is overwritten with its reciprocal, the rest of column k with negated
        // multiples, and row k is scaled last; together these steps build the inverse in the same
        // storage.
        a[k + k*4] = pivot;

        // Reduce other rows
        for (int i = 0; i < 4; i++)
        {
          if (i != k)
            a[i + k*4] = -a[i + k*4]*pivot;
        }

        for (int i = 0; i < 4; i++)
        {
          if (i != k)
          {
            for (j = 0; j < 4; j++)
            {
              // Skips column k, whose entries already hold the multipliers used in this update.
              if (j != k)
                a[i + j*4] = a[i + j*4] + a[i + k*4]*a[k + j*4];
            }
          }
        }

        for (int i = 0; i < 4; i++)
        {
          if (i != k)
            a[k + i*4] = a[k + i*4]*pivot;
        }
      }

      // Post process exchange rows by reversing order
      for (int i = 2; i >= 0; i--)
      {
        // Each row interchange in the input becomes a column interchange in the inverse, and these
        // are undone from last to first. Index 3 never needs a swap, because only row 3 is
        // examined at the last step.
        int jrow = ipivot[i];

        if (jrow != i)
        {
          for (int k = 0; k < 4; k++)
          {
            double temp = a[k + i*4];
            a[k + i*4] = a[k + jrow*4];
            a[k + jrow*4] = temp;
          }
        }
      }
      return 1;
    }

    #endregion

    #region matrix calculation methods

    /// <summary>
    /// Inverts this matrix in place and returns it for chaining. On a singular matrix the work copy
    /// is discarded and this matrix is left unchanged; the perspective flag is kept either way.
    /// </summary>
    public Matrix4x4 Invert()
    {
      var comp = new double[16];
      Array.Copy(_Comp, comp, 16);

      if (inverse_matrix(comp) == 1)
        Array.Copy(comp, _Comp, 16);

      return this;
    }

    /// <summary>
    /// Returns an inverted copy and leaves this matrix untouched.
    /// </summary>
    public Matrix4x4 Inverse()
    {
      return new Matrix4x4(this).Invert();
    }

    /// <summary>
    /// Treats p as a column vector with w = 1, so the translation is added.
    /// </summary>
    public Point3D Transform(Point3D p)
    {
      Point3D res = new Point3D();

      res.X = _Comp[0]*p.X + _Comp[4]*p.Y + _Comp[8]*p.Z + _Comp[12];
      res.Y = _Comp[1]*p.X + _Comp[5]*p.Y + _Comp[9]*p.Z + _Comp[13];
      res.Z = _Comp[2]*p.X + _Comp[6]*p.Y + _Comp[10]*p.Z + _Comp[14];

      if (_Perspective)
      {
        // unusual case: transform with perspective
        // consider x,y,z,1 instead of just x,y,z


        double normalizer = _Comp[3]*p.X + _Comp[7]*p.Y + _Comp[11]*p.Z + _Comp[15];

        // A w of 1 needs no division and a w of 0 would divide by zero, so in both cases the
        // result is left undivided.
        if (normalizer != 0 && normalizer != 1)
        {
          double f = 1/normalizer;
          res.X *= f;
          res.Y *= f;
          res.Z *= f;
        }
      }

      return res;
    }

    /// <summary>
    /// Direction transform: the translation is ignored, yet in perspective mode the divisor still
    /// includes _Comp[15], as if w were 1.
    /// </summary>
    public Vector3D Transform(Vector3D p)
    {
      Vector3D res = new Vector3D();

      res.X = _Comp[0]*p.X + _Comp[4]*p.Y + _Comp[8]*p.Z;
      res.Y = _Comp[1]*p.X + _Comp[5]*p.Y + _Comp[9]*p.Z;
      res.Z = _Comp[2]*p.X + _Comp[6]*p.Y + _Comp[10]*p.Z;

      if (_Perspective)
      {
        double normalizer = _Comp[3]*p.X + _Comp[7]*p.Y + _Comp[11]*p.Z + _Comp[15];

        if (normalizer != 0 && normalizer != 1)
        {
          double f = 1/normalizer;
          res.X *= f;
          res.Y *= f;
          res.Z *= f;
        }
      }

      return res;
    }

    /// <summary>
    /// Computes this * another, so when the result transforms a point, another is applied first.
    /// The flag is ORed rather than recomputed from the product's bottom row.
    /// </summary>
    public Matrix4x4 Multiply(Matrix4x4 another)
    {
      Matrix4x4 res = new Matrix4x4();

      for (int i = 0; i < 4; ++i)
        for (int j = 0; j < 4; ++j)
        {
          Double sum = 0;
          for (int k = 0; k < 4; ++k)
            sum += _Comp[i + k*4]*another._Comp[k + j*4];
          res._Comp[i + j*4] = sum;
        }

      res._Perspective = _Perspective || another._Perspective;
      return res;
    }

    #endregion

    #region transformations between our array of 16 coefficents and

    /// <summary>
    /// Reference-equal operands, including two nulls, are equal; otherwise the flags must match and
    /// every component must agree within Tolerances.Epsilon.
    /// </summary>
    public static bool operator ==(Matrix4x4 a, Matrix4x4 b)
    {
      if ((object) a == (object) b)
        return true;

      if ((object) a == null)
        return false;

      if ((object) b == null)
        return false;

      if (a._Perspective != b._Perspective)
        return false;

      for (int i = 0; i < 16; ++i)
        if (Math.Abs(a._Comp[i] - b._Comp[i]) > Tolerances.Epsilon)
          return false;

      return true;
    }

    public static bool operator !=(Matrix4x4 a, Matrix4x4 b)
    {
      return !(a == b);
    }

    public static Point3D operator *(Matrix4x4 trans, Point3D pnt)
    {
      return trans.Transform(pnt);
    }

    public static Vector3D operator *(Matrix4x4 trans, Vector3D pnt)
    {
      return trans.Transform(pnt);
    }

    public static Matrix4x4 operator *(Matrix4x4 t1, Matrix4x4 t2)
    {
      return t1.Multiply(t2);
    }

    #endregion

    #region ICloneable members

    /// <summary>
    /// Creates a copy of this Matrix4x4
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
      return new Matrix4x4(this);
    }

    #endregion

    /// <summary>
    /// Copies the flag and all 16 components; the destination array is reused, not replaced.
    /// </summary>
    public void CopyFrom(Matrix4x4 other)
    {
      _Perspective = other._Perspective;
      Array.Copy(other._Comp, _Comp, 16);
    }

    #region IEquatable<Matrix4x4> members

    /// <summary>
    /// Reads the upper-left block back in the layout the Matrix3x3 constructor writes, so the two
    /// round-trip.
    /// </summary>
    public Matrix3x3 RotationMatrix
    {
      get
      {
        return new Matrix3x3
                 {
                     [0] = _Comp[0],
                     [1] = _Comp[4],
                     [2] = _Comp[8],
                     [3] = _Comp[1],
                     [4] = _Comp[5],
                     [5] = _Comp[9],
                     [6] = _Comp[2],
                     [7] = _Comp[6],
                     [8] = _Comp[10],
                 };
      }
    }

    /// <summary>
    /// Column 3, rows 0..2.
    /// </summary>
    public Vector3D Translation
    {
      get { return new Vector3D(_Comp[12], _Comp[13], _Comp[14]); }
    }

    /// <summary>
    /// Returns true if this matrix is equal to other matrix, false otherwise
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    public bool Equals(Matrix4x4 other)
    {
      return this == other;
    }

    #endregion

    #region ToString-method

    public override string ToString()
    {
      return string.Format("Matrix4x4");
    }

    #endregion

    #region overloaded Equals und GetHashCode method

    public override bool Equals(object obj)
    {
      if (obj is Matrix4x4)
        return Equals((Matrix4x4) obj);
      else
        return false;
    }

    /// <summary>
    /// XORs the flag's hash with the exact hash of each component.
    /// </summary>
    public override int GetHashCode()
    {
      int hashCode = _Perspective.GetHashCode();
      for (int i = 0; i < 16; ++i)
        hashCode ^= _Comp[i].GetHashCode();
      return hashCode;
    }

    #endregion
  }
}
