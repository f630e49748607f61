using System;

namespace Alrinor.Sprout.Math
{
    /// <summary>
    /// A 4×4 transformation matrix, M<i>rc</i> in row r and column c. Points are row vectors
    /// multiplied from the left, so the translation is in the fourth row and a product A * B
    /// applies A first, then B. Rotations turn counter-clockwise seen from the axis tip.
    /// </summary>
    public struct Matrix4D : IEquatable<Matrix4D>
    {
        public double M11;
        public double M12;
        public double M13;
        public double M14;
        public double M21;
        public double M22;
        public double M23;
        public double M24;
        public double M31;
        public double M32;
        public double M33;
        public double M34;
        public double M41;
        public double M42;
        public double M43;
        public double M44;

        public Matrix4D(
            double m11, double m12, double m13, double m14,
            double m21, double m22, double m23, double m24,
            double m31, double m32, double m33, double m34,
            double m41, double m42, double m43, double m44)
        {
            M11 = m11;
            M12 = m12;
            M13 = m13;
            M14 = m14;
            M21 = m21;
            M22 = m22;
            M23 = m23;
            M24 = m24;
            M31 = m31;
            M32 = m32;
            M33 = m33;
            M34 = m34;
            M41 = m41;
            M42 = m42;
            M43 = m43;
            M44 = m44;
        }

        public static Matrix4D Identity => new Matrix4D(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);

        public static Matrix4D Zero => new Matrix4D();

        /// <summary>The first row: where the X axis goes.</summary>
        public Vector3D Right => new Vector3D(M11, M12, M13);

        /// <summary>The fourth row.</summary>
        public Vector3D Translation
        {
            get => new Vector3D(M41, M42, M43);
            set
            {
                M41 = value.X;
                M42 = value.Y;
                M43 = value.Z;
            }
        }

        /// <summary>The elements row by row, index 0 to 15.</summary>
        public double this[int index]
        {
            get => this[index / 4, index % 4];
            set => this[index / 4, index % 4] = value;
        }

        /// <summary>The element in a row and a column, both counted from 0.</summary>
        public double this[int row, int column]
        {
            get
            {
                switch (row * 4 + column)
                {
                    case 0: return M11;
                    case 1: return M12;
                    case 2: return M13;
                    case 3: return M14;
                    case 4: return M21;
                    case 5: return M22;
                    case 6: return M23;
                    case 7: return M24;
                    case 8: return M31;
                    case 9: return M32;
                    case 10: return M33;
                    case 11: return M34;
                    case 12: return M41;
                    case 13: return M42;
                    case 14: return M43;
                    case 15: return M44;
                    default: throw new ArgumentOutOfRangeException(nameof(row));
                }
            }

            set
            {
                if (row < 0 || row > 3 || column < 0 || column > 3)
                {
                    throw new ArgumentOutOfRangeException(nameof(row));
                }

                switch (row * 4 + column)
                {
                    case 0: M11 = value; break;
                    case 1: M12 = value; break;
                    case 2: M13 = value; break;
                    case 3: M14 = value; break;
                    case 4: M21 = value; break;
                    case 5: M22 = value; break;
                    case 6: M23 = value; break;
                    case 7: M24 = value; break;
                    case 8: M31 = value; break;
                    case 9: M32 = value; break;
                    case 10: M33 = value; break;
                    case 11: M34 = value; break;
                    case 12: M41 = value; break;
                    case 13: M42 = value; break;
                    case 14: M43 = value; break;
                    default: M44 = value; break;
                }
            }
        }

        public static bool AlmostEqualNaNAware(Matrix4D value1, Matrix4D value2)
        {
            for (int i = 0; i < 16; i++)
            {
                if (!MathPrecision.AlmostEqualNaNAware(value1[i], value2[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>The rotation by <paramref name="angle"/> radians about <paramref name="axis"/>.</summary>
        public static Matrix4D CreateFromAxisAngle(Vector3D axis, double angle)
        {
            var n = Vector3D.Normalize(axis);
            double c = System.Math.Cos(angle), s = System.Math.Sin(angle), t = 1.0 - c;
            return new Matrix4D(
                c + t * n.X * n.X, t * n.X * n.Y + s * n.Z, t * n.X * n.Z - s * n.Y, 0,
                t * n.X * n.Y - s * n.Z, c + t * n.Y * n.Y, t * n.Y * n.Z + s * n.X, 0,
                t * n.X * n.Z + s * n.Y, t * n.Y * n.Z - s * n.X, c + t * n.Z * n.Z, 0,
                0, 0, 0, 1);
        }

        /// <summary>Camera rotation: roll about Z, then pitch about X, then yaw about Y.</summary>
        public static Matrix4D CreateFromYawPitchRoll(double yaw, double pitch, double roll)
        {
            return CreateRotationZ(roll) * CreateRotationX(pitch) * CreateRotationY(yaw);
        }

        /// <summary>Rotation about X by omega, then about Y by phi, then about Z by kappa.</summary>
        public static Matrix4D CreateRotation(double omega, double phi, double kappa)
        {
            return CreateRotationX(omega) * CreateRotationY(phi) * CreateRotationZ(kappa);
        }

        /// <summary>As <see cref="CreateRotation(double,double,double)"/> with the angles in X, Y and Z.</summary>
        public static Matrix4D CreateRotation(Vector3D angles)
        {
            return CreateRotation(angles.X, angles.Y, angles.Z);
        }

        public static Matrix4D CreateRotationX(double angle)
        {
            double c = System.Math.Cos(angle), s = System.Math.Sin(angle);
            return new Matrix4D(1, 0, 0, 0, 0, c, s, 0, 0, -s, c, 0, 0, 0, 0, 1);
        }

        public static Matrix4D CreateRotationY(double angle)
        {
            double c = System.Math.Cos(angle), s = System.Math.Sin(angle);
            return new Matrix4D(c, 0, -s, 0, 0, 1, 0, 0, s, 0, c, 0, 0, 0, 0, 1);
        }

        public static Matrix4D CreateRotationZ(double angle)
        {
            double c = System.Math.Cos(angle), s = System.Math.Sin(angle);
            return new Matrix4D(c, s, 0, 0, -s, c, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
        }

        public static Matrix4D CreateScale(double xScale, double yScale, double zScale)
        {
            return new Matrix4D(xScale, 0, 0, 0, 0, yScale, 0, 0, 0, 0, zScale, 0, 0, 0, 0, 1);
        }

        public static Matrix4D CreateScale(double scale)
        {
            return CreateScale(scale, scale, scale);
        }

        public static Matrix4D CreateScale(Vector3D scales)
        {
            return CreateScale(scales.X, scales.Y, scales.Z);
        }

        public static Matrix4D CreateTranslation(double x, double y, double z)
        {
            return new Matrix4D(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, x, y, z, 1);
        }

        public static Matrix4D CreateTranslation(Vector3D position)
        {
            return CreateTranslation(position.X, position.Y, position.Z);
        }

        /// <summary>Rotation about X by roll, then about Y by pitch, then about Z by yaw; <see cref="ToYawPitchRoll"/> gives the angles back.</summary>
        public static Matrix4D FromRotationAngle(double roll, double pitch, double yaw)
        {
            return CreateRotation(roll, pitch, yaw);
        }

        /// <summary>The inverse; a singular matrix gives non-finite elements.</summary>
        public static Matrix4D Invert(Matrix4D matrix)
        {
            // Gauss-Jordan elimination with partial pivoting on [matrix | identity].
            var a = new double[4, 8];
            for (int r = 0; r < 4; r++)
            {
                for (int c = 0; c < 4; c++)
                {
                    a[r, c] = matrix[r, c];
                }

                a[r, 4 + r] = 1.0;
            }

            for (int col = 0; col < 4; col++)
            {
                int pivot = col;
                for (int r = col + 1; r < 4; r++)
                {
                    if (System.Math.Abs(a[r, col]) > System.Math.Abs(a[pivot, col]))
                    {
                        pivot = r;
                    }
                }

                for (int c = 0; c < 8; c++)
                {
                    double swap = a[col, c];
                    a[col, c] = a[pivot, c];
                    a[pivot, c] = swap;
                }

                double divisor = a[col, col];
                for (int c = 0; c < 8; c++)
                {
                    a[col, c] /= divisor;
                }

                for (int r = 0; r < 4; r++)
                {
                    if (r == col)
                    {
                        continue;
                    }

                    double factor = a[r, col];
                    for (int c = 0; c < 8; c++)
                    {
                        a[r, c] -= factor * a[col, c];
                    }
                }
            }

            var result = new Matrix4D();
            for (int r = 0; r < 4; r++)
            {
                for (int c = 0; c < 4; c++)
                {
                    result[r, c] = a[r, 4 + c];
                }
            }

            return result;
        }

        public static void Invert(ref Matrix4D matrix, out Matrix4D result)
        {
            result = Invert(matrix);
        }

        public static Matrix4D Multiply(Matrix4D matrix1, Matrix4D matrix2)
        {
            var result = new Matrix4D();
            for (int r = 0; r < 4; r++)
            {
                for (int c = 0; c < 4; c++)
                {
                    result[r, c] = matrix1[r, 0] * matrix2[0, c] + matrix1[r, 1] * matrix2[1, c] + matrix1[r, 2] * matrix2[2, c] + matrix1[r, 3] * matrix2[3, c];
                }
            }

            return result;
        }

        public static void Multiply(ref Matrix4D matrix1, ref Matrix4D matrix2, out Matrix4D result)
        {
            result = Multiply(matrix1, matrix2);
        }

        /// <summary>The same transform with the X and Y axes exchanged on both sides.</summary>
        public static Matrix4D SwapXY(Matrix4D matrix)
        {
            var swap = new Matrix4D(0, 1, 0, 0, 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
            return swap * matrix * swap;
        }

        /// <summary>The angles of a rotation made by <see cref="CreateRotation(double,double,double)"/>.</summary>
        public static void ToOmegaPhiKappa(ref Matrix4D matrix, out double omega, out double phi, out double kappa)
        {
            phi = System.Math.Asin(System.Math.Max(-1.0, System.Math.Min(1.0, -matrix.M13)));
            omega = System.Math.Atan2(matrix.M23, matrix.M33);
            kappa = System.Math.Atan2(matrix.M12, matrix.M11);
        }

        /// <summary>The angles of a rotation made by <see cref="FromRotationAngle"/>, in its parameter order.</summary>
        public static void ToYawPitchRoll(ref Matrix4D matrix, out double roll, out double pitch, out double yaw)
        {
            ToOmegaPhiKappa(ref matrix, out roll, out pitch, out yaw);
        }

        public static Matrix4D Transpose(Matrix4D matrix)
        {
            var result = new Matrix4D();
            for (int r = 0; r < 4; r++)
            {
                for (int c = 0; c < 4; c++)
                {
                    result[r, c] = matrix[c, r];
                }
            }

            return result;
        }

        public static Matrix4D operator *(Matrix4D matrix1, Matrix4D matrix2)
        {
            return Multiply(matrix1, matrix2);
        }

        public static bool operator ==(Matrix4D matrix1, Matrix4D matrix2)
        {
            return matrix1.Equals(matrix2);
        }

        public static bool operator !=(Matrix4D matrix1, Matrix4D matrix2)
        {
            return !matrix1.Equals(matrix2);
        }

        public bool Equals(Matrix4D other)
        {
            for (int i = 0; i < 16; i++)
            {
                if (this[i] != other[i])
                {
                    return false;
                }
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            return obj is Matrix4D other && Equals(other);
        }

        public override int GetHashCode()
        {
            int hash = 0;
            for (int i = 0; i < 16; i++)
            {
                hash = (hash * 397) ^ this[i].GetHashCode();
            }

            return hash;
        }
    }
}
