/*
 * Wraps a time series point result for display from a perspective, exposing its statistics as
 * vectors and as single ordinates. The constructor fixes the coordinate order once, and each
 * ordinate property reads the wrapped statistics on every call, choosing X or Y from that order.
 * The kernel result is read from the perspective's catalog only on first access and then cached.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Extended.Analysis
{
    /// <summary>
    /// Represents model information about the result of a time series point.
    /// </summary>
    public class ExtendedTimeSeriesPointResult : ExtendedDomainObject
    {
        #region private fields

        /// <summary>
        /// Fixed at construction and decides whether X or Y is the first ordinate.
        /// </summary>
        private readonly CoordinateOrder coordinateOrder;

        /// <summary>
        /// Lazy-cashed value for <see cref="TimeSeriesPointKernelResult"/>.
        /// </summary>
        private readonly Lazy<ITimeSeriesPointKernelResult> timeSeriesPointKernelResult;

        /// <summary>
        /// This field contains the <see cref="TimeSeriesPointResult"/>.
        /// </summary>
        private readonly ITimeSeriesPointResult timeSeriesPointResult;

        #endregion private fields

        /// <summary>
        /// The result seen from a perspective: its ordinates follow the perspective's coordinate order, and the kernel result is read
        /// from the perspective's catalog on first use (142's time-series result rows call it).
        /// </summary>
        public ExtendedTimeSeriesPointResult(ITimeSeriesPointResult timeSeriesPointResult, Alrinor.Sprout.Workspace.IPerspective perspective)
            : base(perspective)
        {
            this.timeSeriesPointResult = timeSeriesPointResult ?? throw new ArgumentNullException(nameof(timeSeriesPointResult));
            // Falls back to EastingNorthing when the perspective or its ordinate provider is null.
            this.coordinateOrder = perspective?.OrdinateProvider?.CoordinateOrder ?? CoordinateOrder.EastingNorthing;
            // Defers the catalog read until the kernel result is first requested; Lazy then caches
            // that value, null included, for every later access.
            this.timeSeriesPointKernelResult = new Lazy<ITimeSeriesPointKernelResult>(CreateTimeSeriesPointKernelResult);
        }

        #region public properties

        /// <summary>
        /// Missing statistics give NaN, so every ordinate derived from this is NaN as well.
        /// </summary>
        public Vector3D Average => TimeSeriesPointResult.Statistics?.Average ?? Vector3D.NaN;

        /// <summary>
        /// In these vectors X holds northing and Y holds easting.
        /// </summary>
        public double AverageEasting => Average.Y;

        /// <summary>
        /// With EastingNorthing, an average of X=5000, Y=2000 gives first ordinate 2000 (easting)
        /// and second 5000; otherwise the two swap.
        /// </summary>
        public double AverageFirstOrdinate => coordinateOrder == CoordinateOrder.EastingNorthing ? Average.Y : Average.X;

        public double AverageNorthing => Average.X;

        public double AverageSecondOrdinate => coordinateOrder == CoordinateOrder.EastingNorthing ? Average.X : Average.Y;

        public double AverageThirdOrdinate => Average.Z;

        public Vector3D RootMeanSquareError => TimeSeriesPointResult.Statistics?.RootMeanSquareError ?? Vector3D.NaN;

        public double RootMeanSquareErrorEasting => RootMeanSquareError.Y;

        public double RootMeanSquareErrorFirstOrdinate => coordinateOrder == CoordinateOrder.EastingNorthing ? RootMeanSquareError.Y : RootMeanSquareError.X;

        public double RootMeanSquareErrorNorthing => RootMeanSquareError.X;

        public double RootMeanSquareErrorSecondOrdinate => coordinateOrder == CoordinateOrder.EastingNorthing ? RootMeanSquareError.X : RootMeanSquareError.Y;

        public double RootMeanSquareErrorThirdOrdinate => RootMeanSquareError.Z;

        public Vector3D StandardDeviation => TimeSeriesPointResult.Statistics?.StandardDeviation ?? Vector3D.NaN;

        public double StandardDeviationEasting => StandardDeviation.Y;

        public double StandardDeviationFirstOrdinate => coordinateOrder == CoordinateOrder.EastingNorthing ? StandardDeviation.Y : StandardDeviation.X;

        public double StandardDeviationNorthing => StandardDeviation.X;

        public double StandardDeviationSecondOrdinate => coordinateOrder == CoordinateOrder.EastingNorthing ? StandardDeviation.X : StandardDeviation.Y;

        public double StandardDeviationThirdOrdinate => StandardDeviation.Z;

        public ITimeSeriesPointKernelResult TimeSeriesPointKernelResult => timeSeriesPointKernelResult.Value;

        public ITimeSeriesPointResult TimeSeriesPointResult => timeSeriesPointResult;

        #endregion public properties

        #region private methods

        /// <summary>
        /// Runs at most once, through the Lazy field.
        /// </summary>
        private ITimeSeriesPointKernelResult CreateTimeSeriesPointKernelResult()
        {
            // Keeps the read operation open only while TryGetResult runs, then disposes it.
            using (var readOperation = Perspective.Catalog.BeginRead())
            {
                // A failed lookup yields null, which stays cached and is not tried again.
                return TimeSeriesPointResult.TryGetResult(readOperation, out TimeSeriesPointKernelResult result) ? result : null;
            }
        }
        #endregion private methods
    }
}
