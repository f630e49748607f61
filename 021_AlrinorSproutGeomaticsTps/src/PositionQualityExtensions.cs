namespace Alrinor.Sprout.Geomatics.Tps
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Math;

    /// <summary>
    /// Variances and covariances of a position: its quality's cofactors times the squared mean
    /// error.
    /// </summary>
    internal static class PositionQualityExtensions
    {
        extension(IPosition position)
        {
            internal PositionVariance Variance => new PositionVariance(position.Quality);

            internal PositionCovariance Covariance => new PositionCovariance(position.Quality);
        }
    }

    /// <summary>
    /// The variances of a position: x, y, the horizontal position (x plus y) and the height.
    /// </summary>
    internal readonly struct PositionVariance
    {
        internal PositionVariance(IQuality quality)
        {
            double variance = quality == null ? double.NaN : quality.MeanError * quality.MeanError;
            X = quality == null ? double.NaN : variance * quality.Q11;
            Y = quality == null ? double.NaN : variance * quality.Q22;
            TotalPosition = quality == null ? double.NaN : variance * (quality.Q11 + quality.Q22);
            Height = quality == null ? double.NaN : variance * quality.Q33;
        }

        internal double X { get; }

        internal double Y { get; }

        internal double TotalPosition { get; }

        internal double Height { get; }
    }

    /// <summary>
    /// The covariances of the height with x, y and itself.
    /// </summary>
    internal readonly struct PositionCovariance
    {
        internal PositionCovariance(IQuality quality)
        {
            double variance = quality == null ? double.NaN : quality.MeanError * quality.MeanError;
            Height = quality == null
                ? Vector3D.NaN
                : new Vector3D(variance * quality.Q13, variance * quality.Q23, variance * quality.Q33);
        }

        internal Vector3D Height { get; }
    }
}
