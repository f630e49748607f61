/*
 * Sets up and runs a pre-analysis of a survey network adjustment, then reports what went wrong.
 * Prepare writes clones of the enabled TPS measurements, GNSS baselines and level lines into the
 * kernel data. It then picks one technical point per referenced point id, merges a position for it
 * in the adjustment CRS, and sorts the clones into kernel stations or one of two unconvertible
 * lists. Execute runs the kernel's pre-analysis on that data and stores an AdjustmentResult in the
 * operation unit. EstablishFeedback and Finalize publish missing-data, configuration and kernel
 * errors unless feedback is suppressed.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.Adjustment;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Cache;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Operations.Adjustment
{
    [Serializable]
    public sealed class ComputePreAnalysisOperation : Operation
    {
        #region FIELDS

        /// <summary>
        /// Created in the constructor and filled by Prepare; Execute and Finalize read its
        /// parameter, result and errors. Like the lists below, it is not serialized.
        /// </summary>
        [NonSerialized]
        private readonly IAdjustmentCalculation kernel;

        /// <summary>
        /// Clones of control-fixed points whose merged position fails
        /// IsDimensionAndHeightKindValid; EstablishFeedback reports them ahead of
        /// inConvertibleStations.
        /// </summary>
        [NonSerialized]
        private readonly List<ITechnicalPoint> inConvertibleControlStations;

        /// <summary>
        /// Clones of other points whose merged position fails the same check; they are reported
        /// only when no control station failed.
        /// </summary>
        [NonSerialized]
        private readonly List<ITechnicalPoint> inConvertibleStations;

        /// <summary>
        /// The only field here marked for serialization; it supplies the dimension kind, CRS and
        /// terrestrial options for every phase.
        /// </summary>
        [DataMember(Name = "p")]
        private readonly IAdjustmentParameter adjustmentParameter;

        [NonSerialized]
        private readonly ITransformationSetProvider transformationSetProvider;

        public ComputePreAnalysisOperation(Alrinor.Sprout.Dom.Persistence.Settings.IAdjustmentSettings adjustmentSettings, ITransformationSetProvider transformationSetProvider)
        {
            // The parameter is built once here, and every later phase reads this instance.
            this.adjustmentParameter = adjustmentSettings.CreateAdjustmentParameter();
            this.transformationSetProvider = transformationSetProvider;
            this.kernel = new Alrinor.Sprout.Geomatics.Adjustment.AdjustmentKernel();
            this.inConvertibleControlStations = new List<ITechnicalPoint>();
            this.inConvertibleStations = new List<ITechnicalPoint>();
        }

        #endregion FIELDS

        #region PROPERTIES

        /// <summary>
        /// Label used when this operation is written to the audit log.
        /// </summary>
        public override string AuditLogEntryKind => Resources.ADJ_AUDIT_TEXT_COMPUTE_PRE_ANALYSIS;

        #endregion PROPERTIES

        #region METHODS

        /// <summary>
        /// Passes through the dimension kind of the stored parameter (XY, Z or XYZ in the checks
        /// below).
        /// </summary>
        public DimensionKind DimensionKind
        {
            get => this.adjustmentParameter.DimensionKind;
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            // The kernel is given the parameter again right before it runs, so it computes with
            // the settings captured at construction.
            this.kernel.Parameter = this.adjustmentParameter;

            this.kernel.ComputePreAnalysis();

            AdjustmentResult result = new AdjustmentResult()
            {
                Parameter = this.kernel.Parameter,
                Statistics = this.kernel.Result.Statistics,
                ResultKind = Resources.ADJ_TEXT_LATEST_COMPUTE_PRE_ANALYSIS,
                Name = DateTime.Now.ToString(CultureInfo.InvariantCulture),
                Flags = AdjustmentResultFlags.None
            };

            // The kernel result is cast to AdjustmentKernelResult, so any other kernel result type
            // throws InvalidCastException here.
            result.StoreResult(operationUnit, (AdjustmentKernelResult)this.kernel.Result.KernelResult);
            operationUnit.Put(result, false);
        }

        protected override void Finalize(OperationUnit operationUnit)
        {
            // With feedback suppressed, kernel errors are left unpublished.
            if (this.SuppressFeedback)
            {
                return;
            }
            // One feedback bundles all kernel errors with a Failed state. State Continue is set on
            // it, as on the missing-data feedback in EstablishFeedback.
            if (kernel.AdjustmentErrors.Any())
            {
                ComputePreAnalysisFeedback errorFeedback = new ComputePreAnalysisFeedback(
                    this.Context,
                    OperationState.Failed,
                    this.kernel.AdjustmentErrors)
                {
                    State = FeedbackState.Continue
                };
                this.PublishFeedback(errorFeedback);
            }
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            // Registers the entity types for batch querying before the cache collections below are
            // read.
            this.QueryCache.AppendBatchQueryTypes(new[]
            {
                Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777305)),
                Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777253)),
                Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777306)),
                Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777267)),
                Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777281))
            });
            // pointIds collects every point id referenced by a loaded measurement or level line
            // and limits which technical points are converted. instancedPointIds holds the source
            // technical points of TPS measurements and GNSS baselines; it is used to drop setup
            // points that no measurement starts from.
            var pointIds = new HashSet<string>();
            var instancedPointIds = new EntitySet<ITechnicalPoint>();

            var terrestrialParameter = this.adjustmentParameter.TerrestrialParameter;
            IEnumerable<TPSMeasurement> tpsMeasurements;
            // Only one TPS family is loaded: reduced measurements, or all that are not reduced.
            // EstablishFeedback uses this choice to tell the missing-data cases apart.
            if (terrestrialParameter.UseTPSReducedMeasurement)
            {
                tpsMeasurements = base.QueryCache.TPSMeasurements.OfType<TPSReducedMeasurement>();
            }
            else
            {
                tpsMeasurements = this.QueryCache.TPSMeasurements.Where(m => !(m is TPSReducedMeasurement));
            }
            // A measurement is skipped when it is disabled for adjustment or its target setup's
            // raw data is deleted. The rest are added as writable clones, ordered by time. A
            // target that is not an ISetup makes the cast throw.
            foreach (TPSMeasurement measurement in
                tpsMeasurements.Where(m => !m.IsDisabledAdjustment() && !((ISetup)m.Target).TechnicalPoint.IsRawDataDeleted()).OrderBy(m => m.DateTime).Select(operationUnit.GetWritableClone))
            {
                kernel.Data.Measurements.Add(measurement);
                pointIds.Add(measurement.SourcePointId());
                pointIds.Add(measurement.TargetPointId());
                instancedPointIds.Add(measurement.SourceTechnicalPoint());
            }

            ICoordinateReferenceSystem crs = ((ICoordinateSystemParameter)this.adjustmentParameter.CoordinateSystemParameter).CRS;

            if (!crs.IsLocalGrid() && this.adjustmentParameter.DimensionKind != DimensionKind.Z)
            {
                // Use gnss baselines only for "NOT OneD leveling" calculations.
                foreach (GNSSBaseline measurement in
                     base.QueryCache.GNSSBaselines.Where(measurement => !measurement.IsDisabledAdjustment() && !((ISetup)measurement.Target).TechnicalPoint.IsRawDataDeleted()).OrderBy(m => m.DateTime).Select(operationUnit.GetWritableClone))
                {
                    kernel.Data.Measurements.Add(measurement);
                    pointIds.Add(measurement.SourcePointId());
                    pointIds.Add(measurement.TargetPointId());
                    instancedPointIds.Add(measurement.SourceTechnicalPoint());
                }
            }

            // Level lines are loaded for Z and XYZ adjustments only, since a pure XY adjustment
            // has no use for heights.
            if (this.adjustmentParameter.DimensionKind != DimensionKind.XY)
            {
                foreach (LevelLineApplication lla in base.QueryCache.LevelLineApplications
                    .Where(lla => !lla.IsDisabledAdjustment() && !lla.EndPoint.IsRawDataDeleted()).OrderBy(lla => lla.DateTime).Select(operationUnit.GetWritableClone))
                {
                    kernel.Data.LevelLines.Add(lla);
                    // When a line has no start point, the target of its first backsight gives the
                    // point id. When it has no end point, the target of its last foresight is
                    // used.
                    if (lla.StartPoint != null)
                    {
                        pointIds.Add(lla.StartPoint.PointId());
                    }
                    else
                    {
                        ILevelMeasurement backsight = lla.FirstBacksight();
                        if (backsight != null)
                        {
                            pointIds.Add(backsight.TargetPointId());
                        }
                    }
                    if (lla.EndPoint != null)
                    {
                        pointIds.Add(lla.EndPoint.PointId());
                    }
                    else
                    {
                        ILevelMeasurement forsight = lla.LastForesight();
                        if (forsight != null)
                        {
                            pointIds.Add(forsight.TargetPointId());
                        }
                    }
                }
            }

            // Chooses which position of the transformation result matches the adjustment CRS. An
            // unsupported CRS throws here, after the measurements above have already been added to
            // the kernel.
            Func<ICoordinateTransformationResult, ITechnicalPoint, IPosition> conversionFunction;
            if (crs.IsWGS84())
            {
                conversionFunction = (result, technicalPoint) => result.WGS84EllipsoidalPosition;
            }
            else if (crs.IsLocalGrid())
            {
                conversionFunction = (result, technicalPoint) => result.LocalGridPosition;
            }
            else if (crs.IsLocalEllipsoidal())
            {
                conversionFunction = (result, technicalPoint) => result.LocalEllipsoidalPosition;
            }
            else
            {
                throw new NotSupportedException(Resources.EXC_COORDINATESYSTEM_NOT_SUPPORTED);
            }

            // Only points that are present, not raw-data-deleted and referenced in pointIds are
            // used. Grouping by AbstractPoint.PointId lets several technical points of the same
            // point compete for one station.
            foreach (IGrouping<string, TechnicalPoint> pointsWithSamePointId in this.QueryCache.TechnicalPoints
                         .OrderBy(t => t.PointId())
                         .Where(tp => tp != null && !tp.IsRawDataDeleted() && pointIds.Contains(tp.PointId()))
                         .GroupBy(p => p.AbstractPoint.PointId))
            {
                // Candidates are tried in the order given by TechnicalPointByRoleComparer, so that
                // order decides which point is selected and whose coordinates are taken first.
                List<TechnicalPoint> convertibleTechnicalPoints = pointsWithSamePointId.OrderBy(t => t, TechnicalPointByRoleComparer.Instance).ToList();
                TechnicalPoint selectedTechnicalPoint = null;
                Position position = null;

                foreach (TechnicalPoint technicalPoint in convertibleTechnicalPoints)
                {
                    var transformationResult = this.transformationSetProvider.Convert(technicalPoint);
                    Position convertedPosition = (Position)conversionFunction(transformationResult, technicalPoint);
                    // A candidate whose conversion gives no position, or no X, Y or Z, adds
                    // nothing.
                    if (convertedPosition == null || !convertedPosition.HasXYOrZ())
                    {
                        continue;
                    }

                    // When a point id has several technical points, a setup point that no TPS or
                    // GNSS measurement starts from is skipped. A lone setup point is still kept.
                    if (convertibleTechnicalPoints.Count > 1 && technicalPoint.IsSetup() && !instancedPointIds.Contains(technicalPoint))
                    {
                        continue;
                    }

                    // The Z value is swapped for the ellipsoidal or orthometric height of the
                    // transformation result, whichever the CRS asks for, and its height kind is
                    // relabeled. For any other CRS height kind the Z is left as it is.
                    if (convertedPosition.HasZ())
                    {
                        HeightKind heightKind = crs.HeightKind;
                        if (heightKind == HeightKind.Ellipsoidal)
                        {
                            if (!convertedPosition.IsHeightEllipsoidal())
                            {
                                convertedPosition.Z = transformationResult.EllipsoidalHeight;
                                convertedPosition.CRS.HeightKind = HeightKind.Ellipsoidal;
                            }
                        }
                        else if (heightKind == HeightKind.Orthometric && !convertedPosition.IsHeightOrthometric())
                        {
                            convertedPosition.Z = transformationResult.OrthometricHeight;
                            convertedPosition.CRS.HeightKind = HeightKind.Orthometric;
                        }
                    }

                    // A control-fixed candidate wins at once: its position replaces anything
                    // merged so far and the search ends.
                    if (technicalPoint.IsControlFixed())
                    {
                        selectedTechnicalPoint = technicalPoint;
                        position = convertedPosition;
                        break;
                    }

                    // A height that could not be brought to the CRS height kind disqualifies the
                    // candidate, so mixed height systems never merge.
                    if (convertedPosition.HasZ() && convertedPosition.CRS.HeightKind != crs.HeightKind)
                    {
                        continue;
                    }

                    // The first candidate accepted becomes the point cloned below, even when later
                    // candidates add coordinates to its position.
                    if (selectedTechnicalPoint == null)
                    {
                        selectedTechnicalPoint = technicalPoint;
                    }

                    if (position == null)
                    {
                        position = convertedPosition;
                    }
                    else if (position.CRS.GeodeticDatumAndCoordinateSystemEquals(convertedPosition.CRS))
                    {
                        if (!position.HasXY() && convertedPosition.HasXY())
                        {
                            position.X = convertedPosition.X;
                            position.Y = convertedPosition.Y;
                            position.Dimension = position.DimensionFromCoordinates();
                            IQuality qualityPosition = position.Quality;
                            if (qualityPosition == null)
                            {
                                position.Quality = convertedPosition.Quality;
                            }
                            else
                            {
                                IQuality convertedQuality = convertedPosition.Quality;
                                // Q13 is set to NaN because the XY and Z parts now come from
                                // different candidates. Q11, Q12 and Q22 are rescaled by the ratio
                                // of the mean errors. Example: converted mean error 0.02, Q11 0.5
                                // and existing mean error 0.01 give Q11 = 0.02 × 0.5 / 0.01 = 1.0.
                                // A zero or NaN existing mean error leaves them unchanged.
                                qualityPosition.Q13 = double.NaN;
                                if (convertedQuality != null &&
                                    !double.IsNaN(qualityPosition.MeanError) &&
                                    !MathPrecision.AlmostEqual(qualityPosition.MeanError, 0))
                                {
                                    qualityPosition.Q11 = convertedQuality.MeanError * convertedQuality.Q11 / qualityPosition.MeanError;
                                    qualityPosition.Q12 = convertedQuality.MeanError * convertedQuality.Q12 / qualityPosition.MeanError;
                                    qualityPosition.Q22 = convertedQuality.MeanError * convertedQuality.Q22 / qualityPosition.MeanError;
                                }
                            }
                        }

                        if (!position.HasZ() && convertedPosition.HasZ())
                        {
                            position.Z = convertedPosition.Z;
                            position.CRS.HeightKind = convertedPosition.CRS.HeightKind;
                            position.Dimension = position.DimensionFromCoordinates();
                            IQuality positionQuality = position.Quality;
                            if (positionQuality == null)
                            {
                                position.Quality = convertedPosition.Quality;
                            }
                            else
                            {
                                IQuality convertedQuality = convertedPosition.Quality;
                                positionQuality.Q13 = double.NaN;
                                if (convertedQuality != null &&
                                    !double.IsNaN(positionQuality.MeanError) &&
                                    !MathPrecision.AlmostEqual(positionQuality.MeanError, 0))
                                {
                                    // Only Q33 is rescaled for the borrowed height, with the same
                                    // mean-error ratio as the XY case.
                                    positionQuality.Q33 = convertedQuality.MeanError * convertedQuality.Q33 / positionQuality.MeanError;
                                }
                            }
                        }
                    }

                    // Once X, Y and Z are all known, further candidates cannot add anything.
                    if (position.HasXYZ())
                    {
                        break;
                    }
                }

                // When no candidate survived the filters, the point id yields neither a station
                // nor an error entry.
                if (selectedTechnicalPoint == null)
                {
                    continue;
                }

                // The station is a writable clone that carries the merged position, not the cached
                // point.
                TechnicalPoint clone = operationUnit.GetWritableClone(selectedTechnicalPoint);
                clone.Position = position;
                // Valid clones become kernel stations; the rest are only reported.
                if (this.IsDimensionAndHeightKindValid(position, crs))
                {
                    this.kernel.Data.Stations.Add(clone);
                    continue;
                }

                if (clone.IsControlFixed())
                {
                    this.inConvertibleControlStations.Add(clone);
                    continue;
                }
                this.inConvertibleStations.Add(clone);
            }

            ((AdjustmentKernelResult)this.kernel.Result.KernelResult).InputStations = this.kernel.Data.Stations.ToList();

            this.EstablishFeedback();
        }

        private void EstablishFeedback()
        {
            // When feedback is suppressed, none of the checks below run.
            if (this.SuppressFeedback)
            {
                return;
            }

            ComputePreAnalysisFeedback feedback;
            // Runs only when nothing was loaded. It then looks at non-reduced TPS measurements,
            // whichever family was chosen in Prepare.
            if (this.kernel.Data.Measurements.Count == 0 &&
                this.kernel.Data.LevelLines.Count == 0)
            {
                bool anyTPS = QueryCache.TPSMeasurements.Any(m => !(m is TPSReducedMeasurement) && !m.IsDisabledAdjustment() && !((ISetup)m.Target).TechnicalPoint.IsRawDataDeleted());
                // With no usable raw TPS measurement at all, the MissingData error is published
                // and the remaining checks are skipped.
                if (!anyTPS)
                {
                    var notEnoughInputDataError = new AdjustmentError
                    {
                        AdjustmentErrorKind = AdjustmentErrorKind.Error,
                        AdjustmentErrorReason = AdjustmentErrorReason.MissingData
                    };

                    feedback = new ComputePreAnalysisFeedback(this.Context, notEnoughInputDataError)
                    {
                        State = FeedbackState.Continue
                    };
                    this.PublishFeedback(feedback);
                    return;
                }

                // Raw measurements exist but reduced ones were requested and none qualified, so
                // MissingData is reported again. When raw measurements were requested, the later
                // checks still run.
                if (this.adjustmentParameter.TerrestrialParameter.UseTPSReducedMeasurement)
                {
                    var wrongInputDataError = new AdjustmentError
                    {
                        AdjustmentErrorKind = AdjustmentErrorKind.Error,
                        AdjustmentErrorReason = AdjustmentErrorReason.MissingData
                    };

                    feedback = new ComputePreAnalysisFeedback(
                        this.Context,
                        wrongInputDataError)
                    {
                        State = FeedbackState.Continue
                    };
                    this.PublishFeedback(feedback);
                    return;
                }
            }

            // One configuration error lists the unconvertible stations. Control stations take
            // precedence: when any exist, only they are listed under their own reason.
            if (inConvertibleControlStations.Count > 0 || inConvertibleStations.Count > 0)
            {
                var inConvertibleStationsError = new AdjustmentError
                {
                    AdjustmentErrorKind = AdjustmentErrorKind.Configuration,
                    Stations = new List<ITechnicalPoint>()
                };

                if (inConvertibleControlStations.Count > 0)
                {
                    inConvertibleStationsError.AdjustmentErrorReason = AdjustmentErrorReason.InConvertibleControlStations;
                    inConvertibleStationsError.Stations.AddRange(inConvertibleControlStations);
                }
                else
                {
                    inConvertibleStationsError.AdjustmentErrorReason = AdjustmentErrorReason.IDA_INVALID_DIMENSION_KIND;
                    inConvertibleStationsError.Stations.AddRange(inConvertibleStations);
                }

                feedback = new ComputePreAnalysisFeedback(this.Context, inConvertibleStationsError);
                PublishFeedback(feedback);
            }

            // Checked separately, so it can be published in addition to the error above. Prepare
            // leaves GNSS baselines out for a local-grid CRS, so enabled baselines here are
            // reported instead of used.
            if (((ICoordinateSystemParameter)this.adjustmentParameter.CoordinateSystemParameter).CRS.IsLocalGrid() &&
                QueryCache.GNSSBaselines.Any(b => !b.IsDisabledAdjustment() && !((ISetup)b.Target).TechnicalPoint.IsRawDataDeleted()))
            {
                var notGrid = new AdjustmentError
                {
                    AdjustmentErrorKind = AdjustmentErrorKind.Configuration,
                    AdjustmentErrorReason = AdjustmentErrorReason.THE_COORDINATE_SYSTEM_NOT_GRID_FOR_ADVANCE_ANALYSIS
                };

                feedback = new ComputePreAnalysisFeedback(this.Context, notGrid);
                this.PublishFeedback(feedback);
            }
        }

        /// <summary>
        /// Returns false for a null position or a dimension kind other than XY, XYZ or Z. XY needs
        /// only horizontal coordinates. XYZ and Z also need the position's height kind to equal the
        /// CRS height kind.
        /// </summary>
        private bool IsDimensionAndHeightKindValid(IPosition position, ICoordinateReferenceSystem adjustmentParameterCrs)
        {
            if (position == null)
            {
                return false;
            }

            DimensionKind dimensionKind = this.adjustmentParameter.DimensionKind;
            switch (dimensionKind)
            {
                case DimensionKind.XY:
                    return position.HasXY();

                case DimensionKind.XYZ:
                    return position.HasXYZ() && position.CRS.HeightKind == adjustmentParameterCrs.HeightKind;

                case DimensionKind.Z:
                    return position.HasZ() && position.CRS.HeightKind == adjustmentParameterCrs.HeightKind;

                default:
                    return false;
            }
        }
        #endregion METHODS
    }
}
