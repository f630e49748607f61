#region Using Directives

using System;
using System.Globalization;
using System.Runtime.InteropServices;

#endregion

namespace Alrinor.Sprout.Math
{
    /// <summary>
    /// Represents the right-handed 2x2 floating point matrix, which can store scale and rotation information.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct Matrix2D : IEquatable<Matrix2D>
    {
        #region Constants and Fields

        /// <summary>
        /// Value at row 1 column 1 of the matrix.
        /// </summary>
        public double M11;

        /// <summary>
        /// Value at row 1 column 2 of the matrix.
        /// </summary>
        public double M12;

        /// <summary>
        /// Value at row 2 column 1 of the matrix.
        /// </summary>
        public double M21;

        /// <summary>
        /// Value at row 2 column 2 of the matrix.
        /// </summary>
        public double M22;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix2D"/> struct.
        /// </summary>
        /// <param name="m11">The m11 field.</param>
        /// <param name="m12">The m12 field.</param>
        /// <param name="m21">The m21 field.</param>
        /// <param name="m22">The m22 field.</param>
        public Matrix2D(double m11, double m12, double m21, double m22)
        {
            // Arguments are in row order (M11, M12, M21, M22). That matches the field order kept
            // by the sequential layout and the single-index indexer, where 0 is M11 and 3 is M22.
            this.M11 = m11;
            this.M12 = m12;
            this.M21 = m21;
            this.M22 = m22;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the identity matrix.
        /// </summary>
        public static Matrix2D Identity { get; } = new Matrix2D(1d, 0d, 0d, 1d);

        /// <summary>
        /// Gets a matrix whose elements are all NaN.
        /// </summary>
        public static Matrix2D NaN { get; } = new Matrix2D(double.NaN, double.NaN, double.NaN, double.NaN);

        /// <summary>
        /// Gets or sets the <see cref="System.Double"/> at the specified index.
        /// </summary>
        public double this[int index]
        {
            get
            {
                // Indices run row by row, 0 to 3. Any other value, negative ones included, throws
                // ArgumentOutOfRangeException.
                switch (index)
                {
                    case 0:
                        return this.M11;
                    case 1:
                        return this.M12;
                    case 2:
                        return this.M21;
                    case 3:
                        return this.M22;
                    default:
                        throw new ArgumentOutOfRangeException("index");
                }
            }

            set
            {
                // Same index order as the getter, so a value written at an index reads back from
                // that index.
                switch (index)
                {
                    case 0:
                        this.M11 = value;
                        break;
                    case 1:
                        this.M12 = value;
                        break;
                    case 2:
                        this.M21 = value;
                        break;
                    case 3:
                        this.M22 = value;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("index");
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="System.Double"/> at the specified row and column.
        /// </summary>
        public double this[int c, int r]
        {
            get
            {
                // The first argument picks the pair M11/M12 or M21/M22 and the second picks within
                // that pair. For example, [1, 0] maps to index 2, which is M21.
                if (c < 0 || c > 1)
                {
                    throw new ArgumentOutOfRangeException("c");
                }

                if (r < 0 || r > 1)
                {
                    throw new ArgumentOutOfRangeException("r");
                }

                // Both arguments are checked before they are combined. The sum alone would accept
                // pairs like [0, 2], which land on a valid index (2) and would silently address
                // M21.
                return this[2 * c + r];
            }

            set
            {
                if (c < 0 || c > 1)
                {
                    throw new ArgumentOutOfRangeException("c");
                }

                if (r < 0 || r > 1)
                {
                    throw new ArgumentOutOfRangeException("r");
                }

                // Uses the same mapping and checks as the getter, so reads and writes of [c, r]
                // always hit the same field.
                this[2 * c + r] = value;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Operator for matrix addition.
        /// </summary>
        /// <param name="matrix1">Left matrix to add.</param>
        /// <param name="matrix2">Right matrix to add.</param>
        /// <returns>The result of matrix addition.</returns>
        public static Matrix2D operator +(Matrix2D matrix1, Matrix2D matrix2)
        {
            // The fields are assigned one by one without calling a constructor. The compiler
            // rejects reading result until all four are set.
            Matrix2D result;
            result.M11 = matrix1.M11 + matrix2.M11;
            result.M12 = matrix1.M12 + matrix2.M12;
            result.M21 = matrix1.M21 + matrix2.M21;
            result.M22 = matrix1.M22 + matrix2.M22;
            return result;
        }

        /// <summary>
        /// Operator for matrix division.
        /// </summary>
        /// <param name="matrix1">Left matrix to divide.</param>
        /// <param name="matrix2">Right matrix to divide.</param>
        /// <returns>The result of matrix division.</returns>
        public static Matrix2D operator /(Matrix2D matrix1, Matrix2D matrix2)
        {
            Matrix2D result;
            // Division is element by element, not multiplication by an inverse. A zero element in
            // matrix2 gives infinity or NaN in that position under IEEE rules and never throws.
            result.M11 = matrix1.M11 / matrix2.M11;
            result.M12 = matrix1.M12 / matrix2.M12;
            result.M21 = matrix1.M21 / matrix2.M21;
            result.M22 = matrix1.M22 / matrix2.M22;
            return result;
        }

        /// <summary>
        /// Operator for matrix division (division by scalar).
        /// </summary>
        /// <param name="matrix">Source matrix.</param>
        /// <param name="divider">Value to divide by.</param>
        /// <returns>The result of matrix division by a scalar.</returns>
        public static Matrix2D operator /(Matrix2D matrix, double divider)
        {
            // The reciprocal is computed once and then multiplied four times. A divider of 0 gives
            // an infinite reciprocal, so nonzero elements become plus or minus infinity and zero
            // elements become NaN. Results can differ in the last bit from dividing each element
            // directly.
            double num = 1.0 / divider;
            Matrix2D result;
            result.M11 = matrix.M11 * num;
            result.M12 = matrix.M12 * num;
            result.M21 = matrix.M21 * num;
            result.M22 = matrix.M22 * num;
            return result;
        }

        /// <summary>
        /// Operator for testing equality.
        /// </summary>
        /// <param name="matrix1">Matrix on the left of the comparator.</param>
        /// <param name="matrix2">Matrix on the right of the comparator.</param>
        /// <returns>true if match1 similar to matrix2; false otherwise.</returns>
        public static bool operator ==(Matrix2D matrix1, Matrix2D matrix2)
        {
            // Equality goes through Equals, which uses the tolerance comparison
            // AlmostEqualNaNAware. So == is not an exact element-by-element comparison.
            return matrix1.Equals(matrix2);
        }

        /// <summary>
        /// Operator for testing inequality.
        /// </summary>
        /// <param name="matrix1">Matrix on the left of the comparator.</param>
        /// <param name="matrix2">Matrix on the right of the comparator.</param>
        /// <returns>true if match1 isn't similar to matrix2; false otherwise.</returns>
        public static bool operator !=(Matrix2D matrix1, Matrix2D matrix2)
        {
            // Defined as the negation of ==, so the two operators can never disagree.
            return !(matrix1 == matrix2);
        }

        /// <summary>
        /// Operator for matrix multiplication.
        /// </summary>
        /// <param name="matrix1">Left matrix to multiply.</param>
        /// <param name="matrix2">Right matrix to multiply.</param>
        /// <returns>The result of matrix multiplication.</returns>
        public static Matrix2D operator *(Matrix2D matrix1, Matrix2D matrix2)
        {
            Matrix2D result;
            // Each result element is a row of matrix1 times a column of matrix2, so in general A *
            // B differs from B * A. Transform computes matrix times column vector, so transforming
            // by A * B applies B first and then A.
            result.M11 = matrix1.M11 * matrix2.M11 + matrix1.M12 * matrix2.M21;
            result.M12 = matrix1.M11 * matrix2.M12 + matrix1.M12 * matrix2.M22;
            result.M21 = matrix1.M21 * matrix2.M11 + matrix1.M22 * matrix2.M21;
            result.M22 = matrix1.M21 * matrix2.M12 + matrix1.M22 * matrix2.M22;
            return result;
        }

        /// <summary>
        /// Operator for matrix multiplication by scalar.
        /// </summary>
        /// <param name="matrix">The source matrix.</param>
        /// <param name="scaleFactor">The scaling factor.</param>
        /// <returns>The re-scaled second argument.</returns>
        public static Matrix2D operator *(Matrix2D matrix, double scaleFactor)
        {
            Matrix2D result;
            result.M11 = matrix.M11 * scaleFactor;
            result.M12 = matrix.M12 * scaleFactor;
            result.M21 = matrix.M21 * scaleFactor;
            result.M22 = matrix.M22 * scaleFactor;
            return result;
        }

        /// <summary>
        /// Operator for matrix multiplication by scalar.
        /// </summary>
        /// <param name="scaleFactor">The scaling factor.</param>
        /// <param name="matrix">The source matrix.</param>
        /// <returns>The re-scaled second argument.</returns>
        public static Matrix2D operator *(double scaleFactor, Matrix2D matrix)
        {
            Matrix2D result;
            // Mirrors the matrix-times-scalar operator, so a scalar can stand on either side with
            // the same result.
            result.M11 = matrix.M11 * scaleFactor;
            result.M12 = matrix.M12 * scaleFactor;
            result.M21 = matrix.M21 * scaleFactor;
            result.M22 = matrix.M22 * scaleFactor;
            return result;
        }

        /// <summary>
        /// Operator for matrix subtraction.
        /// </summary>
        /// <param name="matrix1">Matrix to subject from.</param>
        /// <param name="matrix2">Matrix to subject.</param>
        /// <returns>The result of the matrix subtraction.</returns>
        public static Matrix2D operator -(Matrix2D matrix1, Matrix2D matrix2)
        {
            Matrix2D result;
            result.M11 = matrix1.M11 - matrix2.M11;
            result.M12 = matrix1.M12 - matrix2.M12;
            result.M21 = matrix1.M21 - matrix2.M21;
            result.M22 = matrix1.M22 - matrix2.M22;
            return result;
        }

        /// <summary>
        /// Operator for matrix unary negation.
        /// </summary>
        /// <param name="matrix">Source matrix.</param>
        /// <returns>The negated matrix.</returns>
        public static Matrix2D operator -(Matrix2D matrix)
        {
            // Zero elements become negative zero. Negative zero is numerically equal to zero, so
            // comparisons are unaffected.
            Matrix2D result;
            result.M11 = -matrix.M11;
            result.M12 = -matrix.M12;
            result.M21 = -matrix.M21;
            result.M22 = -matrix.M22;
            return result;
        }

        /// <summary>
        /// Performs matrix addition.
        /// </summary>
        /// <param name="matrix1"> Left matrix to add.</param>
        /// <param name="matrix2"> Right matrix to add.</param>
        /// <returns> The result of matrix addition.</returns>
        public static Matrix2D Add(Matrix2D matrix1, Matrix2D matrix2)
        {
            Matrix2D result;
            result.M11 = matrix1.M11 + matrix2.M11;
            result.M12 = matrix1.M12 + matrix2.M12;
            result.M21 = matrix1.M21 + matrix2.M21;
            result.M22 = matrix1.M22 + matrix2.M22;
            return result;
        }

        /// <summary>
        /// Performs matrix addition.
        /// </summary>
        /// <param name="matrix1"> Left matrix to add.</param>
        /// <param name="matrix2"> Right matrix to add.</param>
        /// <param name="result"> The result of matrix addition.</param>
        public static void Add(ref Matrix2D matrix1, ref Matrix2D matrix2, out Matrix2D result)
        {
            // Each element reads only the same position of the inputs. So result may be the same
            // variable as matrix1 or matrix2.
            result.M11 = matrix1.M11 + matrix2.M11;
            result.M12 = matrix1.M12 + matrix2.M12;
            result.M21 = matrix1.M21 + matrix2.M21;
            result.M22 = matrix1.M22 + matrix2.M22;
        }

        /// <summary>
        /// Tests to check two Matrices are similar.
        /// </summary>
        /// <param name="value1">The first value to compare.</param>
        /// <param name="value2">The second value to compare.</param>
        /// <returns>true if value1 is similar to value2; false otherwise.</returns>
        public static bool AlmostEqual(Matrix2D value1, Matrix2D value2)
        {
            // All four elements must pass the comparison; && stops at the first element that
            // fails.
            return MathPrecision.AlmostEqual(value1.M11, value2.M11) &&
                   MathPrecision.AlmostEqual(value1.M12, value2.M12) &&
                   MathPrecision.AlmostEqual(value1.M21, value2.M21) && MathPrecision.AlmostEqual(value1.M22, value2.M22);
        }

        /// <summary>
        /// Tests to check two Matrices are similar.
        /// </summary>
        /// <param name="value1">The first value to compare.</param>
        /// <param name="value2">The second value to compare.</param>
        /// <param name="maximumError">The amount of error to allow between the tested values.</param>
        /// <returns>true if value1 is similar to value2; false otherwise.</returns>
        public static bool AlmostEqual(Matrix2D value1, Matrix2D value2, double maximumError)
        {
            return MathPrecision.AlmostEqual(value1.M11, value2.M11, maximumError) &&
                   MathPrecision.AlmostEqual(value1.M12, value2.M12, maximumError) &&
                   MathPrecision.AlmostEqual(value1.M21, value2.M21, maximumError) &&
                   MathPrecision.AlmostEqual(value1.M22, value2.M22, maximumError);
        }

        /// <summary>
        /// Tests to check two Matrices are similar.
        /// </summary>
        /// <param name="value1">The first value to compare.</param>
        /// <param name="value2">The second value to compare.</param>
        /// <returns>true if value1 is similar to value2; false otherwise.</returns>
        /// <remarks>This checks to see whether either value is numerically equal to NaN. We accept this.</remarks>
        public static bool AlmostEqualNaNAware(Matrix2D value1, Matrix2D value2)
        {
            return MathPrecision.AlmostEqualNaNAware(value1.M11, value2.M11) &&
                   MathPrecision.AlmostEqualNaNAware(value1.M12, value2.M12) &&
                   MathPrecision.AlmostEqualNaNAware(value1.M21, value2.M21) &&
                   MathPrecision.AlmostEqualNaNAware(value1.M22, value2.M22);
        }

        /// <summary>
        /// Tests to check two Matrices are similar.
        /// </summary>
        /// <param name="value1">The first value to compare.</param>
        /// <param name="value2">The second value to compare.</param>
        /// <param name="maximumError">The amount of error to allow between the tested values.</param>
        /// <returns>true if value1 is similar to value2; false otherwise.</returns>
        /// <remarks>This checks to see whether either value is numerically equal to NaN. We accept this.</remarks>
        public static bool AlmostEqualNaNAware(Matrix2D value1, Matrix2D value2, double maximumError)
        {
            return MathPrecision.AlmostEqualNaNAware(value1.M11, value2.M11, maximumError) &&
                   MathPrecision.AlmostEqualNaNAware(value1.M12, value2.M12, maximumError) &&
                   MathPrecision.AlmostEqualNaNAware(value1.M21, value2.M21, maximumError) &&
                   MathPrecision.AlmostEqualNaNAware(value1.M22, value2.M22, maximumError);
        }

        /// <summary>
        /// Returns a rotation matrix with the given angle.
        /// </summary>
        /// <param name="angle">The angle in radians for the rotation.</param>
        /// <returns>A 2X2 matrix with with the specified rotation.</returns>
        public static Matrix2D CreateRotation(double angle)
        {
            // Combined with Transform, a positive angle turns vectors clockwise when x points
            // right and y points up. For example, angle π/2 maps (1, 0) to (0, -1). The
            // determinant is cos² + sin², which is 1 up to rounding.
            double cosAngle = System.Math.Cos(angle);
            double sinAngle = System.Math.Sin(angle);
            Matrix2D result;
            result.M11 = cosAngle;
            result.M12 = sinAngle;
            result.M21 = -sinAngle;
            result.M22 = cosAngle;
            return result;
        }

        /// <summary>
        /// Returns a rotation matrix with the given angle.
        /// </summary>
        /// <param name="angle">The angle in radians for the rotation.</param>
        /// <param name="result">A 2X2 matrix with with the specified rotation.</param>
        public static void CreateRotation(double angle, out Matrix2D result)
        {
            double cosAngle = System.Math.Cos(angle);
            double sinAngle = System.Math.Sin(angle);
            // Same element layout as the returning overload; the two must stay in step or results
            // will depend on which overload is called.
            result.M11 = cosAngle;
            result.M12 = sinAngle;
            result.M21 = -sinAngle;
            result.M22 = cosAngle;
        }

        /// <summary>
        /// Returns a scaled matrix.
        /// </summary>
        /// <param name="xScale">The degree to which to scale the matrix on the x axis.</param>
        /// <param name="yScale">The degree to which to scale the matrix on the y axis.</param>
        /// <returns>A scaling matrix.</returns>
        public static Matrix2D CreateScale(double xScale, double yScale)
        {
            Matrix2D result;
            // A diagonal matrix whose determinant is xScale * yScale. A zero scale on either axis
            // makes it singular.
            result.M11 = xScale;
            result.M12 = 0.0;
            result.M21 = 0.0;
            result.M22 = yScale;
            return result;
        }

        /// <summary>
        /// Returns a scaled matrix.
        /// </summary>
        /// <param name="xScale">The degree to which to scale the matrix on the x axis.</param>
        /// <param name="yScale">The degree to which to scale the matrix on the y axis.</param>
        /// <param name="result">A scaling matrix.</param>
        public static void CreateScale(double xScale, double yScale, out Matrix2D result)
        {
            // All four fields must be assigned, because an out struct parameter only counts as
            // assigned once every field is.
            result.M11 = xScale;
            result.M12 = 0.0;
            result.M21 = 0.0;
            result.M22 = yScale;
        }

        /// <summary>
        /// Returns a scaled matrix.
        /// </summary>
        /// <param name="scales">The degrees to which to scale the matrix on the x and y axes.</param>
        /// <returns>A scaling matrix.</returns>
        public static Matrix2D CreateScale(Vector2D scales)
        {
            double xScale = scales.X;
            double yScale = scales.Y;
            Matrix2D result;
            result.M11 = xScale;
            result.M12 = 0.0;
            result.M21 = 0.0;
            result.M22 = yScale;
            return result;
        }

        /// <summary>
        /// Returns a scaled matrix.
        /// </summary>
        /// <param name="scales">The degrees to which to scale the matrix on the x and y axes.</param>
        /// <param name="result">A scaling matrix.</param>
        public static void CreateScale(ref Vector2D scales, out Matrix2D result)
        {
            double xScale = scales.X;
            double yScale = scales.Y;
            result.M11 = xScale;
            result.M12 = 0.0;
            result.M21 = 0.0;
            result.M22 = yScale;
        }

        /// <summary>
        /// Returns a a scaling matrix with a given scaling factor.
        /// </summary>
        /// <param name="scale">The degree to which to scale the matrix.</param>
        /// <returns>A scaling matrix.</returns>
        public static Matrix2D CreateScale(double scale)
        {
            Matrix2D result;
            result.M11 = scale;
            result.M12 = 0.0;
            result.M21 = 0.0;
            result.M22 = scale;
            return result;
        }

        /// <summary>
        /// Returns a a scaling matrix with a given scaling factor.
        /// </summary>
        /// <param name="scale">The degree to which to scale the matrix.</param>
        /// <param name="result">A scaling matrix.</param>
        public static void CreateScale(double scale, out Matrix2D result)
        {
            result.M11 = scale;
            result.M12 = 0.0;
            result.M21 = 0.0;
            result.M22 = scale;
        }

        /// <summary>
        /// Performs matrix division.
        /// </summary>
        /// <param name="matrix1">Left matrix to divide.</param>
        /// <param name="matrix2">Right matrix to divide.</param>
        /// <returns>The result of matrix division.</returns>
        public static Matrix2D Divide(Matrix2D matrix1, Matrix2D matrix2)
        {
            Matrix2D result;
            // Element by element, the same as the division operator, including infinity or NaN for
            // zero elements of matrix2.
            result.M11 = matrix1.M11 / matrix2.M11;
            result.M12 = matrix1.M12 / matrix2.M12;
            result.M21 = matrix1.M21 / matrix2.M21;
            result.M22 = matrix1.M22 / matrix2.M22;
            return result;
        }

        /// <summary>
        /// Performs matrix division.
        /// </summary>
        /// <param name="matrix1">Left matrix to divide.</param>
        /// <param name="matrix2">Right matrix to divide.</param>
        /// <param name="result">The result of matrix division.</param>
        public static void Divide(ref Matrix2D matrix1, ref Matrix2D matrix2, out Matrix2D result)
        {
            // Element by element with no cross reads, so result may be the same variable as either
            // input.
            result.M11 = matrix1.M11 / matrix2.M11;
            result.M12 = matrix1.M12 / matrix2.M12;
            result.M21 = matrix1.M21 / matrix2.M21;
            result.M22 = matrix1.M22 / matrix2.M22;
        }

        /// <summary>
        /// Performs scalar division on a matrix.
        /// </summary>
        /// <param name="matrix">Left matrix to divide.</param>
        /// <param name="divider">Divisor scalar.</param>
        /// <returns>The result of matrix division by a scalar.</returns>
        public static Matrix2D Divide(Matrix2D matrix, double divider)
        {
            // Reciprocal first, the same as the scalar division operator. Keep the two in step so
            // both spellings give identical bits.
            double num = 1.0 / divider;
            Matrix2D result;
            result.M11 = matrix.M11 * num;
            result.M12 = matrix.M12 * num;
            result.M21 = matrix.M21 * num;
            result.M22 = matrix.M22 * num;
            return result;
        }

        /// <summary>
        /// Performs scalar division on a matrix.
        /// </summary>
        /// <param name="matrix">Source matrix.</param>
        /// <param name="divider">Value to divide by.</param>
        /// <param name="result">The result of matrix division by a scalar.</param>
        public static void Divide(ref Matrix2D matrix, double divider, out Matrix2D result)
        {
            // Element by element, so result may be the same variable as matrix.
            double num = 1.0 / divider;
            result.M11 = matrix.M11 * num;
            result.M12 = matrix.M12 * num;
            result.M21 = matrix.M21 * num;
            result.M22 = matrix.M22 * num;
        }

        /// <summary>
        /// Performs a linear interpolation between two matrices.
        /// </summary>
        /// <param name="matrix1">Start matrix.</param>
        /// <param name="matrix2">End matrix.</param>
        /// <param name="amount">Value between 0 and 1 indicating the weight of the second source matrix.</param>
        /// <returns>The result of linear interpolation of the specified matrices.</returns>
        public static Matrix2D Lerp(Matrix2D matrix1, Matrix2D matrix2, double amount)
        {
            Matrix2D result;
            // Elements are interpolated independently, so a blend of two rotations is generally
            // not a rotation. Halfway between CreateRotation(0) and CreateRotation(π) is the zero
            // matrix. Amount is not clamped, so values outside [0, 1] extrapolate.
            result.M11 = matrix1.M11 + (matrix2.M11 - matrix1.M11) * amount;
            result.M12 = matrix1.M12 + (matrix2.M12 - matrix1.M12) * amount;
            result.M21 = matrix1.M21 + (matrix2.M21 - matrix1.M21) * amount;
            result.M22 = matrix1.M22 + (matrix2.M22 - matrix1.M22) * amount;
            return result;
        }

        /// <summary>
        /// Performs a linear interpolation between two matrices.
        /// </summary>
        /// <param name="matrix1">Start matrix.</param>
        /// <param name="matrix2">End matrix.</param>
        /// <param name="amount">Value between 0 and 1 indicating the weight of the second source matrix.</param>
        /// <param name="result">The result of linear interpolation of the specified matrices.</param>
        public static void Lerp(ref Matrix2D matrix1, ref Matrix2D matrix2, double amount, out Matrix2D result)
        {
            // No element reads another position, so result may be the same variable as either
            // input.
            result.M11 = matrix1.M11 + (matrix2.M11 - matrix1.M11) * amount;
            result.M12 = matrix1.M12 + (matrix2.M12 - matrix1.M12) * amount;
            result.M21 = matrix1.M21 + (matrix2.M21 - matrix1.M21) * amount;
            result.M22 = matrix1.M22 + (matrix2.M22 - matrix1.M22) * amount;
        }

        /// <summary>
        /// Performs matrix multiplication.
        /// </summary>
        /// <param name="matrix1">Left matrix to multiply.</param>
        /// <param name="matrix2">Right matrix to multiply.</param>
        /// <returns>The result of matrix multiplication.</returns>
        public static Matrix2D Multiply(Matrix2D matrix1, Matrix2D matrix2)
        {
            Matrix2D result;
            result.M11 = matrix1.M11 * matrix2.M11 + matrix1.M12 * matrix2.M21;
            result.M12 = matrix1.M11 * matrix2.M12 + matrix1.M12 * matrix2.M22;
            result.M21 = matrix1.M21 * matrix2.M11 + matrix1.M22 * matrix2.M21;
            result.M22 = matrix1.M21 * matrix2.M12 + matrix1.M22 * matrix2.M22;
            return result;
        }

        /// <summary>
        /// Performs matrix multiplication.
        /// </summary>
        /// <param name="matrix1">Left matrix to multiply.</param>
        /// <param name="matrix2">Right matrix to multiply.</param>
        /// <param name="result">The result of matrix multiplication.</param>
        public static void Multiply(ref Matrix2D matrix1, ref Matrix2D matrix2, out Matrix2D result)
        {
            // All four products go into locals before anything is written. result may be the same
            // variable as matrix1 or matrix2, and writing result.M11 first would change an input
            // that the later products still read.
            double m11 = matrix1.M11 * matrix2.M11 + matrix1.M12 * matrix2.M21;
            double m12 = matrix1.M11 * matrix2.M12 + matrix1.M12 * matrix2.M22;
            double m21 = matrix1.M21 * matrix2.M11 + matrix1.M22 * matrix2.M21;
            double m22 = matrix1.M21 * matrix2.M12 + matrix1.M22 * matrix2.M22;
            result.M11 = m11;
            result.M12 = m12;
            result.M21 = m21;
            result.M22 = m22;
        }

        /// <summary>
        /// Performs matrix multiplication with a scalar.
        /// </summary>
        /// <param name="matrix">Matrix to scale.</param>
        /// <param name="scaleFactor">Scalar value.</param>
        /// <returns>The result of matrix-times-scalar multiplication.</returns>
        public static Matrix2D Multiply(Matrix2D matrix, double scaleFactor)
        {
            Matrix2D result;
            result.M11 = matrix.M11 * scaleFactor;
            result.M12 = matrix.M12 * scaleFactor;
            result.M21 = matrix.M21 * scaleFactor;
            result.M22 = matrix.M22 * scaleFactor;
            return result;
        }

        /// <summary>
        /// Performs matrix multiplication with a scalar.
        /// </summary>
        /// <param name="matrix">Matrix to scale.</param>
        /// <param name="scaleFactor">Scalar value.</param>
        /// <param name="result">The result of matrix-times-scalar multiplication.</param>
        public static void Multiply(ref Matrix2D matrix, double scaleFactor, out Matrix2D result)
        {
            // Element by element, so result may be the same variable as matrix.
            result.M11 = matrix.M11 * scaleFactor;
            result.M12 = matrix.M12 * scaleFactor;
            result.M21 = matrix.M21 * scaleFactor;
            result.M22 = matrix.M22 * scaleFactor;
        }

        /// <summary>
        /// Returns a matrix that contains the negative values of another matrix.
        /// </summary>
        /// <param name="matrix">Source matrix.</param>
        /// <returns>The result of unary negation the matrix.</returns>
        public static Matrix2D Negate(Matrix2D matrix)
        {
            Matrix2D result;
            result.M11 = -matrix.M11;
            result.M12 = -matrix.M12;
            result.M21 = -matrix.M21;
            result.M22 = -matrix.M22;
            return result;
        }

        /// <summary>
        /// Returns a matrix that contains the negative values of another matrix.
        /// </summary>
        /// <param name="matrix">Matrix to negate.</param>
        /// <param name="result">The negated matrix.</param>
        public static void Negate(ref Matrix2D matrix, out Matrix2D result)
        {
            // Element by element, so result may be the same variable as matrix.
            result.M11 = -matrix.M11;
            result.M12 = -matrix.M12;
            result.M21 = -matrix.M21;
            result.M22 = -matrix.M22;
        }

        /// <summary>
        /// Performs matrix subtraction.
        /// </summary>
        /// <param name="matrix1">Matrix to subtract from.</param>
        /// <param name="matrix2">Matrix to subtract.</param>
        /// <returns>Result of matrix subtraction.</returns>
        public static Matrix2D Subtract(Matrix2D matrix1, Matrix2D matrix2)
        {
            Matrix2D result;
            result.M11 = matrix1.M11 - matrix2.M11;
            result.M12 = matrix1.M12 - matrix2.M12;
            result.M21 = matrix1.M21 - matrix2.M21;
            result.M22 = matrix1.M22 - matrix2.M22;
            return result;
        }

        /// <summary>
        /// Performs matrix subtraction.
        /// </summary>
        /// <param name="matrix1">Matrix to subtract from.</param>
        /// <param name="matrix2">Matrix to subtract.</param>
        /// <param name="result">Result of matrix subtraction.</param>
        public static void Subtract(ref Matrix2D matrix1, ref Matrix2D matrix2, out Matrix2D result)
        {
            // Element by element, so result may be the same variable as either input.
            result.M11 = matrix1.M11 - matrix2.M11;
            result.M12 = matrix1.M12 - matrix2.M12;
            result.M21 = matrix1.M21 - matrix2.M21;
            result.M22 = matrix1.M22 - matrix2.M22;
        }

        /// <summary>
        /// Transforms a 2D vector by the given Matrix.
        /// </summary>
        /// <param name="value">The matrix to transform by.</param>
        /// <param name="vector">The vector to transform.</param>
        /// <returns>The transformed vector.</returns>
        public static Vector2D Transform(Matrix2D value, Vector2D vector)
        {
            if (vector.IsNaN)
            {
                return vector;
            }

            return new Vector2D(
                value.M11 * vector.X + value.M12 * vector.Y.ValueNaNAware(),
                value.M21 * vector.X.ValueNaNAware() + value.M22 * vector.Y);
        }

        /// <summary>
        /// Transforms a 2D vector by the given Matrix.
        /// </summary>
        /// <param name="value">The matrix to transform by.</param>
        /// <param name="vector">The vector to transform.</param>
        /// <param name="result">The transformed vector.</param>
        public static void Transform(ref Matrix2D value, ref Vector2D vector, out Vector2D result)
        {
            if (vector.IsNaN)
            {
                result = vector;
                return;
            }

            result.X = value.M11 * vector.X + value.M12 * vector.Y.ValueNaNAware();
            result.Y = value.M21 * vector.X.ValueNaNAware() + value.M22 * vector.Y;
        }

        /// <summary>
        /// Returns a matrix that is the result of transposing the given matrix.
        /// </summary>
        /// <param name="matrix">The matrix to transpose.</param>
        /// <returns>The tranpose of the given matrix.</returns>
        public static Matrix2D Transpose(Matrix2D matrix)
        {
            Matrix2D result;
            // Only the off-diagonal elements swap; the diagonal stays in place.
            result.M11 = matrix.M11;
            result.M12 = matrix.M21;
            result.M21 = matrix.M12;
            result.M22 = matrix.M22;
            return result;
        }

        /// <summary>
        /// Returns a matrix that is the result of transposing the given matrix.
        /// </summary>
        /// <param name="matrix">The matrix to transpose.</param>
        /// <param name="result">The transpose of the given matrix.</param>
        public static void Transpose(ref Matrix2D matrix, out Matrix2D result)
        {
            // The elements are copied into locals first because result may be the same variable as
            // matrix. Writing result.M12 directly would overwrite M12 before it is read for
            // result.M21.
            double m11 = matrix.M11;
            double m12 = matrix.M12;
            double m21 = matrix.M21;
            double m22 = matrix.M22;
            result.M11 = m11;
            result.M12 = m21;
            result.M21 = m12;
            result.M22 = m22;
        }

        /// <summary>
        /// Return the determinant of this matrix.
        /// </summary>
        /// <returns>The determinant of this matrix.</returns>
        public double Determinant()
        {
            // Computes M11·M22 − M12·M21. A rotation gives 1 up to rounding, CreateScale(2, 3)
            // gives 6, and 0 means the matrix has no inverse.
            return this.M11 * this.M22 - this.M12 * this.M21;
        }

        /// <summary>
        /// <see cref="System.Object.Equals(object)"/>.
        /// </summary>
        /// <param name="obj">Another object to check equality to.</param>
        /// <returns> true if obj equals the current object; false otherwise.</returns>
        public override bool Equals(object obj)
        {
            bool result = false;
            // A null argument or any other type returns false. A boxed Matrix2D is unboxed and
            // compared with the tolerance rule.
            if (obj is Matrix2D)
            {
                result = this.Equals((Matrix2D)obj);
            }

            return result;
        }

        /// <summary>
        /// Tests for equality among two objects.
        /// </summary>
        /// <param name="other">The ther matrix to check.</param>
        /// <returns>true if this have same value as other; false otherwise.</returns>
        /// <remarks>This checks to see whether either value is numerically equal to NaN. We accept this.</remarks>
        public bool Equals(Matrix2D other)
        {
            // This is a tolerance comparison, not exact bit equality. Two matrices that differ
            // slightly can compare equal, and GetHashCode must agree for them when matrices are
            // used as dictionary keys.
            return AlmostEqualNaNAware(this, other);
        }

        /// <summary>
        /// Gets a hash code for this object.
        /// </summary>
        /// <returns>Hash code for this object.</returns>
        public override int GetHashCode()
        {
            // The hash is the sum of the per-element hashes, so it ignores element order. A matrix
            // and its transpose always hash the same, and equal hashes do not imply equal
            // matrices.
            return MathPrecision.GetHashCodeWithError(this.M11) + MathPrecision.GetHashCodeWithError(this.M12)
                   + MathPrecision.GetHashCodeWithError(this.M21) + MathPrecision.GetHashCodeWithError(this.M22);
        }

        /// <summary>
        /// Gets a string representation of the current matrix.
        /// </summary>
        /// <returns>A string representation of the current matrix.</returns>
        public override string ToString()
        {
            // Uses the current culture, so decimal separators change with the thread's culture and
            // the text is not meant for invariant parsing. The doubled braces produce literal
            // braces; Identity prints as "{ {M11:1 M12:0} {M21:0 M22:1} }".
            CultureInfo currentCulture = CultureInfo.CurrentCulture;
            return string.Concat(
                "{ ", string.Format(currentCulture, "{{M11:{0} M12:{1}}} ", this.M11.ToString(currentCulture), this.M12.ToString(currentCulture)),
                string.Format(currentCulture, "{{M21:{0} M22:{1}}} ", this.M21.ToString(currentCulture), this.M22.ToString(currentCulture)), "}");
        }

        #endregion
    }
}
