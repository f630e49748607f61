using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Geomatics.Math
{
    /// <summary>
    /// Averages the positions of technical points that share a point id (managed form of the C++/CLI
    /// PointAveraging, whose averaging ran in the native average manager).
    /// </summary>
    /// <remarks>
    /// The contributors are brought into the coordinate system of the first usable contributor
    /// (through <see cref="CoordinateConversion"/> when set), weighted by their precision (or equally
    /// with fixed weights) and averaged; contributors farther from the average than the tolerances
    /// flag the result with <see cref="TechnicalPointFlags.AveragingLimitExceeded"/> bits.
    /// </remarks>
    public sealed class PointAveraging : IDisposable
    {
        private readonly double tolerancePosition;
        private readonly double toleranceHeight;
        private readonly bool useFixedWeights;

        /// <summary>
        /// Initializes a new instance of <see cref="PointAveraging"/>.
        /// </summary>
        /// <param name="transformationSetEvaluator">The set of transformations of the project (the native manager's converter); contributors are converted through <see cref="CoordinateConversion"/>.</param>
        /// <param name="tolerancePosition">Maximum 2D distance in meters of a contributor from the average.</param>
        /// <param name="toleranceHeight">Maximum height difference in meters of a contributor from the average.</param>
        /// <param name="useFixedWeights">True for equal weights, false for precision based weights.</param>
        public PointAveraging(ITransformationSetEvaluator transformationSetEvaluator, double tolerancePosition, double toleranceHeight, bool useFixedWeights)
        {
            this.tolerancePosition = tolerancePosition;
            this.toleranceHeight = toleranceHeight;
            this.useFixedWeights = useFixedWeights;
        }

        /// <summary>
        /// Gets or sets the conversion of a contributor into the target coordinate system.
        /// </summary>
        public Func<ICoordinateReferenceSystem, IAveragePoint, IPosition> CoordinateConversion { get; set; }

        /// <summary>
        /// Calculates the average position of <paramref name="technicalPoints"/>.
        /// </summary>
        /// <returns>True when at least one contributor gave a usable position.</returns>
        public bool CalculateAveragePosition(IEnumerable<ITechnicalPoint> technicalPoints, out IPosition averagePosition, out DateTime averageDateTime,
            out IDataSource averageDataSource, out TechnicalPointFlags averagedPointFlags, out IList<IAveragePoint> averagePoints)
        {
            averagePosition = null;
            averageDateTime = new DateTime(0);
            averageDataSource = null;
            averagedPointFlags = TechnicalPointFlags.None;
            averagePoints = technicalPoints?
                .Where(tp => tp != null && !tp.IgnoreForAveraging())
                .Select(tp => (IAveragePoint)new AveragePoint { TechnicalPoint = tp, AveragingUsage = tp.AveragingUsage, HomogenizedPosition = new Position(tp.Position) })
                .ToList();
            if (averagePoints == null || averagePoints.Count == 0)
            {
                averagePoints = null;
                return false;
            }

            var used = averagePoints.Where(p => !p.TechnicalPoint.IsAveragingUsageForceExclude()).ToList();
            foreach (var point in averagePoints.Except(used))
                point.AveragingStatus = AveragingStatus.ExcludedFromCalculation;

            // The first usable contributor gives the target system; the others are converted into it.
            var targetCrs = used.Select(p => p.TechnicalPoint.Position?.CRS).FirstOrDefault(crs => crs != null);
            foreach (var point in used.ToList())
            {
                var position = CoordinateConversion != null ? CoordinateConversion(targetCrs, point) : new Position(point.TechnicalPoint.Position);
                if (position == null || !position.HasXYOrZ()
                    || (targetCrs != null && position.CRS != null && !position.CRS.IsVertical() && !targetCrs.GeodeticDatumAndCoordinateSystemEquals(position.CRS)))
                {
                    point.AveragingStatus = AveragingStatus.ConversionImpossible;
                    used.Remove(point);
                    continue;
                }
                point.HomogenizedPosition = position;
            }
            if (used.Count == 0)
                return false;

            double x = 0, y = 0, z = 0, weightXY = 0, weightZ = 0;
            foreach (var point in used)
            {
                var position = point.HomogenizedPosition;
                if (!double.IsNaN(position.X) && !double.IsNaN(position.Y) && (point.AveragingUsage & AveragingUsage.ExcludePosition) == 0)
                {
                    var w = Weight(position, position.Quality?.Q11 + position.Quality?.Q22);
                    x += w * position.X;
                    y += w * position.Y;
                    weightXY += w;
                }
                if (!double.IsNaN(position.Z) && (point.AveragingUsage & AveragingUsage.ExcludeHeight) == 0)
                {
                    var w = Weight(position, position.Quality?.Q33);
                    z += w * position.Z;
                    weightZ += w;
                }
            }
            x = weightXY > 0 ? x / weightXY : double.NaN;
            y = weightXY > 0 ? y / weightXY : double.NaN;
            z = weightZ > 0 ? z / weightZ : double.NaN;

            foreach (var point in used)
            {
                var position = point.HomogenizedPosition;
                point.DX = position.X - x;
                point.DY = position.Y - y;
                point.DZ = point.HeightDifference = position.Z - z;
                point.HorizontalDistance = System.Math.Sqrt(point.DX * point.DX + point.DY * point.DY);
                var status = AveragingStatus.None;
                if (point.HorizontalDistance > tolerancePosition)
                {
                    status |= AveragingStatus.PositionOutOfTolerance;
                    averagedPointFlags |= TechnicalPointFlags.AveragingPositionLimitExceeded;
                }
                else if (!double.IsNaN(point.HorizontalDistance))
                    status |= AveragingStatus.PositionValid;
                if (System.Math.Abs(point.HeightDifference) > toleranceHeight)
                {
                    status |= AveragingStatus.HeightOutOfTolerance;
                    averagedPointFlags |= TechnicalPointFlags.AveragingHeightLimitExceeded;
                }
                else if (!double.IsNaN(point.HeightDifference))
                    status |= AveragingStatus.HeightValid;
                point.AveragingStatus = status;
            }

            // The average carries the time and data source of the latest contributor.
            var latest = used.Select(p => p.TechnicalPoint).OrderBy(tp => tp.DateTime).Last();
            averageDateTime = latest.DateTime;
            averageDataSource = (latest as IGroupable)?.DataSource;
            averagePosition = new Position(targetCrs, x, y, z, double.IsNaN(z) ? DimensionKind.XY : double.IsNaN(x) ? DimensionKind.Z : DimensionKind.XYZ);
            return true;
        }

        /// <summary>
        /// The weight of a coordinate: 1 with fixed weights or without a precision, else the inverse variance.
        /// </summary>
        private double Weight(IPosition position, double? cofactor)
        {
            var variance = position.Quality == null ? double.NaN : position.Quality.MeanError * position.Quality.MeanError * (cofactor ?? double.NaN);
            return useFixedWeights || double.IsNaN(variance) || variance <= 0 ? 1.0 : 1.0 / variance;
        }

        /// <summary>
        /// Releases nothing: the averaging holds no native resources.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
