using System;

namespace Alrinor.Sprout.Math
{
    /// <summary>
    /// A 3×3 matrix, M<i>rc</i> in row r and column c. Vectors are rows multiplied from the left
    /// (see <see cref="Vector3D.Transform(Vector3D, Matrix3D)"/>).
    /// </summary>
    public struct Matrix3D : IEquatable<Matrix3D>
    {
        public double M11;
        public double M12;
        public double M13;
        public double M21;
        public double M22;
        public double M23;
        public double M31;
        public double M32;
        public double M33;

        public Matrix3D(double m11, double m12, double m13, double m21, double m22, double m23, double m31, double m32, double m33)
        {
            M11 = m11;
            M12 = m12;
            M13 = m13;
            M21 = m21;
            M22 = m22;
            M23 = m23;
            M31 = m31;
            M32 = m32;
            M33 = m33;
        }

        public static Matrix3D NaN => new Matrix3D(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

        /// <summary>The elements row by row, index 0 to 8.</summary>
        public double this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return M11;
                    case 1: return M12;
                    case 2: return M13;
                    case 3: return M21;
                    case 4: return M22;
                    case 5: return M23;
                    case 6: return M31;
                    case 7: return M32;
                    case 8: return M33;
                    default: throw new ArgumentOutOfRangeException(nameof(index));
                }
            }
        }

        public static bool AlmostEqualNaNAware(Matrix3D value1, Matrix3D value2)
        {
            for (int i = 0; i < 9; i++)
            {
                if (!MathPrecision.AlmostEqualNaNAware(value1[i], value2[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>The inverse through the adjugate; a singular matrix gives non-finite elements.</summary>
        public static Matrix3D Invert(Matrix3D m)
        {
            double c11 = m.M22 * m.M33 - m.M23 * m.M32;
            double c12 = m.M23 * m.M31 - m.M21 * m.M33;
            double c13 = m.M21 * m.M32 - m.M22 * m.M31;
            double determinant = m.M11 * c11 + m.M12 * c12 + m.M13 * c13;
            double f = 1.0 / determinant;
            return new Matrix3D(
                c11 * f, (m.M13 * m.M32 - m.M12 * m.M33) * f, (m.M12 * m.M23 - m.M13 * m.M22) * f,
                c12 * f, (m.M11 * m.M33 - m.M13 * m.M31) * f, (m.M13 * m.M21 - m.M11 * m.M23) * f,
                c13 * f, (m.M12 * m.M31 - m.M11 * m.M32) * f, (m.M11 * m.M22 - m.M12 * m.M21) * f);
        }

        public bool Equals(Matrix3D other)
        {
            for (int i = 0; i < 9; i++)
            {
                if (!this[i].Equals(other[i]))
                {
                    return false;
                }
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            return obj is Matrix3D other && Equals(other);
        }

        public override int GetHashCode()
        {
            int hash = 0;
            for (int i = 0; i < 9; i++)
            {
                hash = (hash * 397) ^ this[i].GetHashCode();
            }

            return hash;
        }
    }
}
