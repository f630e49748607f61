using System;
using System.Runtime.CompilerServices;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.Tps
{
  /// <summary>
  /// Provides load and compute methods related to general station quality assessment.
  /// </summary>
  public static class TpsQualityNumerics
  {
    /// <summary>
    /// Computes the standard deviation of a coordinate quality for the combined
    /// horizontal position (x, y) and the height h.
    /// </summary>
    /// <param name="meanValue">The mean measurement precision.</param>
    /// <param name="quality">The variance covariance matrix.</param>
    /// <param name="standardDeviationPosition">The standard deviation for the combined 
    /// horizontal position (x, y).</param>
    /// <param name="standardDeviationHeight">The standard deviation for the height h.</param>
    /// <param name="standardDeviationPositionAndHeight">The standard deviation for the combined horizontal position and the height (x, y, h).</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ComputeCoordinateQuality(double meanValue, double[] quality, out double standardDeviationPosition,
      out double standardDeviationHeight, out double standardDeviationPositionAndHeight)
    {
      // Weights (1, 1, 0) select x and y together, so the result includes 2 * q(3), the x/y
      // covariance, not just the two variances.
      standardDeviationPosition = TpsQualityNumerics.ComputeStandardDeviation(1.0, 1.0, 0.0, meanValue,
        quality); // sqrt( x*x + y*y  );
      // Weight on z only reads q(8), so the height figure is sqrt(q(8)) * meanValue.
      standardDeviationHeight = TpsQualityNumerics.ComputeStandardDeviation(0.0, 0.0, 1.0, meanValue, quality); // sqrt(   z*z );
      // All three weights are 1, so every covariance term q(3), q(6) and q(7) enters twice. For
      // example, diagonal 1, 1, 1 with zero covariances and meanValue 2 gives sqrt(3) * 2 = 3.46.
      standardDeviationPositionAndHeight = TpsQualityNumerics.ComputeStandardDeviation(1.0, 1.0, 1.0, meanValue, quality); // sqrt( x*x + y*y + z*z );
    }

    /// <summary>
    /// Computes the standard deviation of a coordinate quality <see href="IGeometry.3d"><paramref name="position"/></see> for the combined
    /// horizontal position (x, y) and the height h.
    /// </summary>
    /// <param name="position">The coordinate quality object.</param>
    /// <param name="standardDeviationPosition">The standard deviation <see href="IGeometry.3d"><paramref name="position"/></see> for the combined 
    /// horizontal position (x, y).</param>
    /// <param name="standardDeviationHeight">The standard deviation <see href="IGeometry.3d"><paramref name="position"/></see> for the height h.</param>
    /// <param name="standardDeviationPositionAndHeight">The standard deviation for the combined horizontal position and the height (x, y, h).</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ComputeCoordinateQuality(IPosition position, out double standardDeviationPosition, out double standardDeviationHeight,
      out double standardDeviationPositionAndHeight)
    {
      // This overload reads variances from the position object and has no meanValue scaling,
      // unlike the array overload.
      double variancePosition = position.Variance.TotalPosition;
      double varianceHeight = position.Variance.Height;
      double covariance = position.Covariance.Height.X;
      standardDeviationPosition = System.Math.Sqrt(variancePosition);
      standardDeviationHeight = System.Math.Sqrt(varianceHeight);
      // Variance of a sum: var(a + b) = var(a) + 2 cov(a, b) + var(b). With 4 + 2*1 + 5 the result
      // is sqrt(11) = 3.32. A negative sum gives NaN.
      standardDeviationPositionAndHeight = System.Math.Sqrt(variancePosition + 2 * covariance + varianceHeight);
    }

    /// <summary>
    /// Computes the standard deviation of the coordinate quality for each component, i.e x, y and z.
    /// </summary>
    /// <param name="meanValue">The mean precision.</param>
    /// <param name="quality">The variance covariance matrix.</param>
    /// <param name="standardDeviationX">The standard deviation of the x coordinate.</param>
    /// <param name="standardDeviationY">The standard deviation of the y coordinate.</param>
    /// <param name="standardDeviationZ">The standard deviation of the z coordinate.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ComputeStandardDeviations(double meanValue, double[] quality, out double standardDeviationX,
      out double standardDeviationY, out double standardDeviationZ)
    {
      // The inner call gets a scale of 1.0 and meanValue is applied outside, so the result is the
      // same as passing meanValue directly.
      standardDeviationX = meanValue * TpsQualityNumerics.ComputeStandardDeviation(1.0, 0.0, 0.0, 1.0, quality);
      standardDeviationY = meanValue * TpsQualityNumerics.ComputeStandardDeviation(0.0, 1.0, 0.0, 1.0, quality);
      standardDeviationZ = meanValue * TpsQualityNumerics.ComputeStandardDeviation(0.0, 0.0, 1.0, 1.0, quality);
    }

    /// <summary>
    /// Computes the standard deviation of the coordinate quality <see href="IGeometry.3d"><paramref name="position"/></see> for each component, i.e x, y and z.
    /// </summary>
    /// <param name="position">The coordinate quality object.</param>
    /// <param name="standardDeviationX">The standard deviation of the x coordinate of the <see href="IGeometry.3d"><paramref name="position"/></see>.</param>
    /// <param name="standardDeviationY">The standard deviation of the y coordinate of the <see href="IGeometry.3d"><paramref name="position"/></see>.</param>
    /// <param name="standardDeviationZ">The standard deviation of the z coordinate of the <see href="IGeometry.3d"><paramref name="position"/></see>.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ComputeStandardDeviations(IPosition position, out double standardDeviationX, out double standardDeviationY,
      out double standardDeviationZ)
    {
      // These are plain square roots of the stored variances. A negative variance yields NaN
      // rather than an exception.
      standardDeviationX = System.Math.Sqrt(position.Variance.X);
      standardDeviationY = System.Math.Sqrt(position.Variance.Y);
      standardDeviationZ = System.Math.Sqrt(position.Variance.Height);
    }

    /// <summary>
    /// Computes a standard deviation of the coordinate quality for the x, y and z components.
    /// </summary>
    /// <param name="x">The x component of the coordinate quality.</param>
    /// <param name="y">The y component of the coordinate quality.</param>
    /// <param name="z">The z component of the coordinate quality.</param>
    /// <param name="meanValue">The mean precision.</param>
    /// <param name="quality">The variance covariance matrix.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double ComputeStandardDeviation(double x, double y, double z, double meanValue, double[] quality)
    {
      // This is the only argument check here. An array shorter than nine elements throws
      // IndexOutOfRangeException when the indices are read.
      if (null == quality)
      {
        throw new ArgumentNullException(nameof(quality));
      }

      // Variance-covariance matrix S is in ascii format given by rows, i.e. row1 row2 row3:
      // S = | q(0) q(1) q(2) |                  | x |
      //     | q(3) q(4) q(5) |   s = sqrt( |x, y ,z| * S * | y | );
      //     | q(6) q(7) q(8) |                  | z |

      double s =
        x * x * quality[0] +
        y * y * quality[4] +
        z * z * quality[8] +

        2 * (
          y * x * quality[3] +
          z * x * quality[6] +
          z * y * quality[7]
        );

      // Only the lower off-diagonal entries q(3), q(6) and q(7) are read, so the matrix must be
      // symmetric for this to equal x'Sx. For example, x = y = 1, z = 0 with q(0) = 4, q(4) = 9
      // and q(3) = 0 gives sqrt(13) = 3.61. A negative quadratic form returns NaN.
      s = System.Math.Sqrt(s);
      // The scale is applied after the root. With meanValue 2 the example above becomes 7.21, and
      // meanValue 0 always returns 0.
      s *= meanValue;
      return s;
    }

    /// <summary>
    /// Computes a standard deviation of the 3d coordinate quality <see href="IGeometry.3d"><paramref name="position"/></see>.
    /// </summary>
    /// <param name="position">The coordinate quality object.</param>
    /// <returns>A standard deviation of the 3d coordinate quality <see href="IGeometry.3d"><paramref name="position"/></see>.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double CalculateStandardDeviation(IPosition position)
    {
      // The result is sqrt(TotalPosition + the three Height covariance components). With variance
      // 9 and covariances 1, 2 and 4 it gives sqrt(16) = 4.
      double variance = position.Variance.TotalPosition;
      double covarianceSum = 0.0;

      covarianceSum += position.Covariance.Height.X;
      covarianceSum += position.Covariance.Height.Y;
      covarianceSum += position.Covariance.Height.Z;
      return System.Math.Sqrt(variance + covarianceSum);
    }

    /// <summary>
    /// Provides a square matrix N, where individual elements indicate
    /// the dependency between the full coordinate quality vectors p and their index i and j.
    /// Units: -1, 1 or 0
    /// </summary>
    /// <param name="meanValue">The mean precision.</param>
    /// <param name="covarianceMatrix">The variance-covariance matrix of a coordinate quality container.</param>
    /// <returns>A correlation matrix result.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double[] CovarianceToCorrelationMatrix(double meanValue, double[] covarianceMatrix)
    {
      // Based on Q (Variance-covariance matrix) calculate the correlation matrix:
      // Ascii format: row1 row2 row3;
      // Q = | q(0) q(1) q(2) |         | r(0) r(1) r(2) |
      //     | q(3) q(4) q(5) |   N  =  | r(3) r(4) r(5) |,
      //     | q(6) q(7) q(8) |         | r(6) r(7) r(8) |

      double[] correlationMatrix = new double[covarianceMatrix.Length];
      // These are initialised only to be overwritten below. A null covarianceMatrix has already
      // thrown NullReferenceException at the Length read above.
      double sx = 0.0;
      double sy = 0.0;
      double sz = 0.0;

      // Matrix N, squre of sigmas:
      sx = System.Math.Sqrt(covarianceMatrix[0]);
      sy = System.Math.Sqrt(covarianceMatrix[4]);
      sz = System.Math.Sqrt(covarianceMatrix[8]);

      // This scaling cancels against the meanValue^2 factor applied to the covariances below, so
      // each off-diagonal is q(i) / sqrt(q(a) * q(b)).
      sx *= meanValue;
      sy *= meanValue;
      sz *= meanValue;

      // The diagonal is set to 1 without computing it. A zero variance on the diagonal makes the
      // matching off-diagonals infinite or NaN instead of throwing.
      correlationMatrix[0] = 1.0;
      // With meanValue 1, q(0) = 4, q(4) = 9 and q(1) = 3, the result is 3 / (2 * 3) = 0.5.
      correlationMatrix[1] = covarianceMatrix[1] * meanValue * meanValue / (sx * sy);
      correlationMatrix[2] = covarianceMatrix[2] * meanValue * meanValue / (sx * sz);
      correlationMatrix[3] = covarianceMatrix[3] * meanValue * meanValue / (sy * sx);
      correlationMatrix[4] = 1.0;
      correlationMatrix[5] = covarianceMatrix[5] * meanValue * meanValue / (sy * sz);
      correlationMatrix[6] = covarianceMatrix[6] * meanValue * meanValue / (sz * sx);
      correlationMatrix[7] = covarianceMatrix[7] * meanValue * meanValue / (sz * sy);
      correlationMatrix[8] = 1.0;
      return correlationMatrix;
    }
  }
}
