/*
 * Runs a network adjustment as an operation in three hooks. Prepare gathers terrestrial
 * measurements, GNSS baselines and levelling lines from the query cache as writable clones, then
 * picks one converted position per abstract point and hands the stations to the adjustment kernel.
 * Execute runs the kernel and, on success, puts an adjustment result into the operation unit and
 * may store the network result at once. Finalize publishes feedback when the computation failed.
 * The kernel, the parameter and the two sets of inconvertible stations are state shared by these
 * hooks, so Execute and Finalize depend on what Prepare loaded.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Workspace.Cache;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Operations.Adjustment
{
    /// <summary>
    /// Only the adjustment parameter and the store-immediately flag are marked for serialization;
    /// the kernel, the transformation provider and both station sets are run-time state set up by
    /// the constructor.
    /// </summary>
    [Serializable]
    public sealed class ComputeNetworkOperation : Operation
    {
        #region Fields

        /// <summary>
        /// Built once from the settings in the constructor; Execute assigns it to the kernel, and
        /// Prepare and EstablishFeedback read its dimension, CRS and terrestrial options.
        /// </summary>
        [DataMember(Name = "p")]
        private readonly Alrinor.Sprout.Dom.Adjustment.IAdjustmentParameter adjustmentParameter;
        /// <summary>
        /// Control-fixed stations whose position could not be brought into the adjustment's
        /// dimension and height kind; filled by Prepare and reported by EstablishFeedback with
        /// priority over the non-control set.
        /// </summary>
        [NonSerialized]
        private readonly Alrinor.Sprout.Model.EntitySet<Alrinor.Sprout.Dom.TechnicalPoint> inConvertibleControlStations;
        /// <summary>
        /// Non-control stations that could not be converted; EstablishFeedback reports them only
        /// when no control station failed.
        /// </summary>
        [NonSerialized]
        private readonly Alrinor.Sprout.Model.EntitySet<Alrinor.Sprout.Dom.TechnicalPoint> inConvertibleStations;
        /// <summary>
        /// Receives measurements, level lines and stations in Prepare, computes in Execute, and
        /// exposes success, errors and results to Execute and Finalize.
        /// </summary>
        [NonSerialized]
        private readonly Alrinor.Sprout.Geomatics.Contracts.Adjustment.IAdjustmentCalculation kernel;
        /// <summary>
        /// When set, Execute stores the network result in the same run and LiveUpdateFlags reports
        /// UpdateAll instead of no flags.
        /// </summary>
        [DataMember(Name = "sri")]
        private readonly bool storeResultsImmediately;
        /// <summary>
        /// Converts each technical point into the transformation result from which Prepare selects
        /// a position.
        /// </summary>
        [NonSerialized]
        private readonly ITransformationSetProvider transformationSetProvider;

        /// <summary>
        /// Settings are read only here: the parameter and store flag are copied, and a new kernel
        /// and empty station sets are created for this instance.
        /// </summary>
        public ComputeNetworkOperation(Alrinor.Sprout.Dom.Persistence.Settings.IAdjustmentSettings adjustmentSettings, ITransformationSetProvider transformationSetProvider)
        {
            this.adjustmentParameter = adjustmentSettings.CreateAdjustmentParameter();
            this.storeResultsImmediately = adjustmentSettings.StoreResultsImmediately;
            this.transformationSetProvider = transformationSetProvider;
            this.kernel = new Alrinor.Sprout.Geomatics.Adjustment.AdjustmentKernel();
            this.inConvertibleControlStations = new Alrinor.Sprout.Model.EntitySet<Alrinor.Sprout.Dom.TechnicalPoint>();
            this.inConvertibleStations = new Alrinor.Sprout.Model.EntitySet<Alrinor.Sprout.Dom.TechnicalPoint>();
        }

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the kind of entry for this operation in the audit log.
        /// </summary>
        public override string AuditLogEntryKind { get { return "AdjustRawdataOperation"; } } // Overrides the virtual member of the base class

        /// <summary>
        /// Gets the dimension of the adjustment.
        /// </summary>
        public DimensionKind DimensionKind { get { return adjustmentParameter.DimensionKind; } }

        /// <summary>
        /// Gets the live update flags for this operation. These flags are to tell the live update
        /// mechanism which parts of the design database are influenced by this operation.
        /// </summary>
        public override Alrinor.Sprout.Operations.Contracts.OperationLiveUpdateFlags LiveUpdateFlags { get { return storeResultsImmediately ? Alrinor.Sprout.Operations.Contracts.OperationLiveUpdateFlags.UpdateAll : 0; } } // Overrides the virtual member of the base class

        #endregion Properties

        #region Operation Hooks

        /// <summary>
        /// Returns without storing anything when the kernel reports failure, leaving Finalize to
        /// publish the reason. On success the result carries the parameter the kernel used, its
        /// statistics and, through StoreResult, the kernel result.
        /// </summary>
        protected override void Execute(OperationUnit operationUnit)
        {
            // Execute the calculation.
            kernel.Parameter = adjustmentParameter;
            kernel.ComputeNetwork();
            if (kernel.ComputationSuccessful == false) return;

            var result = new Alrinor.Sprout.Dom.Adjustment.AdjustmentResult();
            result.Parameter = kernel.Parameter;
            result.Statistics = kernel.Result.Statistics;
            result.ResultKind = AnalyzeNetworkOperation.AdjAnalyzeResultKind;
            // The name is the local time of the run, formatted with the invariant culture so it
            // does not vary with the user's locale settings.
            result.Name = DateTime.Now.ToString(CultureInfo.InvariantCulture);
            result.Flags = Dom.Adjustment.AdjustmentResultFlags.None;
            result.StoreResult<Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult>(operationUnit, kernel.Result.KernelResult);
            operationUnit.Put(result, false);

            // Reached only when the settings asked to store results immediately; the unit is
            // flushed and cleared before StoreNetworkResultOperation receives this operation, the
            // result and the kernel result cast to its concrete type.
            if (storeResultsImmediately)
            {
                operationUnit.FlushAndClear();
                StoreNetworkResultOperation.StoreResult(operationUnit, this, result, (Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)kernel.Result.KernelResult);
            }
        }

        /// <summary>
        /// Publishes feedback only when the kernel failed and feedback is not suppressed. Kernel
        /// errors, if any, are sent together in one feedback; otherwise a generic ComputationFailed
        /// warning is sent so the failure is still reported.
        /// </summary>
        protected override void Finalize(OperationUnit operationUnit)
        {
            if (kernel.ComputationSuccessful) return;
            if (SuppressFeedback) return;

            // Output error.
            var adjustmentErrors = kernel.AdjustmentErrors;
            if (adjustmentErrors.Any())
            {
                var feedback = new ComputeNetworkFeedback(Context, OperationState.Executing, adjustmentErrors) { State = FeedbackState.Continue };
                PublishFeedback(feedback);
                return;
            }

            // Fallback for a failed computation in which the kernel listed no errors.
            var error = new Alrinor.Sprout.Dom.Adjustment.AdjustmentError() { AdjustmentErrorKind = Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorKind.Warning, AdjustmentErrorReason = Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorReason.ComputationFailed };
            var errorFeedback = new ComputeNetworkFeedback(Context, error) { OperationState = OperationState.Executing, State = FeedbackState.Continue };
            PublishFeedback(errorFeedback);
        }

        /// <summary>
        /// Fills kernel.Data and the two inconvertible station sets. pointIds collects every point
        /// id touched by an accepted measurement, baseline or level line, and sourceTechnicalPoints
        /// the points that measurements start from; both steer the station selection at the end.
        /// </summary>
        protected override void Prepare(OperationUnit operationUnit)
        {
            var pointIds = new HashSet<string>();
            var sourceTechnicalPoints = new Alrinor.Sprout.Model.EntitySet<Dom.ITechnicalPoint>();

            // Get all terrestrial measurements.
            IEnumerable<TPSMeasurement> query;
            // Reduced and raw TPS measurements are mutually exclusive: with the reduced option
            // only TPSReducedMeasurement instances are used, otherwise every TPS measurement that
            // is not reduced.
            if (adjustmentParameter.TerrestrialParameter.UseTPSReducedMeasurement)
            {
                query = QueryCache.TPSMeasurements.OfType<TPSReducedMeasurement>();
            }
            else
            {
                query = QueryCache.TPSMeasurements.Where(x => !(x is TPSReducedMeasurement));
            }
            // Skips measurements disabled for adjustment and those whose setup's technical point
            // has deleted raw data; the rest are sorted by time and replaced by writable clones,
            // so the kernel works on the unit's clones. The cast requires each measurement's
            // target to be a setup.
            foreach (var m in query.Where(x => x.IsDisabledAdjustment() == false && ((Dom.ISetup)((Dom.MeasurementEntity)x).Target).TechnicalPoint.IsRawDataDeleted() == false)
                                   .OrderBy(x => x.DateTime)
                                   .Select(operationUnit.GetWritableClone))
            {
                kernel.Data.Measurements.Add(m);
                // Both ends are recorded as ids; the HashSet drops duplicates when several
                // measurements share a point.
                pointIds.Add(m.SourcePointId());
                pointIds.Add(m.TargetPointId());
                sourceTechnicalPoints.Add(m.SourceTechnicalPoint());
            }

            var crs = adjustmentParameter.CoordinateSystemParameter.CRS;
            // Baselines are used only when the CRS is not a local grid and the dimension is not
            // height only; EstablishFeedback warns separately when baselines exist for a local
            // grid.
            if (crs.IsLocalGrid() == false && adjustmentParameter.DimensionKind != Geometry.Contracts.DimensionKind.Z)
            {
                // Get all GPS vectors.
                foreach (var bl in QueryCache.GNSSBaselines.Where(x => x.IsDisabledAdjustment() == false && x.CanUseInAdjustment())
                                                           .OrderBy(x => x.DateTime)
                                                           .Select(operationUnit.GetWritableClone))
                {
                    kernel.Data.Measurements.Add(bl);
                    pointIds.Add(bl.SourcePointId());
                    pointIds.Add(bl.TargetPointId());
                    sourceTechnicalPoints.Add(bl.SourceTechnicalPoint());
                }
            }

            // Levelling lines are used for Z and XYZ adjustments, never for a pure XY adjustment.
            if (adjustmentParameter.DimensionKind != Geometry.Contracts.DimensionKind.XY)
            {
                // Get all levelling measurements.
                foreach (var lla in QueryCache.LevelLineApplications.Where(x => x.IsDisabledAdjustment() == false && x.EndPoint.IsRawDataDeleted() == false)
                                                                    .OrderBy(x => x.DateTime)
                                                                    .Select(operationUnit.GetWritableClone))
                {
                    kernel.Data.LevelLines.Add(lla);

                    // Without a start point, the target of the first backsight is used instead; if
                    // that is missing too, no id is added for the start.
                    if (lla.StartPoint != null)
                    {
                        pointIds.Add(lla.StartPoint.PointId());
                    }
                    else
                    {
                        var fb = lla.FirstBacksight();
                        if (fb != null)
                        {
                            pointIds.Add(fb.TargetPointId());
                        }
                    }

                    // The end is handled the same way, falling back to the target of the last
                    // foresight.
                    if (lla.EndPoint != null)
                    {
                        pointIds.Add(lla.EndPoint.PointId());
                    }
                    else
                    {
                        var lf = lla.LastForesight();
                        if (lf != null)
                        {
                            pointIds.Add(lf.TargetPointId());
                        }
                    }
                }
            }

            // Chooses which part of the transformation result supplies the position, by adjustment
            // CRS: WGS84 ellipsoidal, local grid or local ellipsoidal. Any other CRS ends Prepare
            // with NotSupportedException after measurements have already been added to the kernel.
            Func<ICoordinateTransformationResult, Dom.ITechnicalPoint, Dom.IPosition> positionSelector;
            if (crs.IsWGS84())
            {
                positionSelector = (result, technicalPoint) => (Dom.IPosition)result.WGS84EllipsoidalPosition;
            }
            else if (crs.IsLocalGrid())
            {
                positionSelector = (result, technicalPoint) => (Dom.IPosition)result.LocalGridPosition;
            }
            else if (crs.IsLocalEllipsoidal())
            {
                positionSelector = (result, technicalPoint) => (Dom.IPosition)result.LocalEllipsoidalPosition;
            }
            else
            {
                throw new NotSupportedException("Invalid parameter.");
            }

            // Get measured and known points associated with the measurements.
            foreach (var t in QueryCache.TechnicalPoints.OrderBy(p => p.PointId())
                                                        .Where(tp => tp != null && tp.IsRawDataDeleted() == false && pointIds.Contains(tp.PointId()))
                                                        .GroupBy(tp => tp.AbstractPoint.PointId))
            {
                // Each group holds the technical points sharing one abstract point id, ordered by
                // TechnicalPointByRoleComparer; the loop below takes candidates in that order.
                var technicalPoints = t.OrderBy(tp => tp, TechnicalPointByRoleComparer.Instance).ToList();
                // technicalPoint and position hold the chosen station and its merged position;
                // unconvertedPoint and unconvertedPosition keep the last candidate whose
                // conversion gave no coordinates, used only if no candidate is chosen.
                Alrinor.Sprout.Dom.TechnicalPoint technicalPoint = null;
                Dom.Position position = null;
                Alrinor.Sprout.Dom.TechnicalPoint unconvertedPoint = null;
                Dom.IPosition unconvertedPosition = null;
                foreach (var tp in technicalPoints)
                {
                    var result = transformationSetProvider.Convert(tp);
                    var convertedPosition = (Dom.Position)positionSelector(result, tp);
                    // A candidate with no converted position or no X, Y or Z is kept as the
                    // fallback and skipped; a later such candidate overwrites an earlier one.
                    if (convertedPosition == null || convertedPosition.HasXYOrZ() == false)
                    {
                        unconvertedPoint = tp;
                        unconvertedPosition = tp.Position;
                        continue;
                    }
                    // In a group of more than one point, a setup is skipped unless an accepted
                    // measurement starts from it; a lone point is never skipped here.
                    if (technicalPoints.Count > 1 && tp.IsSetup() && sourceTechnicalPoints.Contains(tp) == false) continue;

                    // Height is brought to the CRS height kind: for ellipsoidal, Z becomes the
                    // result's ellipsoidal height, for orthometric the orthometric height. Other
                    // kinds leave Z as it is, and a mismatching Z is then rejected below unless
                    // the point is control-fixed.
                    if (convertedPosition.HasZ())
                    {
                        var heightKind = crs.HeightKind;
                        if (heightKind == Dom.HeightKind.Ellipsoidal)
                        {
                            if (convertedPosition.IsHeightEllipsoidal() == false)
                            {
                                convertedPosition.Z = result.EllipsoidalHeight;
                                convertedPosition.CRS.HeightKind = Dom.HeightKind.Ellipsoidal;
                            }
                        }
                        else if (heightKind == Dom.HeightKind.Orthometric)
                        {
                            if (convertedPosition.IsHeightOrthometric() == false)
                            {
                                convertedPosition.Z = result.OrthometricHeight;
                                convertedPosition.CRS.HeightKind = Dom.HeightKind.Orthometric;
                            }
                        }
                    }

                    // A control-fixed candidate wins outright: it replaces any earlier choice, its
                    // position replaces any merged coordinates, and the search for this group
                    // stops.
                    if (tp.IsControlFixed())
                    {
                        technicalPoint = tp;
                        position = convertedPosition;
                        break;
                    }
                    // Non-control candidates whose height kind still differs from the CRS are
                    // skipped.
                    if (convertedPosition.HasZ() && convertedPosition.CRS.HeightKind != crs.HeightKind) continue;

                    // The first accepted candidate becomes the station; later candidates only
                    // complete missing parts of its position.
                    if (technicalPoint == null)
                    {
                        technicalPoint = tp;
                    }
                    if (position == null)
                    {
                        position = convertedPosition;
                    }
                    else if (position.CRS.GeodeticDatumAndCoordinateSystemEquals(convertedPosition.CRS))
                    {
                        // Merging happens only when both positions share datum and coordinate
                        // system. Example: a first candidate with only Z and a second with X and Y
                        // give one position with X, Y and Z, and the loop stops at the XYZ check.
                        if (position.HasXY() == false && convertedPosition.HasXY())
                        {
                            // Complete the planar coordinates.
                            position.X = convertedPosition.X;
                            position.Y = convertedPosition.Y;
                            position.Dimension = position.DimensionFromCoordinates();
                            // Without existing quality the candidate's quality is taken whole;
                            // otherwise Q13 is set to NaN and the planar cofactors are rescaled by
                            // the ratio of mean errors.
                            var quality = position.Quality;
                            if (quality == null)
                            {
                                position.Quality = convertedPosition.Quality;
                            }
                            else
                            {
                                var convertedQuality = convertedPosition.Quality;
                                quality.Q13 = double.NaN;
                                // Rescaling is skipped when the candidate has no quality or the
                                // existing mean error is NaN or almost zero, so there is no
                                // division by zero. Example: candidate mean error 0.002 with Q11
                                // 0.5 and existing mean error 0.004 give Q11 = 0.002 × 0.5 / 0.004
                                // = 0.25.
                                if (convertedQuality != null && double.IsNaN(quality.MeanError) == false && Alrinor.Sprout.Math.MathPrecision.AlmostEqual(quality.MeanError, 0d) == false)
                                {
                                    quality.Q11 = convertedQuality.MeanError * convertedQuality.Q11 / quality.MeanError;
                                    quality.Q12 = convertedQuality.MeanError * convertedQuality.Q12 / quality.MeanError;
                                    quality.Q22 = convertedQuality.MeanError * convertedQuality.Q22 / quality.MeanError;
                                }
                            }
                        }
                        // Same completion for a missing height: Z brings its height kind along,
                        // and only Q33 is rescaled by the mean error ratio.
                        if (position.HasZ() == false && convertedPosition.HasZ())
                        {
                            // Complete the height.
                            position.Z = convertedPosition.Z;
                            position.CRS.HeightKind = convertedPosition.CRS.HeightKind;
                            position.Dimension = position.DimensionFromCoordinates();
                            var quality = position.Quality;
                            if (quality == null)
                            {
                                position.Quality = convertedPosition.Quality;
                            }
                            else
                            {
                                var convertedQuality = convertedPosition.Quality;
                                quality.Q13 = double.NaN;
                                if (convertedQuality != null && double.IsNaN(quality.MeanError) == false && Alrinor.Sprout.Math.MathPrecision.AlmostEqual(quality.MeanError, 0d) == false)
                                {
                                    quality.Q33 = convertedQuality.MeanError * convertedQuality.Q33 / quality.MeanError;
                                }
                            }
                        }
                    }
                    // Stops searching the group as soon as the merged position has all three
                    // coordinates.
                    if (position.HasXYZ()) break;
                }

                // The chosen station is cloned writable and given the merged position; it reaches
                // the kernel only when that position fits the adjustment dimension and height
                // kind, otherwise it goes to one of the inconvertible sets by whether it is
                // control-fixed.
                if (technicalPoint != null)
                {
                    var station = operationUnit.GetWritableClone(technicalPoint);
                    station.Position = position;
                    if (IsDimensionAndHeightKindValid(position, crs))
                    {
                        // Add control point to process.
                        kernel.Data.Stations.Add(station);
                    }
                    else if (station.IsControlFixed())
                    {
                        inConvertibleControlStations.Add(station);
                    }
                    else
                    {
                        // Add point to convert.
                        inConvertibleStations.Add(station);
                    }
                }
                else if (unconvertedPoint != null)
                {
                    // With no candidate chosen but one that failed conversion, its clone keeps its
                    // original position and is reported as inconvertible; it never reaches the
                    // kernel.
                    var station = operationUnit.GetWritableClone(unconvertedPoint);
                    station.Position = unconvertedPosition;
                    if (station.IsControlFixed())
                    {
                        inConvertibleControlStations.Add(station);
                    }
                    else
                    {
                        // Add point to convert.
                        inConvertibleStations.Add(station);
                    }
                }
            }
            // Store information about which stations are actually used.
            ((Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)kernel.Result.KernelResult).InputStations = kernel.Data.Stations.ToList();
            // Runs last so its checks see the complete kernel data, the recorded input stations
            // and both inconvertible sets.
            this.EstablishFeedback();
        }

        /// <summary>
        /// The missing-observation and control-point checks run in order and return after the first
        /// warning; the inconvertible-station and local-grid GNSS warnings after them can both be
        /// published in one call.
        /// </summary>
        private void EstablishFeedback()
        {
            if (SuppressFeedback) return;

            var crs = adjustmentParameter.CoordinateSystemParameter.CRS;

            // With no measurements and no level lines, the cache is checked again for usable raw
            // TPS measurements to tell causes apart: none at all gives MissingObservations, while
            // raw ones with the reduced option set give MissingTPSReducedMeasurements.
            if (kernel.Data.Measurements.Count == 0 && kernel.Data.LevelLines.Count == 0)
            {
                var hasTpsMeasurements = QueryCache.TPSMeasurements.Any(m => !(m is TPSReducedMeasurement) && m.IsDisabledAdjustment() == false && ((Dom.ISetup)((Dom.MeasurementEntity)m).Target).TechnicalPoint.IsRawDataDeleted() == false);
                if (hasTpsMeasurements == false)
                {
                    // Output error.
                    var error = new Alrinor.Sprout.Dom.Adjustment.AdjustmentError() { AdjustmentErrorKind = Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorKind.Warning, AdjustmentErrorReason = Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorReason.MissingObservations };
                    var feedback = new ComputeNetworkFeedback(this.Context, error) { State = FeedbackState.Continue };
                    PublishFeedback(feedback);
                    return;
                }
                if (adjustmentParameter.TerrestrialParameter.UseTPSReducedMeasurement)
                {
                    // Output error.
                    var error = new Alrinor.Sprout.Dom.Adjustment.AdjustmentError() { AdjustmentErrorKind = Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorKind.Warning, AdjustmentErrorReason = Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorReason.MissingTPSReducedMeasurements };
                    var feedback = new ComputeNetworkFeedback(this.Context, error) { State = FeedbackState.Continue };
                    PublishFeedback(feedback);
                    return;
                }
            }

            // Control checks run only if at least one kernel station is control-fixed; with none,
            // no control warning is published here.
            if (kernel.Data.Stations.Any(s => s.IsControlFixed()))
            {
                // A height-only adjustment needs at least one 1D or 3D control station.
                if (adjustmentParameter.DimensionKind == Geometry.Contracts.DimensionKind.Z
                    && kernel.Data.Stations.Any(s => s.PointRole == Dom.PointRole.ControlFixed1D || s.PointRole == Dom.PointRole.ControlFixed3D) == false)
                {
                    // At least one height control point is required.
                    var error = new Alrinor.Sprout.Dom.Adjustment.AdjustmentError() { AdjustmentErrorKind = Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorKind.Warning, AdjustmentErrorReason = Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorReason.MissingControlPointFixed1D };
                    var feedback = new ComputeNetworkFeedback(this.Context, error) { State = FeedbackState.Continue };
                    PublishFeedback(feedback);
                    return;
                }

                // A planar adjustment needs at least two 2D or 3D control stations; for example
                // one 3D and one 1D station count as one and trigger the warning.
                if (adjustmentParameter.DimensionKind == Geometry.Contracts.DimensionKind.XY
                    && kernel.Data.Stations.Count(s => s.PointRole == Dom.PointRole.ControlFixed2D || s.PointRole == Dom.PointRole.ControlFixed3D) < 2)
                {
                    // At least 2 position control points are required.
                    var error = new Alrinor.Sprout.Dom.Adjustment.AdjustmentError() { AdjustmentErrorKind = Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorKind.Warning, AdjustmentErrorReason = Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorReason.MissingControlPointsFixed2D };
                    var feedback = new ComputeNetworkFeedback(this.Context, error) { State = FeedbackState.Continue };
                    PublishFeedback(feedback);
                    return;
                }

                // Three or more 3D control stations are always enough. Otherwise 3D stations count
                // toward both position and height, and each position control counts twice.
                // Example: one 2D and one 1D station give position 1, height 1, count 3; outside
                // WGS84 that is below 7 with position under 2, so the warning is published.
                if (adjustmentParameter.DimensionKind == Geometry.Contracts.DimensionKind.XYZ && crs.IsEllipsoidal())
                {
                    var fullControlCount = kernel.Data.Stations.Count(s => s.PointRole == Dom.PointRole.ControlFixed3D);
                    if (fullControlCount < 3)
                    {
                        var positionControlCount = kernel.Data.Stations.Count(s => s.PointRole == Dom.PointRole.ControlFixed2D) + fullControlCount;
                        var heightControlCount = kernel.Data.Stations.Count(s => s.PointRole == Dom.PointRole.ControlFixed1D) + fullControlCount;
                        var observationCount = heightControlCount + positionControlCount * 2;

                        bool isInsufficient;
                        if (crs.IsWGS84())
                        {
                            // For WGS84 only a count of 1 or 2 triggers the warning; zero does
                            // not.
                            isInsufficient = observationCount != 0 && observationCount < 3;
                        }
                        else if (observationCount < 7)
                        {
                            // Below 7 the warning depends on having at least two position and one
                            // height control; from 7 upward it is not published.
                            isInsufficient = positionControlCount < 2 || heightControlCount < 1;
                        }
                        else
                        {
                            isInsufficient = false;
                        }

                        if (isInsufficient)
                        {
                            // Tie to control points.
                            var error = new Alrinor.Sprout.Dom.Adjustment.AdjustmentError() { AdjustmentErrorKind = Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorKind.Warning, AdjustmentErrorReason = Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorReason.NumberOfKnownCoordinatesLessThanExpected };
                            var feedback = new ComputeNetworkFeedback(this.Context, error) { State = FeedbackState.Continue };
                            PublishFeedback(feedback);
                            return;
                        }
                    }
                }
            }

            // One inconvertible list is reported per call: control stations take precedence over
            // the non-control ones.
            if (inConvertibleControlStations.Count > 0 || inConvertibleStations.Count > 0)
            {
                // Output points which could not be converted.
                var error = new Alrinor.Sprout.Dom.Adjustment.AdjustmentError() { AdjustmentErrorKind = Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorKind.Warning, Stations = new List<Dom.ITechnicalPoint>() };
                if (inConvertibleControlStations.Count > 0)
                {
                    error.AdjustmentErrorReason = Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorReason.InConvertibleControlStations;
                    error.Stations.AddRange(inConvertibleControlStations);
                }
                else
                {
                    error.AdjustmentErrorReason = Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorReason.InConvertibleStations;
                    error.Stations.AddRange(inConvertibleStations);
                }
                var feedback = new ComputeNetworkFeedback(this.Context, error);
                feedback.State = FeedbackState.Continue;
                PublishFeedback(feedback);
            }

            // Baselines were left out in Prepare for a local grid; this warns when the cache holds
            // baselines that are enabled and whose setup keeps its raw data, which were therefore
            // ignored.
            if (crs.IsLocalGrid())
            {
                var hasGnssBaselines = QueryCache.GNSSBaselines.Any(bl => bl.IsDisabledAdjustment() == false && ((Dom.ISetup)((Dom.MeasurementEntity)bl).Target).TechnicalPoint.IsRawDataDeleted() == false);
                if (hasGnssBaselines)
                {
                    var error = new Alrinor.Sprout.Dom.Adjustment.AdjustmentError() { AdjustmentErrorKind = Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorKind.Warning, AdjustmentErrorReason = Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorReason.IgnoreGnssDataForLocalGrid };
                    var feedback = new ComputeNetworkFeedback(this.Context, error);
                    PublishFeedback(feedback);
                }
            }
        }

        #endregion Operation Hooks

        #region Methods

        /// <summary>
        /// XY needs planar coordinates, while XYZ and Z need the matching coordinates and a height
        /// kind equal to the CRS's; a null position or any other dimension gives false. The
        /// dimension comes from the adjustment parameter.
        /// </summary>
        private bool IsDimensionAndHeightKindValid(Alrinor.Sprout.Dom.IPosition position, Alrinor.Sprout.Dom.ICoordinateReferenceSystem adjustmentParameterCrs)
        {
            if (position == null) return false;

            switch (DimensionKind)
            {
                case Geometry.Contracts.DimensionKind.XY: return position.HasXY();
                case Geometry.Contracts.DimensionKind.XYZ: return position.HasXYZ() ? position.CRS.HeightKind == adjustmentParameterCrs.HeightKind : false;
                case Geometry.Contracts.DimensionKind.Z: return position.HasZ() ? position.CRS.HeightKind == adjustmentParameterCrs.HeightKind : false;
            }

            return false;
        }

        #endregion Methods
    }
}
