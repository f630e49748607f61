/*
 * Represents a 3x4 affine transform as a 3x3 linear part plus a translation column, kept in two
 * separate fields that the members read and write. Flat arrays and the single-index indexer use
 * row-major order with four entries per row, the fourth being that row's translation component.
 * Products with points apply the linear part and then add the translation, products with vectors
 * apply only the linear part, and the product of two transforms composes them. Equality and
 * ordering both look at the translation first and then the linear part; exact and tolerance-based
 * equality are separate methods.
 */
using SelviZa.Exceptions;

namespace SelviZa.LinearAlgebra
{
    public class Matrix3x4 : System.ICloneable, System.IEquatable<Matrix3x4>, System.IComparable, System.IComparable<Matrix3x4>
    {
        private Matrix3x3 _Matrix;
        public Matrix3x3 Matrix
        {
            get { return this._Matrix; }
            set { this._Matrix = value; }
        }

        private Vector3D _TranslationVector;
        public Vector3D TranslationVector
        {
            get { return this._TranslationVector; }
            set { this._TranslationVector = value; }
        }

        /// <summary>
        /// Lays out the twelve entries row by row, each row being three linear entries followed by
        /// that row's translation, giving m00, m01, m02, t0, m10 and so on; the double[]
        /// constructor reads the same order, so the two round-trip.
        /// </summary>
        public double[] Array()
        {
            double[] res = new double[12];
            int k = 0;
            for (int i = 0; i < 3; ++i)
            {
                for (int j = 0; j < 3; ++j)
                    res[k++] = this._Matrix[i, j];
                res[k++] = this._TranslationVector[i];
            }
            return res;
        }

        public static Matrix3x4 IdentityMatrix
        {
            get { return new Matrix3x4(Matrix3x3.IdentityMatrix, Vector3D.ZeroVector); }
        }

        public static Matrix3x4 ZeroMatrix
        {
            get { return new Matrix3x4(0.0); }
        }

        /// <summary>
        /// The seed drives a local generator whose first two draws seed the linear part and the
        /// translation separately, so the same seed always hands the same sub-seeds to both parts.
        /// </summary>
        public static Matrix3x4 Random(int seed)
        {
            Matrix3x4 res = new Matrix3x4();
            System.Random random = new System.Random(seed);
            res._Matrix = Matrix3x3.Random(random.Next());
            res._TranslationVector = Vector3D.Random(random.Next());
            return res;
        }

        public Matrix3x4()
        {
            this._Matrix = new Matrix3x3();
        }

        public Matrix3x4(double value)
        {
            this._Matrix = new Matrix3x3(value);
            this._TranslationVector = new Vector3D(value);
        }

        /// <summary>
        /// Rejects null and any length other than 12 before allocating, then fills in the same
        /// row-major order that Array produces.
        /// </summary>
        public Matrix3x4(double[] values)
        {
            if (null == values) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            if (values.Length != 12)
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);

            this._Matrix = new Matrix3x3();
            this._TranslationVector = new Vector3D();

            int k = 0;
            for (int i = 0; i < 3; ++i)
            {
                for (int j = 0; j < 3; ++j)
                    this._Matrix[i, j] = values[k++];
                this._TranslationVector[i] = values[k++];
            }
        }

        /// <summary>
        /// The linear part is cloned so the copy does not share it with the source, while the
        /// translation is taken by plain assignment.
        /// </summary>
        public Matrix3x4(Matrix3x4 matrix)
        {
            if (null == matrix) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            this._Matrix = (Matrix3x3)matrix._Matrix.Clone();
            this._TranslationVector = matrix._TranslationVector;
        }

        public Matrix3x4(Matrix3x3 matrix, Vector3D translationVector)
        {
            if (null == matrix) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            this._Matrix = new Matrix3x3(matrix);
            this._TranslationVector = translationVector;
        }

        /// <summary>
        /// Copies into the existing linear part object rather than replacing it, so a Matrix3x3
        /// reference obtained earlier through the Matrix property still belongs to this transform.
        /// </summary>
        public void Assign(Matrix3x4 other)
        {
            if (null == other) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            this._Matrix.Assign(other._Matrix);
            this._TranslationVector = other._TranslationVector;
        }

        /// <summary>
        /// The object casts test for null by reference without re-entering this operator; two nulls
        /// are equal, one null is unequal, and otherwise both parts must compare equal exactly,
        /// with no tolerance.
        /// </summary>
        public static bool operator ==(Matrix3x4 matrix1, Matrix3x4 matrix2)
        {
            if ((object)matrix1 == null)
            {
                return ((object)matrix2 == null);
            }
            else if ((object)matrix2 == null)
            {
                return false;
            }
            else if (matrix1._TranslationVector == matrix2._TranslationVector &&
                matrix1._Matrix == matrix2._Matrix)
            {
                return true;
            }

            return false;
        }

        public static bool operator !=(Matrix3x4 matrix1, Matrix3x4 matrix2)
        {
            return !(matrix1 == matrix2);
        }

        /// <summary>
        /// A null orders before any non-null matrix and is not less than another null; non-null
        /// pairs defer to CompareTo.
        /// </summary>
        public static bool operator <(Matrix3x4 matrix1, Matrix3x4 matrix2)
        {
            if (null == matrix1)
            {
                if (null == matrix2)
                    return false;
                else
                    return true;
            }
            else
            {
                if (null == matrix2)
                    return false;
                else
                    return matrix1.CompareTo(matrix2) == -1;
            }
        }

        /// <summary>
        /// Mirrors operator &lt;: a null is never greater, and any non-null matrix is greater than
        /// null.
        /// </summary>
        public static bool operator >(Matrix3x4 matrix1, Matrix3x4 matrix2)
        {
            if (null == matrix1)
            {
                if (null == matrix2)
                    return false;
                else
                    return false;
            }
            else
            {
                if (null == matrix2)
                    return true;
                else
                    return matrix1.CompareTo(matrix2) == 1;
            }
        }

        /// <summary>
        /// Checks the translation first and stops at the first failing part; the same absolute
        /// tolerance is handed to both parts.
        /// </summary>
        public bool EqualsWithinAbsoluteTolerance(Matrix3x4 other, double tolerance)
        {
            if (null == other) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            if (!this._TranslationVector.EqualsWithinAbsoluteTolerance(other._TranslationVector, tolerance)) return false;
            if (!this._Matrix.EqualsWithinAbsoluteTolerance(other._Matrix, tolerance)) return false;
            return true;
        }

        /// <summary>
        /// Uses Tolerances.Length as the default absolute tolerance.
        /// </summary>
        public bool EqualsWithinAbsoluteTolerance(Matrix3x4 other)
        {
            return this.EqualsWithinAbsoluteTolerance(other, Tolerances.Length);
        }

        /// <summary>
        /// Same order as the absolute check, but each part is compared with the relative epsilon.
        /// </summary>
        public bool EqualsWithinRelativeTolerance(Matrix3x4 other, double epsilon)
        {
            if (null == other) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            if (!this._TranslationVector.EqualsWithinRelativeTolerance(other._TranslationVector, epsilon)) return false;
            if (!this._Matrix.EqualsWithinRelativeTolerance(other._Matrix, epsilon)) return false;
            return true;
        }

        public bool EqualsWithinRelativeTolerance(Matrix3x4 other)
        {
            return this.EqualsWithinRelativeTolerance(other, Tolerances.Epsilon);
        }

        public double this[int rowIndex, int columnIndex]
        {
            get
            {
                // Columns 0 to 2 address the linear part and any larger column index goes to the
                // translation, indexed by row.
                if (columnIndex < 3)
                    return this._Matrix[rowIndex, columnIndex];
                else
                    return this._TranslationVector[rowIndex];
            }
            set
            {
                if (columnIndex < 3)
                    this._Matrix[rowIndex, columnIndex] = value;
                else
                    this._TranslationVector[rowIndex] = value;
            }
        }

        public double this[int index]
        {
            get
            {
                // Maps a flat row-major index over four columns: index 7 gives row 1, column 3,
                // the translation's second component, and index 5 gives linear entry [1,1].
                int rowIndex = index / 4;
                int columnIndex = index % 4;
                if (columnIndex < 3)
                    return this._Matrix[rowIndex, columnIndex];
                else
                    return this._TranslationVector[rowIndex];
            }
            set
            {
                int rowIndex = index / 4;
                int columnIndex = index % 4;
                if (columnIndex < 3)
                    this._Matrix[rowIndex, columnIndex] = value;
                else
                    this._TranslationVector[rowIndex] = value;
            }
        }

        /// <summary>
        /// Only the linear part acts on a Vector3D; the translation is not added, unlike the
        /// Point3D product below.
        /// </summary>
        public static Vector3D operator *(Matrix3x4 matrix, Vector3D vector)
        {
            if (null == matrix) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            return matrix.Matrix * vector;
        }

        static public Vector3D Multiply(Matrix3x4 matrix, Vector3D vector)
        {
            return matrix * vector;
        }

        /// <summary>
        /// Composes two affine transforms by treating each as a 4x4 matrix with an implicit bottom
        /// row of 0, 0, 0, 1, so the result applies B first and then A.
        /// </summary>
        public static Matrix3x4 operator *(Matrix3x4 A, Matrix3x4 B)
        {
            Matrix3x4 res = new Matrix3x4();
            for (int i = 0; i < 3; ++i)
            {
                for (int j = 0; j < 4; ++j)
                {
                    double val = 0.0;
                    for (int k = 0; k < 3; ++k)
                        val += A[i, k] * B[k, j];
                    // The implicit 1 in B's bottom row adds A's translation to the last column
                    // only; with A a pure translation by (1,0,0) and B a pure translation by
                    // (0,2,0), entry [0,3] is 0 + 1 = 1 and entry [1,3] is 2 + 0 = 2, giving
                    // translation (1,2,0).
                    if (j == 3) val += A[i, 3];
                    res[i, j] = val;
                }
            }
            return res;
        }

        /// <summary>
        /// A point is mapped through the linear part and then shifted by the translation.
        /// </summary>
        public static Point3D operator *(Matrix3x4 matrix, Point3D point)
        {
            if (null == matrix) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            return matrix.Matrix * point + matrix.TranslationVector;
        }

        static public Point3D Multiply(Matrix3x4 matrix, Point3D point)
        {
            return matrix * point;
        }

        /// <summary>
        /// Scales the linear part through its own ScaleMatrix and multiplies the translation by the
        /// same factor.
        /// </summary>
        public void ScaleMatrix(double scale)
        {
            this._Matrix.ScaleMatrix(scale);
            this._TranslationVector = this._TranslationVector * scale;
        }

        public override string ToString()
        {
            return StringTable.Matrix3x4Format(this._Matrix.ToString(), this._TranslationVector.ToString());
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a Matrix3x4 becomes null here and so compares unequal through
            // operator ==.
            Matrix3x4 matrix3x4 = obj as Matrix3x4;
            return this.Equals(matrix3x4);
        }

        public override int GetHashCode()
        {
            // XORs the hashes of the same two parts that operator == compares.
            return this._Matrix.GetHashCode() ^ this._TranslationVector.GetHashCode();
        }

        /// <summary>
        /// Goes through the copy constructor, so the clone gets its own linear part.
        /// </summary>
        public object Clone()
        {
            return new Matrix3x4(this);
        }

        public bool Equals(Matrix3x4 other)
        {
            return this == other;
        }

        public int CompareTo(object obj)
        {
            // An argument that is not a Matrix3x4, including null, becomes null and makes the
            // typed overload throw.
            Matrix3x4 matrix3x4 = obj as Matrix3x4;
            return this.CompareTo(matrix3x4);
        }

        public int CompareTo(Matrix3x4 other)
        {
            if (null == other) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            // Translation is the primary key and the linear part only breaks ties, the same order
            // the equality checks use.
            int comp = this._TranslationVector.CompareTo(other._TranslationVector);
            if (comp != 0)
                return comp;
            else
                return this._Matrix.CompareTo(other._Matrix);
        }
    }
}
