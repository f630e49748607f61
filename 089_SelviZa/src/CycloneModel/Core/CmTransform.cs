/*
 * Holds a 4x4 homogeneous transform as sixteen doubles in column-major order, with row i, column j
 * at index i + 4j and the translation at 12–14. It also keeps a flag that turns on the divide by w
 * when points and vectors are mapped. Constructors build identity, rotation, scale, translation,
 * look-at, viewport, perspective and orthographic matrices, several of them by composing simpler
 * transforms through Multiply and then CopyFrom. Multiply uses the column-vector convention, so in
 * a * b the transform b is applied first. Invert works in place through a Gauss–Jordan routine on
 * a scratch copy, Inverse leaves the original untouched, and equality compares components within
 * Tolerances.Epsilon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelviZa.LinearAlgebra;
using System.Diagnostics.CodeAnalysis;

namespace SelviZa.CycloneModel.Core
{
    public class
    CmTransform
      : ICloneable
      , IEquatable<CmTransform>
    {
	    /// <summary>
	    /// Readonly fixes the array reference, not its contents, so CopyFrom and the indexers
	    /// overwrite it in place; each instance gets its own array from this initializer.
	    /// </summary>
	    public readonly double[] _Comp = new double[16];
	    /// <summary>
	    /// When true, Transform divides by w; set by the projection constructors,
	    /// VerifyPerspective, Multiply and CopyFrom, and cleared by SetIdent.
	    /// </summary>
	    public bool _Perspective;
	    public bool Perspective { get { return _Perspective; } }

        /// <summary>
        /// Builds a fresh identity on each access, so a caller may change the result without
        /// affecting anyone else.
        /// </summary>
        public static CmTransform Ident { get { return new CmTransform(); } }

        /// <summary>
        /// i is the row and j the column; e.g. this[0,3] reads index 12, the x translation.
        /// </summary>
        public double this[int i, int j] { get { return _Comp[i + (j*4)]; } set { _Comp[i + (j*4)] = value; } }
        public double this[int i] { get { return _Comp[i]; } set { _Comp[i] = value; } }
        /// <summary>
        /// Returns only columns 0–2 of row i, leaving out the translation column.
        /// </summary>
        public Vector3D Row(int i) { return new Vector3D(_Comp[i], _Comp[i+4], _Comp[i+8]); }
        /// <summary>
        /// First three entries of column i; Column(3) gives the same values as Translation.
        /// </summary>
        public Vector3D Column(int i) { return new Vector3D(_Comp[i*4], _Comp[(i*4)+1], _Comp[(i*4)+2]); }

        public double Scale { get {
            // Cube root of the absolute determinant of the upper-left 3x3 block; e.g. a uniform
            // scale of 2 gives determinant 8 and returns 2, while a zero determinant gives
            // exp(-infinity) = 0.
            double l_Det = _Comp[0]*_Comp[5]*_Comp[10] + _Comp[1]*_Comp[6]*_Comp[8] + _Comp[2]*_Comp[4]*_Comp[9] -
                           _Comp[2]*_Comp[5]*_Comp[8]  - _Comp[0]*_Comp[6]*_Comp[9] - _Comp[1]*_Comp[4]*_Comp[10];
            return Math.Exp(Math.Log(Math.Abs(l_Det))/3);
        } }
        /// <summary>
        /// Divides the 3x3 block by Scale and fills Matrix3x3 in row-major order (index 1 takes row
        /// 0, column 1 from _Comp[4]); only a uniform scale is removed, and with Scale 0 the
        /// entries become infinite or NaN.
        /// </summary>
        public Matrix3x3 RotationMatrix { get {
            double l_Scale = Scale;
            Matrix3x3 l_Matrix = new Matrix3x3();
            l_Matrix[0] = _Comp[0]/l_Scale; l_Matrix[1] = _Comp[4]/l_Scale; l_Matrix[2] = _Comp[8]/l_Scale;
            l_Matrix[3] = _Comp[1]/l_Scale; l_Matrix[4] = _Comp[5]/l_Scale; l_Matrix[5] = _Comp[9]/l_Scale;
            l_Matrix[6] = _Comp[2]/l_Scale; l_Matrix[7] = _Comp[6]/l_Scale; l_Matrix[8] = _Comp[10]/l_Scale;
            return l_Matrix;
        } }
        public Quaternion Rotation { get {
            return new Quaternion(RotationMatrix);
        } }
        public Vector3D Translation { get { return new Vector3D(_Comp[12], _Comp[13], _Comp[14]); } }

        /// <summary>
        /// Returns a new array, transposed so row i sits at 4i..4i+3 or copied as stored; the
        /// internal array itself is never handed out.
        /// </summary>
        public double[] GetMatrix(bool rowMajor)
        {
            double[] l_matrix = new double[16];
            if (rowMajor)
            {
                for (int i = 0; i < 4; i++)
                    for (int j = 0; j < 4; j++)
                        l_matrix[(i*4) + j] = _Comp[(j*4) + i];
            } else
            {
                for (int i = 0; i < 16; i++)
                    l_matrix[i] = _Comp[i];
            }
            return l_matrix;
        }

        #region Constructors

        public CmTransform()
        {
            SetIdent();
        }

	    /// <summary>
	    /// Relies on the field initializer having allocated _Comp before CopyFrom copies into it.
	    /// </summary>
	    public CmTransform(CmTransform other)
	    {
            CopyFrom(other);
	    }

        /// <summary>
        /// Reads the Matrix3x3 as row-major into the upper-left block; translation stays zero and
        /// the bottom row stays 0, 0, 0, 1.
        /// </summary>
        public CmTransform(Matrix3x3 matrix)
        {
            SetIdent();
            _Comp[0] = matrix[0]; _Comp[4] = matrix[1]; _Comp[8]  = matrix[2]; 
            _Comp[1] = matrix[3]; _Comp[5] = matrix[4]; _Comp[9]  = matrix[5];
            _Comp[2] = matrix[6]; _Comp[6] = matrix[7]; _Comp[10] = matrix[8];
        }
        public CmTransform(Quaternion rotation)
        {
            SetIdent();
            CopyFrom(new CmTransform(rotation.RotationMatrix));
        }
        /// <summary>
        /// Copies the 3x3 rotation and the translation; the bottom row keeps its identity values,
        /// so the flag stays false.
        /// </summary>
        public CmTransform(ITransform transform)
        {
            SetIdent();
            Matrix3x3 l_mtx = transform.Rotation;
            _Comp[0] = l_mtx[0]; _Comp[4] = l_mtx[1]; _Comp[8]  = l_mtx[2]; 
            _Comp[1] = l_mtx[3]; _Comp[5] = l_mtx[4]; _Comp[9]  = l_mtx[5];
            _Comp[2] = l_mtx[6]; _Comp[6] = l_mtx[7]; _Comp[10] = l_mtx[8];
            Vector3D l_trans = transform.Translation;
            _Comp[12] = l_trans.X; _Comp[13] = l_trans.Y; _Comp[14] = l_trans.Z;
        }
        public CmTransform(Vector3D translation)
        {
            SetIdent();
            _Comp[12] = translation.X; _Comp[13] = translation.Y; _Comp[14] = translation.Z;
        }
        public CmTransform(double scale)
        {
            SetIdent();
            _Comp[0] = _Comp[5] = _Comp[10] = scale;
        }
        /// <summary>
        /// Reads only the first three elements as x, y and z scale factors.
        /// </summary>
        public CmTransform(double [] scale)
        {
            SetIdent();
            _Comp[0] = scale[0]; _Comp[5] = scale[1]; _Comp[10] = scale[2];
        }
        /// <summary>
        /// The angle is in radians because Math.Sin and Math.Cos are used; the axis may be a letter
        /// in either case or the char codes 1, 2 and 3.
        /// </summary>
        public CmTransform(char axis, double angle)
        {
            /*
[ cosAngle  -sinAngle   0    0 ] x 
[ sinAngle   cosAngle   0    0 ] y 
[     0          0      1    0 ] z 
[     0          0      0    1 ]
			*/
            double sinAngle = Math.Sin(angle);
            double cosAngle = Math.Cos(angle);
            SetIdent();
            // Each case writes the usual right-handed rotation; e.g. 'z' with angle π/2 puts 1 at
            // _Comp[1], so (1,0,0) maps to (0,1,0), and any other axis throws.
            switch (axis)
            {
                case (char)1:
                case 'x':
                case 'X':
                    _Comp[5] = _Comp[10] = cosAngle;
                    _Comp[9] = -sinAngle;
                    _Comp[6] =  sinAngle;
                    break;
                case (char)2:
                case 'Y':
                case 'y':
                    _Comp[0] = _Comp[10] = cosAngle;
                    _Comp[2] = -sinAngle;
                    _Comp[8] = sinAngle;
                    break;
                case (char)3:
                case 'Z':
                case 'z':
                    _Comp[0] = _Comp[5] = cosAngle;
                    _Comp[4] = -sinAngle;
                    _Comp[1] =  sinAngle;
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }
        /// <summary>
        /// The new Z axis points from target to position, so the view looks along negative Z.
        /// </summary>
        public CmTransform(Point3D position, Point3D target, Vector3D up)
        {
            Vector3D l_VectorTemp1 = ((Vector3D)position - (Vector3D)target);
            Vector3D l_VectorDirZ = l_VectorTemp1.UnitVector();
            Vector3D l_VectorDirY = up.UnitVector();
            // An up vector parallel to the view direction makes the cross product degenerate, so
            // it is rejected.
            if (l_VectorDirY.IsParallel(l_VectorDirZ))
                throw new System.ArgumentOutOfRangeException();
            // X is up × Z, then Y is rebuilt as Z × X, so the axes end up perpendicular even when
            // up was not perpendicular to Z.
            Vector3D l_VectorTemp2 = l_VectorDirY.Cross(l_VectorDirZ);
            Vector3D l_VectorDirX = l_VectorTemp2.UnitVector();
            l_VectorTemp2 = l_VectorDirZ.Cross(l_VectorDirX);
            l_VectorDirY = l_VectorTemp2.UnitVector();
            CmTransform l_mRotation = new CmTransform(new Matrix3x3(l_VectorDirX, l_VectorDirY, l_VectorDirZ));
            CmTransform l_mTranslation = new CmTransform(- (Vector3D)position);
            // In rotation * translation the translation applies first, moving the eye to the
            // origin before the rotation; the flag comes from the product.
            CopyFrom(l_mRotation * l_mTranslation);
        }
        public CmTransform(Point3D cameraOrigin, Quaternion cameraRotation)
        {
            // Uses the negated quaternion, with the translation by the negated origin applied
            // first as in the look-at constructor.
            CmTransform m_Rotation = new CmTransform(-cameraRotation);
            CmTransform m_Translation = new CmTransform(-(Vector3D)cameraOrigin);
            CopyFrom(m_Rotation * m_Translation);
        }
        /// <summary>
        /// Maps x from -1..1 to x0..x1 and y from -1..1 to y1..y0; e.g. 0, 0, 640, 480 gives x' =
        /// 320x + 320 and y' = -240y + 240, so y=1 lands on 0.
        /// </summary>
        public CmTransform(double x0, double y0, double x1, double y1)
        {
            SetIdent();
            _Comp[0] = (x1 - x0) / 2.0;
            _Comp[5] = (y0 - y1) / 2.0;
            _Comp[10] = 1.0;
            _Comp[12] = (x1 + x0) / 2.0;
            _Comp[13] = (y1 + y0) / 2.0;
            _Comp[14] = 0.0;
        }
        /// <summary>
        /// x and y are left as they are and w = -tan(angle/2)·z, so after the divide x becomes
        /// x/(-z·tan(angle/2)).
        /// </summary>
        public CmTransform(double angle, double nc, double fc)
        {
            double l_Factor = Math.Tan(angle / 2.0);
            // Near and far planes closer than 1e-6 become an infinite far plane with near 0.001,
            // and a near value that is not positive is raised to 0.001.
            if (Math.Abs(fc-nc) < 0.000001)
            {
                fc = 0.0;
                nc = 0.001;
            }
            if (nc <= 0.0)
                nc = 0.001;
	        // fc <= 0 selects an infinite far plane: depth is 1 + nc/z, which is 0 at z = -nc and
	        // approaches 1 as z goes to negative infinity.
	        if (fc <= 0.0)
	        {
                SetIdent();
                _Comp[10] = -l_Factor;
                _Comp[14] = -nc*l_Factor;
                _Comp[11] = -l_Factor;
		        _Comp[15] = 0.0;
		        _Perspective = true;
	        }
	        else
	        {
                SetIdent();
                // Depth maps z = -nc to 0 and z = -fc to 1; e.g. nc=1, fc=3 gives _Comp[10] =
                // _Comp[14] = -1.5f, so z=-3 yields 3f/3f = 1.
                _Comp[10] = -fc/(fc-nc)*l_Factor;
                _Comp[14] = -fc*nc/(fc-nc)*l_Factor;
                _Comp[11] = -l_Factor;
		        _Comp[15] = 0.0;
		        _Perspective = true;
	        }
        }
        /// <summary>
        /// Orthographic depth z' = (-z - nc)/(fc - nc); e.g. nc=1, fc=3 sends z=-1 to 0, z=-2 to
        /// 0.5 and z=-3 to 1.
        /// </summary>
        public CmTransform(double nc, double fc)
        {
            // Nearly equal planes would make the divisor close to zero, so the range is widened by
            // 100000 on each side.
            if (Math.Abs(fc-nc) < 0.000001)
            {
                nc -= 100000;
                fc += 100000;
            }
            SetIdent();
            _Comp[10] = -1.0 / (fc-nc);
            _Comp[14] = -nc / (fc-nc);
            _Perspective = false;
        }

	    /// <summary>
	    /// Needs at least 16 values; the flag is derived from the bottom row instead of being
	    /// passed in.
	    /// </summary>
	    public CmTransform(double[] matrix, bool rowMajor)
	    {
            if (rowMajor)
            {
                for (int j = 0; j < 4; j++)
                    for (int i = 0; i < 4; i++)
                        _Comp[(j * 4) + i] = matrix[(i * 4) + j];
            } else
            {
                for (int i = 0; i < 16; i++)
                    _Comp[i] = matrix[i];
            }
            VerifyPerspective();
	    }
        #endregion

        public void SetIdent()
        {
            // Indices 0 and 15 are skipped because they are set to 1 afterwards along with 5 and
            // 10.
            for (int i = 1; i < 15 ; i ++)
                _Comp[i] = 0.0;
            _Comp[0] = _Comp[5] = _Comp[10] = _Comp[15] = 1.0;
            _Perspective = false;
        }

        private void VerifyPerspective()
        {
	        // Indices 3, 7, 11 and 15 form the bottom row; any entry more than Epsilon away from
	        // 0, 0, 0, 1 turns perspective on.
	        if (Math.Abs ( _Comp[3] ) > Tolerances.Epsilon ||
			    Math.Abs ( _Comp[7] ) > Tolerances.Epsilon ||
			    Math.Abs ( _Comp[11])  > Tolerances.Epsilon ||
			    Math.Abs (_Comp[15]-1 ) > Tolerances.Epsilon )
			    _Perspective = true;
	        else _Perspective = false;
        }

        #region Inverse

        /// <summary>
        /// In-place Gauss–Jordan inversion with partial pivoting; returns 1 on success, or 0 when a
        /// column has no nonzero pivot, in which case the array is left partly modified.
        /// </summary>
        private static int inverse_matrix(double [] io_matr)
        {
	        double v, w;
            int [] indx = new int[4];
        
	        for (int i=0 ; i<4 ; i++) indx[i] = i;

	        for (int j=0 ; j<4 ; j++)
	        {
		        int i0 = 0;
		        double v1=0.0;
		        // Picks the largest magnitude in column j from row j down; on a tie the first row
		        // wins because the comparison is strict.
		        for (int i=j ; i<4 ; i++)
                    if (Math.Abs(v1) < Math.Abs(io_matr[i + (j * 4)]))
			        {
				        v1 = io_matr[i + (j * 4)];
				        i0 = i;
			        }
		        // Only an exact zero counts as singular; tiny pivots still go ahead.
		        if (v1 == 0.0) return 0;
		        indx[j] = i0;

		        // Swaps rows j and i0 across all columns; indx records the swap so it can be
		        // undone at the end.
		        if (i0 != j)
		        {
			        for (int i=0 ; i<4 ; i++)
			        {
				        v = io_matr[j + (i * 4)];
                        io_matr[j + (i * 4)] = io_matr[i0 + (i * 4)];
				        io_matr[i0 + (i * 4)] = v;
			        }
		        }

		        // Replaces the pivot by its reciprocal, negates and scales the rest of column j,
		        // updates every other entry, then scales row j.
		        v = 1.0 / v1;
		        io_matr[j + (j * 4)] = v;
		        int k;
		        for (k=0 ; k<4 ; k++)
			        if (k != j) io_matr[k + (j * 4)] = -io_matr[k + (j * 4)]*v;

		        for (int i=0 ; i<4 ; i++)
			        if (i != j)
			        {
				        for (k=0 ; k<4 ; k++)
					        if (k != j) io_matr[i+ (k*4)] = io_matr[i + (k * 4)] + io_matr[i + (j * 4)]*io_matr[j + (k * 4)];
			        }
		        for (k=0 ; k<4 ; k++)
			        if (k != j) io_matr[j+ (k*4)] *= v;
	        }
        
	        // Undoes the row swaps as column swaps in reverse order; column 3 is skipped because
	        // its pivot can only come from row 3.
	        for (int j=2 ; j>= 0; j--)
	        {
		        int i0 = indx[j];
		        if (i0 != j)
		        {
			        for (int k=0 ; k<4 ; k++)
			        {
				        w = io_matr[k + (j * 4)];
				        io_matr[k + (j * 4)] = io_matr[k + (i0 * 4)];
				        io_matr[k + (i0 * 4)] = w;
			        }
		        }
	        }
        
	        return 1;
        }

        /// <summary>
        /// Mutates and returns this instance; for a singular matrix the scratch copy is discarded
        /// and the components stay unchanged, and the flag is never recomputed.
        /// </summary>
        public CmTransform Invert()
        {
            double[] l_Matrix = new double[16];
            Array.Copy(_Comp, l_Matrix, 16);
            int i = inverse_matrix(l_Matrix);
            if (i == 1)
                Array.Copy(l_Matrix, _Comp, 16);
            return this;
        }
        public CmTransform Inverse()
        {
            CmTransform l_Result = new CmTransform(this);
            return l_Result.Invert();
        }
        #endregion

        public Point3D Transform(Point3D p)
        {
	        Point3D l_PointResult = new Point3D();
	        l_PointResult.X = _Comp[0]*p.X + _Comp[4]*p.Y + _Comp[8] *p.Z + _Comp[12];
	        l_PointResult.Y = _Comp[1]*p.X + _Comp[5]*p.Y + _Comp[9] *p.Z + _Comp[13];
	        l_PointResult.Z = _Comp[2]*p.X + _Comp[6]*p.Y + _Comp[10]*p.Z + _Comp[14];
	        // Divides only when w is neither 0 nor 1, so a point with w = 0 comes back undivided.
	        if (_Perspective)
	        {
                double w = _Comp[3]*p.X + _Comp[7]*p.Y + _Comp[11]*p.Z + _Comp[15];
                if (w != 0.0 && w != 1.0)
                {
                    double divisor = 1/w;
                    l_PointResult.X *= divisor;
                    l_PointResult.Y *= divisor;
                    l_PointResult.Z *= divisor;
                }
            }

	        return l_PointResult;

        }
        /// <summary>
        /// Leaves out translation so directions are not shifted, but still applies the perspective
        /// divide with a w that includes _Comp[15].
        /// </summary>
        public Vector3D Transform(Vector3D p)
        {
	        Vector3D l_PointResult = new Vector3D();
	        l_PointResult.X = _Comp[0]*p.X + _Comp[4]*p.Y + _Comp[8] *p.Z;
	        l_PointResult.Y = _Comp[1]*p.X + _Comp[5]*p.Y + _Comp[9] *p.Z;
	        l_PointResult.Z = _Comp[2]*p.X + _Comp[6]*p.Y + _Comp[10]*p.Z;
	        if (_Perspective)
	        {
                double w = _Comp[3]*p.X + _Comp[7]*p.Y + _Comp[11]*p.Z + _Comp[15];
                if (w != 0.0 && w != 1.0)
                {
                    double divisor = 1/w;
                    l_PointResult.X *= divisor;
                    l_PointResult.Y *= divisor;
                    l_PointResult.Z *= divisor;
                }
            }

	        return l_PointResult;
        }

        /// <summary>
        /// result(i,j) = Σ this(i,k)·another(k,j), so transforming by the result equals
        /// transforming by another and then by this.
        /// </summary>
        public CmTransform Multiply(CmTransform another)
        {
            CmTransform l_result = new CmTransform();
            for (int i = 0 ; i < 4 ; i ++)
                for (int j = 0 ; j < 4 ; j ++)
                {
                    double l_sum = 0;
                    for (int k = 0 ; k < 4 ; k ++)
                        l_sum += _Comp[i + (k * 4)] * another._Comp[k + (j * 4)];
                    l_result._Comp[i + (j * 4)] = l_sum;
                }
            // The result counts as perspective if either operand does, whatever its computed
            // bottom row.
            l_result._Perspective = this._Perspective || another._Perspective;
            return l_result;
        }
	    /// <summary>
	    /// Two nulls compare equal; otherwise the flags must match and every component must lie
	    /// within Tolerances.Epsilon.
	    /// </summary>
	    public static bool operator == (CmTransform a, CmTransform b)
	    {
		    if (ReferenceEquals(a, b))
			    return true;
		    if (ReferenceEquals(a, null))
                return false;
            if (ReferenceEquals(b, null))
                return false;
            if (a._Perspective != b._Perspective)
		        return false;
		    for (int i = 0 ; i < 16 ; i ++)
				if ( Math.Abs(a._Comp[i] - b._Comp[i]) > Tolerances.Epsilon)
				    return false;
		    return true;
	    }
	    public static bool operator != (CmTransform a, CmTransform b)
	    {
		    return !(a == b);
	    }
        public static Point3D operator * (CmTransform trans, Point3D pnt) { return trans.Transform(pnt); }
        /// <summary>
        /// Both operand orders apply the same transform; the point is never treated as a row
        /// vector.
        /// </summary>
        public static Point3D operator * (Point3D pnt, CmTransform trans) { return trans.Transform(pnt); }
        public static Vector3D operator * (CmTransform trans, Vector3D pnt) { return trans.Transform(pnt); }
        public static Vector3D operator * (Vector3D pnt, CmTransform trans) { return trans.Transform(pnt); }
        public static CmTransform operator * (CmTransform t1, CmTransform t2) { return t1.Multiply(t2); }

        /// <summary>
        /// Returns a new list with one transformed point for each input, in input order.
        /// </summary>
        public static IList<Point3D> operator * (CmTransform transform, IList<Point3D> points)
        {
            List<Point3D> l_Result = new List<Point3D>(points.Count);
            foreach(Point3D l_Point in points)
                l_Result.Add(transform * l_Point);
            return l_Result;
        }

        public static IList<Vector3D> operator * (CmTransform transform, IList<Vector3D> vectors)
        {
            List<Vector3D> l_Result = new List<Vector3D>(vectors.Count);
            foreach (Vector3D vector in vectors)
                l_Result.Add(transform * vector);
            return l_Result;
        }

        #region Implementation of ICloneable
        public object Clone()
        {
            return new CmTransform(this);
        }

        #endregion
        #region Implementation of IEquatable<CmTransform>
        /// <summary>
        /// Copies the flag and all 16 values into this instance's own array, so later changes to
        /// either object do not affect the other.
        /// </summary>
        public void CopyFrom(CmTransform other)
        {
            _Perspective = other._Perspective;
            Array.Copy(other._Comp, _Comp, 16);
        }

        public bool Equals(CmTransform other)
        {
            return this == other;
        }

        public override string ToString()
        {
            // Returns fixed text with no component values.
            return string.Format("CmTransform[]");
        }
        #endregion

        public override bool Equals(Object obj)
        {
            if (obj is CmTransform)
                return Equals((CmTransform)obj);
            return false;
        }
        public override int GetHashCode()
        {
            // Combines the flag and each component hash with XOR.
            int l_HashCode = _Perspective.GetHashCode();
            for (int i = 0 ; i < 16 ; i ++)
                l_HashCode ^= _Comp[i].GetHashCode();
            return l_HashCode;
        }
    }
}
