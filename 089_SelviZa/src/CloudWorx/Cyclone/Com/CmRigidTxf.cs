using System;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities;
using Transform = SelviZa.LinearAlgebra.Transform;

namespace SelviZa.CloudWorx.Cyclone.Com
{
    /// <summary>
    /// Immutable rigid body transform
    /// 
    /// </summary>
    public class CmRigidTxf : ICloneable,
                                 IEquatable<CmRigidTxf>,
                                 IComparable,
                                 IComparable<CmRigidTxf>
    {
      #region Class construction
      /// <summary>
      /// Holds the native Cyclone struct by value, so copying it or returning it through the
      /// explicit cast hands out an independent copy.
      /// </summary>
      private EvraVan.S_CyRgdBdyTxf _Txf;

      /// <summary>
      /// Default Ctor - Initializes value to "Ident", the identity transform
      /// </summary>
      public CmRigidTxf()
      {
        // Explicitly start from a zeroed struct before setting identity, so no field is left
        // undefined.
        _Txf = new EvraVan.S_CyRgdBdyTxf();
        SetIdentity();
      }
      /// <summary>
      /// Ctor
      /// </summary>
      /// <param name="txf"></param>
      public CmRigidTxf(EvraVan.S_CyRgdBdyTxf txf)
      {
        // The struct is copied by value, so later changes to this instance never reach the
        // caller's struct.
        _Txf = txf;
      }
      /// <summary>
      /// Copy ctor.
      /// </summary>
      /// <param name="other"></param>
      public CmRigidTxf(CmRigidTxf other)
        : this(other._Txf)
      {
      }
      /// <summary>
      /// Ctor using a quaternion and translation which constitute a rigid body
      /// transform.
      /// </summary>
      /// <param name="quaternion"></param>
      /// <param name="translation"></param>

      public CmRigidTxf(Quaternion quaternion, Vector3D translation)
      {
        // Cyclone Com structures are public and (if necessary) can be accessed directly
        _Txf.mDx = translation.X;
        // The field order is translation (mDx, mDy, mDz), then quaternion vector part (mU, mV,
        // mW), then scalar mS. Every reader in this class uses this same layout.
        _Txf.mDy = translation.Y;
        _Txf.mDz = translation.Z;
        _Txf.mU = quaternion.Uvw.X;
        _Txf.mV = quaternion.Uvw.Y;
        _Txf.mW = quaternion.Uvw.Z;
        _Txf.mS = quaternion.Scalar;
      }
      /// <summary>
      /// Converts a CmCycloneBase.Cyclone.Com.CmRigidTxf to a native
      /// S_CyRgdBdyTxf structure.
      /// </summary>
      /// <param name="a"></param>
      /// <returns></returns>
      static public explicit operator EvraVan.S_CyRgdBdyTxf( CmRigidTxf a )
      {
        // Returns a copy of the struct, so a caller who edits the result cannot alter this
        // transform.
        return a._Txf;
      }
      #endregion Class construction

      #region Public Properties
      /// <summary>
      /// Return the identity transform.
      /// </summary>
      public static EvraVan.S_CyRgdBdyTxf Ident
      {
        // A new struct is built on every call, so callers may edit the result freely.
        get { return (EvraVan.S_CyRgdBdyTxf)new CmRigidTxf(); }
      }
      /// <summary>
      /// Return the 3D translation portion of a rigid body transform.
      /// </summary>
      /// <returns></returns>
      public Vector3D Translation
      {
        get
        {
          return new Vector3D( _Txf.mDx, _Txf.mDy, _Txf.mDz );
        }
      }
      /// <summary>
      /// Return the quaternion portion of a rigid body transform.
      /// </summary>
      /// <returns></returns>
      public Quaternion Rotation
      {
        get
        {
          return new Quaternion(_Txf.mU, _Txf.mV, _Txf.mW, _Txf.mS);
        }
      }
      #endregion Public Properties

      #region Public Methods
      /// <summary>
			/// Convert to a Transform
			/// </summary>
			/// <returns></returns>
			public Transform ToTransform()
			{
				// The trailing 1.0 is passed as a unit factor for the Transform constructor.
				return new Transform(Rotation, Translation, 1.0);
			}
      /// <summary>
      /// Convert to a printable representation.
      /// </summary>
      /// <returns></returns>
      override public string ToString()
      {
        // IsIdentity ignores mU, mV and mW, so a pure rotation with mS near 1 still prints
        // "Ident". The "T(...)" form likewise drops the vector part whenever mS is near 1.
        if( this.IsIdentity)
          return "Ident";
        else if( FEQ(this._Txf.mDx, 0.0) && FEQ(this._Txf.mDy, 0.0) && FEQ(this._Txf.mDz, 0.0) )
          return string.Format("Q({0},{1},{2},{3})", this._Txf.mU, this._Txf.mV, this._Txf.mW, this._Txf.mS);
        else if( FEQ( this._Txf.mS, 1.0 ) )
          return string.Format("T({0},{1},{2})", this._Txf.mDx, this._Txf.mDy, this._Txf.mDz );
        else
          return string.Format("T({0},{1},{2})Q({3},{4},{5},{6})",
            this._Txf.mDx, this._Txf.mDy, this._Txf.mDz,
            this._Txf.mU, this._Txf.mV, this._Txf.mW, this._Txf.mS );
      }
      /// <summary>
      /// GetHashCode.
      /// </summary>
      /// <returns></returns>
      public override int GetHashCode()
      {
        // Uses exact hash codes while equality uses a 1e-7 tolerance, so two transforms that
        // compare equal can hash differently. Avoid these as dictionary keys unless the values are
        // bit-identical.
        return this._Txf.mDx.GetHashCode() ^ this._Txf.mDy.GetHashCode() ^ this._Txf.mDz.GetHashCode() ^
          this._Txf.mU.GetHashCode() ^ this._Txf.mV.GetHashCode() ^ this._Txf.mW.GetHashCode() ^ this._Txf.mS.GetHashCode();
      }
      /// <summary>
      /// Set the transform to identity.
      /// </summary>
      public void SetIdentity()
      {
        // Mutates the instance even though the type is described as immutable. Only call it on
        // instances nobody else holds.
        this._Txf.mDx = this._Txf.mDy = this._Txf.mDz =
          this._Txf.mU = this._Txf.mV = this._Txf.mW = 0.0;
        this._Txf.mS = 1.0;
      }
      /// <summary>
      /// True if the translation is zero and the scalar part is one.
      /// </summary>
      public bool IsIdentity
      {
        get
        {
          // The vector part (mU, mV, mW) is not checked. For a unit quaternion, mS near 1 already
          // forces it near zero.
          return FEQ(this._Txf.mDx, 0.0) && FEQ(this._Txf.mDy, 0.0) && FEQ(this._Txf.mDz, 0.0)
          && FEQ(this._Txf.mS, 1.0);
        }
      }
      #endregion Public Methods

      #region Clone
      public object Clone()
      {
        return new CmRigidTxf(this);
      }
      #endregion Clone

      #region IEquatable<CmRigidTxf>
      public bool Equals(CmRigidTxf other)
      {
        // Goes through operator == so that null, reference equality and the tolerance rules are
        // applied the same way everywhere.
        return this == other;
      }
      #endregion IEquatable<CmRigidTxf>

      #region Overload Operator
      /// <summary>
      /// Equal operator. Implemented independent of Equals() method.
      /// </summary>
      /// <param name="obj"></param>
      /// <returns></returns>
      public override bool Equals(object obj)
      {
        // Matches only CmRigidTxf or a subclass. Any other type, including a raw S_CyRgdBdyTxf,
        // gives false.
        if( obj is CmRigidTxf )
          return this == (CmRigidTxf)obj;
        else
          return false;
      }
      /// <summary>
      /// Equality comparison operator - should match Equals() method.
      /// </summary>
      /// <param name="a"></param>
      /// <param name="b"></param>
      /// <returns></returns>
      public static bool operator ==(CmRigidTxf a, CmRigidTxf b)
      {
        // The casts to object prevent operator == from calling itself recursively. Two nulls are
        // equal, while one null is unequal.
        if( ((object)a) == ((object)b) )
          return true;
        else if( ((object)a) == null )
          return false;
        else if( ((object)b) == null )
          return false;
        else
          return CmRigidTxf.S_Equal(a._Txf, b._Txf);
      }
      /// <summary>
      /// Inequality comparison operator.
      /// </summary>
      /// <param name="a"></param>
      /// <param name="b"></param>
      /// <returns></returns>
      public static bool operator !=(CmRigidTxf a, CmRigidTxf b)
      {
        // Defined as the negation of == so both operators keep the same null and tolerance
        // behaviour.
        return !(a == b);
      }
      #endregion Overload Operator

      #region IComparable
      /// <summary>
      /// Translation parts are first compared for control points.
      /// In other cases, the quaternion portions are compared.
      /// </summary>
      /// <remarks>14791,19493: do not base define Object.Equals()
      /// in terms of this method.  It is redundant with existing
      /// operator==() and clients should just use (a==b).</remarks>
      /// <param name="obj"></param>
      /// <returns></returns>
      public int CompareTo(object obj)
      {
        // Only CmRigidTxf is comparable. Null or any other type throws ArgumentException.
        if( obj is CmRigidTxf )
          return Compare(this, (CmRigidTxf)obj);
        else
          throw new ArgumentException();
      }
      /// <summary>
      /// Strongly typed Compareable.CompareTo
      /// </summary>
      /// <param name="other"></param>
      /// <returns></returns>
      public int CompareTo(CmRigidTxf other)
      {
        // Compare dereferences both arguments, so a null other throws rather than sorting first.
        return Compare(this, other);
      }
      /// <summary>
      /// Size comparison operator between two transformations
      /// </summary>
      /// <param name="a"></param>
      /// <param name="b"></param>
      /// <returns></returns>
      public static int Compare(CmRigidTxf a, CmRigidTxf b)
      {
        // Orders by translation first and uses the quaternion only to break ties. This ordering is
        // exact, with no tolerance, unlike ==.
        Vector3D v = a.Translation;
        int result = v.CompareTo(b.Translation);

        // A nonzero translation result decides the order without looking at the rotation.
        if( result != 0 )
          return result;
        else
          return a.Rotation.CompareTo(b.Rotation);
      }
      /// <summary>
      /// Less than operator.
      /// </summary>
      /// <param name="a"></param>
      /// <param name="b"></param>
      /// <returns></returns>
      public static bool operator <(CmRigidTxf a, CmRigidTxf b)
      {
        // Tests for exactly -1. This works only if the CompareTo implementations return -1, 0 or 1
        // rather than any negative or positive value.
        return Compare(a, b) == -1;
      }
      /// <summary>
      /// Greater than operator.
      /// </summary>
      /// <param name="a"></param>
      /// <param name="b"></param>
      /// <returns></returns>
      public static bool operator >(CmRigidTxf a, CmRigidTxf b)
      {
        // Tests for exactly 1, so the same -1/0/1 assumption applies as for operator <.
        return Compare(a, b) == 1;
      }
      #endregion IComparable

      #region Transform Math Operators
      /// <summary>
      /// Return the inverse of this transform
      /// </summary>
      /// <returns></returns>
      public CmRigidTxf Inverse()
      {
        // Returns a new instance and leaves this one unchanged. Compare with Invert.
        return new CmRigidTxf(S_Inverse(this._Txf));
      }
      /// <summary>
      /// Invert in place.
      /// </summary>
      /// <returns></returns>
      public CmRigidTxf Invert()
      {
          // Overwrites this instance and returns it. Every holder of the reference sees the
          // inverted transform.
          this._Txf = S_Inverse(this._Txf);
          return this;
      }
      /// <summary>
      /// Scale a transform.
      /// </summary>
      /// <param name="A"></param>
      /// <param name="scale"></param>
      /// <returns></returns>
      public static CmRigidTxf operator *(CmRigidTxf A, double scale)
      {
        // Only the translation is scaled, so scaling by 2 turns T(1,0,0) into T(2,0,0) with the
        // same rotation.
        return new CmRigidTxf(S_Multiply(A._Txf, scale));
      }
      /// <summary>
      /// Scale transform by multiplying by a double.
      /// </summary>
      /// <param name="scale"></param>
      /// <param name="A"></param>
      /// <returns></returns>
      public static CmRigidTxf operator *(double scale, CmRigidTxf A)
      {
        // Same as the other scale operator, so scalar multiplication is commutative.
        return new CmRigidTxf(S_Multiply(A._Txf, scale));
      }
      /// <summary>
      /// Concatenate two transforms.
      /// </summary>
      /// <param name="A"></param>
      /// <param name="B"></param>
      /// <returns></returns>
      public static CmRigidTxf operator *(CmRigidTxf A, CmRigidTxf B)
      {
        // The result applies B first, then A: A * B * p equals A * (B * p).
        return new CmRigidTxf(S_Multiply(A._Txf, B._Txf));
      }
      /// <summary>
      /// Transform a Point3D.
      /// </summary>
      /// <param name="a"></param>
      /// <param name="pnt"></param>
      /// <returns></returns>
      public static Point3D operator *(CmRigidTxf a, Point3D pnt)
      {
        // Applies the rotation and then adds the translation.
        return S_Transform(a._Txf, pnt);
      }
      /// <summary>
      /// Transform a Vector3D.
      /// </summary>
      /// <param name="a"></param>
      /// <param name="vec"></param>
      /// <returns></returns>
      public static Vector3D operator *(CmRigidTxf a, Vector3D vec)
      {
        // Vectors are directions, so only the rotation is applied and the translation is ignored.
        return S_Rotate(a._Txf, vec);
      }
      /// <summary>
      /// Transform a Vector3DFloat.
      /// </summary>
      /// <param name="A"></param>
      /// <param name="vec"></param>
      /// <returns></returns>
      public static Vector3DFloat operator *(CmRigidTxf A, Vector3DFloat vec)
      {
        // Rotation only. The value goes through double precision and back to float.
        return S_Rotate(A._Txf, vec);
      }
      /// <summary>
      /// Transform an array of Point3D structures.
      /// </summary>
      /// <param name="pnts"></param>
      public void Transform(Point3D[] pnts)
      {
        // Transforms the array in place and overwrites the caller's points.
        S_Transform(this._Txf, pnts, pnts.Length);
      }
		  /// <summary>
		  /// Transform a specific number of Point3D structures.  The
		  /// length of the array passed in must be at least as long
		  /// as np.
		  /// </summary>
		  /// <param name="pnts"></param>
		  /// <param name="np"></param>
		  public void Transform(Point3D[] pnts, int np)
		  {
			  // np larger than the array length throws IndexOutOfRangeException after the earlier
			  // elements have already been changed. An np of zero or less changes nothing.
			  S_Transform(this._Txf, pnts, np);
		  }
      /// <summary>
      /// Transform an array of Vector3D structures.
      /// </summary>
      /// <param name="vecs"></param>
      public void Transform(Vector3D[] vecs)
      {
        // Rotates the vectors in place. Translation is not applied.
        S_Rotate(this._Txf, vecs, vecs.Length);
      }
		  /// <summary>
		  /// Transform a specific number of Vector3D structures.  The
		  /// length of the array passed in must be at least as long
		  /// as nv.
		  /// </summary>
		  /// <param name="vecs"></param>
		  /// <param name="nv"></param>
		  public void Transform(Vector3D[] vecs, int nv)
		  {
			  // nv larger than the array length throws after a partial update.
			  S_Rotate(this._Txf, vecs, nv);
		  }

      /// <summary>
      /// Transform an array of Vector3DFloat structures.
      /// </summary>
      /// <param name="vecs"></param>
      public void Transform(Vector3DFloat[] vecs)
      {
          // Rotates the float vectors in place through double precision.
          S_Rotate(this._Txf, vecs, vecs.Length);
      }
          /// <summary>
          /// Transform a specific number of Vector3DFloat structures.  The
          /// length of the array passed in must be at least as long
          /// as nv.
          /// </summary>
          /// <param name="vecs"></param>
          /// <param name="nv"></param>
      public void Transform(Vector3DFloat[] vecs, int nv)
          {
          // nv larger than the array length throws after a partial update.
          S_Rotate(this._Txf, vecs, nv);
          }
      /// <summary>
      /// Rotate an array of points and return the transformed offset.
      /// </summary>
      /// <param name="vecs"></param>
      /// <param name="offset"></param>
      /// <returns></returns>
      public Vector3D Transform(Point3DFloat[] vecs, Vector3D offset)
      {
        // The points are only rotated. The translation is folded into the returned offset, so
        // absolute position = rotated point + returned offset.
        return S_Transform(this._Txf, vecs, vecs.Length, offset);
      }
      /// <summary>
      /// Rotate the points contained in a ChunkedArray and return the transformed offset.
      /// </summary>
      /// <param name="vecs"></param>
      /// <param name="offset"></param>
      /// <returns></returns>
      public Vector3D Transform(ChunkedArray<Point3DFloat> vecs, Vector3D offset)
      {
        // Same as the array overload, but for a ChunkedArray, using its Length as the count.
        return S_Transform(this._Txf, vecs, vecs.Length, offset);
      }
      /// <summary>
      /// Rotate an array of points and return the transformed offset.
      /// </summary>
      /// <param name="vecs"></param>
      /// <param name="nv"></param>
      /// <param name="offset"></param>
      /// <returns></returns>
      public Vector3D Transform(Point3DFloat[] vecs, int nv, Vector3D offset)
      {
        // Only the first nv points are rotated. The returned offset carries the translation.
        return S_Transform(this._Txf, vecs, nv, offset);
      }
      /// <summary>
      /// Rotate the points contained in a ChunkedArray and return the transformed offset.
      /// </summary>
      /// <param name="vecs"></param>
      /// <param name="nv"></param>
      /// <param name="offset"></param>
      /// <returns></returns>
      public Vector3D Transform(ChunkedArray<Point3DFloat> vecs, int nv, Vector3D offset)
      {
        // Only the first nv chunked points are rotated. The returned offset carries the
        // translation.
        return S_Transform(this._Txf, vecs, nv, offset);
      }
      #endregion Transform Math Operators

      #region S_*** static utility functions
      /// <summary>
      /// Tolerance based equals comparison for doubles.
      /// </summary>
      /// <param name="x"></param>
      /// <param name="y"></param>
      /// <returns></returns>
      static bool FEQ(double x, double y)
      {
        // Absolute tolerance of 1e-7. It does not grow with magnitude, so large coordinates in the
        // millions effectively compare exactly.
        const double tolerance = 0.0000001;

        // A NaN in either value makes this false, so a transform holding NaN never equals
        // anything, not even itself by value.
        return Math.Abs(x - y) < tolerance;
      }

      /// <summary>
      /// Compare all components of two transforms within tolerance.
      /// </summary>
      /// <param name="a"></param>
      /// <param name="b"></param>
      /// <returns></returns>
      static bool S_Equal(EvraVan.S_CyRgdBdyTxf a, EvraVan.S_CyRgdBdyTxf b)
      {
        // A quaternion q and its negation -q describe the same rotation, but here they compare
        // unequal.
        return FEQ(a.mDx, b.mDx) && FEQ(a.mDy, b.mDy) && FEQ(a.mDz, b.mDz) &&
          FEQ(a.mU, b.mU) && FEQ(a.mV, b.mV) && FEQ(a.mW, b.mW) && FEQ(a.mS, b.mS);
      }

      /// <summary>
      /// Return A * scale.
      /// </summary>
      /// <param name="A"></param>
      /// <param name="scale"></param>
      /// <returns></returns>
      static EvraVan.S_CyRgdBdyTxf S_Multiply(EvraVan.S_CyRgdBdyTxf A, double scale)
      {
        // The rotation portion of a transform doesn't scale.
        EvraVan.S_CyRgdBdyTxf result = A;

        // Just multiply translation values.
        result.mDx *= scale;
        // Only the translation is scaled; the rotation part stays as it is.
        result.mDy *= scale;
        result.mDz *= scale;
        return result;
      }
      /// <summary>
      /// Return a transform constituting the concatenation of A and B.
      /// </summary>
      /// <param name="A"></param>
      /// <param name="B"></param>
      /// <returns></returns>
      static EvraVan.S_CyRgdBdyTxf S_Multiply(EvraVan.S_CyRgdBdyTxf A, EvraVan.S_CyRgdBdyTxf B)
      {
        // For speed, keep the math as quaternions and Vector3D Structures.
        Vector3D transA = new Vector3D(A.mDx, A.mDy, A.mDz);
        // Translations and quaternions are unpacked using the same field layout as the
        // constructor.
        Vector3D transB = new Vector3D(B.mDx, B.mDy, B.mDz);
        Quaternion qA = new Quaternion(A.mU, A.mV, A.mW, A.mS);
        Quaternion qB = new Quaternion(B.mU, B.mV, B.mW, B.mS);

        // The composed translation is qA*tB + tA. This must run before qA is overwritten on the
        // next line. Example: A = T(1,0,0), B = T(0,2,0), both unrotated, gives T(1,2,0).
        transA = (qA * transB) + transA;
        // The composed rotation is qA*qB, the same order as the translation term.
        qA *= qB;
        return new EvraVan.S_CyRgdBdyTxf()
        {
          mDx = transA.X,
          mDy = transA.Y,
          mDz = transA.Z,
          mU = qA.Uvw.X,
          mV = qA.Uvw.Y,
          mW = qA.Uvw.Z,
          mS = qA.Scalar
        };
      }
      /// <summary>
      /// Return the inverse of the given transform.
      /// </summary>
      /// <param name="A"></param>
      /// <returns></returns>
      static EvraVan.S_CyRgdBdyTxf S_Inverse(EvraVan.S_CyRgdBdyTxf A)
      {
        // The inverse is (q⁻¹, -(q⁻¹ t)). For example, T(1,2,3) with no rotation inverts to
        // T(-1,-2,-3).
        Vector3D trans = new Vector3D(A.mDx, A.mDy, A.mDz);
        Quaternion q = new Quaternion(A.mU, A.mV, A.mW, A.mS);
        // Inverse is taken before rotating the translation. The new translation must use the
        // inverted rotation.
        q = q.Inverse;
        // Negate the translation, then rotate it by the inverse rotation.
        trans = q * -trans;
        return new EvraVan.S_CyRgdBdyTxf
        {
          mDx = trans.X,
          mDy = trans.Y,
          mDz = trans.Z,
          mU = q.Uvw.X,
          mV = q.Uvw.Y,
          mW = q.Uvw.Z,
          mS = q.Scalar
        };
      }
      /// <summary>
      /// Transform a single Point3D.
      /// </summary>
      /// <param name="A"></param>
      /// <param name="pnt"></param>
      /// <returns></returns>
      static Point3D S_Transform(EvraVan.S_CyRgdBdyTxf A, Point3D pnt)
      {
        // Rotation about the origin first, then the translation is added.
        Vector3D trans = new Vector3D(A.mDx, A.mDy, A.mDz);
        Quaternion q = new Quaternion(A.mU, A.mV, A.mW, A.mS);

        // Rotate first, then translate. Swapping the order gives a different point whenever the
        // rotation is not the identity.
        return q * pnt + trans;
      }
      /// <summary>
      /// Transform an array of Point3D structures.
      /// </summary>
      /// <param name="A"></param>
      /// <param name="pnts"></param>
      /// <param name="np"></param>
      static void S_Transform(EvraVan.S_CyRgdBdyTxf A, Point3D[] pnts, int np)
      {
        Vector3D trans = new Vector3D(A.mDx, A.mDy, A.mDz);
        Quaternion q = new Quaternion(A.mU, A.mV, A.mW, A.mS);

        // Updates in place. The loop is bounded by np, not by the array length.
        for( int i = 0; i < np; i++ )
          pnts[i] = q * pnts[i] + trans;
      }
      /// <summary>
      /// Rotate a Vector3D.
      /// </summary>
      /// <param name="A"></param>
      /// <param name="pnt"></param>
      /// <returns></returns>
      static Vector3D S_Rotate(EvraVan.S_CyRgdBdyTxf A, Vector3D pnt)
      {
        // Directions ignore the translation.
        Quaternion q = new Quaternion(A.mU, A.mV, A.mW, A.mS);

        return q * pnt;
      }
      /// <summary>
      /// Rotate an array of Vector3D structures.
      /// </summary>
      /// <param name="A"></param>
      /// <param name="vecs"></param>
      /// <param name="nv"></param>
      static void S_Rotate(EvraVan.S_CyRgdBdyTxf A, Vector3D[] vecs, int nv)
      {
        Quaternion q = new Quaternion(A.mU, A.mV, A.mW, A.mS);

        // Rotates each vector in place up to nv.
        for( int i = 0; i < nv; i++ )
          vecs[i] = q * vecs[i];
      }
      /// <summary>
      /// Rotate an array of pnts and return the transformed offset.
      /// </summary>
      /// <param name="A"></param>
      /// <param name="pnts"></param>
      /// <param name="np"></param>
      /// <param name="offset"></param>
      static Vector3D S_Transform(EvraVan.S_CyRgdBdyTxf A, Point3DFloat[] pnts, int np, Vector3D offset)
      {
        Vector3D trans = new Vector3D(A.mDx, A.mDy, A.mDz);
        Quaternion q = new Quaternion(A.mU, A.mV, A.mW, A.mS);

        // The translation is not added here, so the float points stay small relative to the
        // returned offset and keep their precision.
        for( int i = 0; i < np; i++ )
          pnts[i] = (Point3DFloat)(q * (Point3D)pnts[i]);

        // The offset goes through the full transform: rotate, then translate.
        return q * offset + trans;
      }
      /// <summary>
      /// Rotate the pnts of a ChunkedArray and return the transformed offset.
      /// </summary>
      /// <param name="A"></param>
      /// <param name="pnts"></param>
      /// <param name="np"></param>
      /// <param name="offset"></param>
      static Vector3D S_Transform(EvraVan.S_CyRgdBdyTxf A, ChunkedArray<Point3DFloat> pnts, int np, Vector3D offset)
      {
        Vector3D trans = new Vector3D(A.mDx, A.mDy, A.mDz);
        Quaternion q = new Quaternion(A.mU, A.mV, A.mW, A.mS);

        // Get and Set copy each element out and back in, because the array element is a struct.
        for( int i = 0; i < np; i++ )
        {
          Point3DFloat pnt = pnts.Get(i);

          pnt = (Point3DFloat)(q * (Point3D)pnt);
          pnts.Set(i, pnt);
        }

        // The offset is fully transformed, as in the array overload.
        return q * offset + trans;
      }

      /// <summary>
      /// Transform a single Vector3DFloat.
      /// </summary>
      /// <param name="A"></param>
      /// <param name="pnt"></param>
      /// <returns></returns>
      static Vector3DFloat S_Rotate(EvraVan.S_CyRgdBdyTxf A, Vector3DFloat pnt)
      {
        Quaternion q = new Quaternion(A.mU, A.mV, A.mW, A.mS);

        // Computed in double precision, then narrowed back to float.
        return (Vector3DFloat)(q * (Vector3D)pnt);
      }
      /// <summary>
      /// Rotate an array of Vector3DFloat structures.
      /// </summary>
      /// <param name="A"></param>
      /// <param name="vecs"></param>
      /// <param name="nv"></param>
      static void S_Rotate(EvraVan.S_CyRgdBdyTxf A, Vector3DFloat[] vecs, int nv)
      {
        Quaternion q = new Quaternion(A.mU, A.mV, A.mW, A.mS);

        // Rotates each float vector in place through double precision.
        for( int i = 0; i < nv; i++ )
          vecs[i] = (Vector3DFloat)(q * (Vector3D)vecs[i]);
      }
      #endregion S_*** static utility functions
    }
}
