/*
 * Wraps a TPS traverse application and exposes read-only values for reporting: start and end point
 * ids and labels, start and end azimuths, the misclosure point, statistics and parameters of the
 * linked adjustment result, a result view after adjustment, and the traverse recalculated without
 * adjustment. Each value comes from a private getter wrapped in a Lazy that Initialize creates, so
 * the first read does the work and later reads return the stored value. Point, adjustment-result
 * and traverse lookups all go through the shared query cache. Many getters fall back to an empty
 * string, null, NaN or a type default when the data they need is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Dom.Extended.Tps
{
    /// <summary>
    /// Constructed either from an explicit query cache and providers or from a perspective that
    /// supplies the query cache; both paths end in Initialize.
    /// </summary>
    public sealed class ExtendedTPSTraverseApplication : ExtendedDomainObject
    {
        /// <summary>
        /// Shared by DegreeOfFreedom, DimensionKind, the F-test values and the confidence and
        /// stochastics properties, so the cache lookup for the adjustment result runs once per
        /// instance.
        /// </summary>
        private Lazy<IAdjustmentResult> adjustmentResult;
        private Lazy<string> endPointId;
        private Lazy<string> endPointLabel;
        private Lazy<double> endTraverseAzimuth;
        private Lazy<double> endTraverseAzimuthBeforeAdjustment;
        private Lazy<string> misclosurePointLabel;
        private Lazy<string> misclosurePointName;
        private Lazy<string> misclosurePointNameBeforeAdjustment;
        private readonly IQueryCache queryCache;
        private Lazy<string> startPointId;
        private Lazy<string> startPointLabel;
        private Lazy<double> startTraverseAzimuth;
        private Lazy<double> startTraverseAzimuthBeforeAdjustment;
        private readonly ITPSTraverseApplication tpsTraverseApplication;
        /// <summary>
        /// Reused by EndTraverseAzimuthBeforeAdjustment and MisclosurePointNameBeforeAdjustment, so
        /// the recalculation without adjustment runs at most once per instance.
        /// </summary>
        private Lazy<ITPSTraverseApplication> tpsTraverseApplicationBeforeAdjustment;
        private Lazy<ITPSTraverseResult> tpsTraverseResultAfterAdjustment;

        public ExtendedTPSTraverseApplication(
            ITPSTraverseApplication tpsTraverseApplication,
            IQueryCache queryCache,
            OrdinateProvider ordinateProvider,
            ITransformationSetProvider transformationSetProvider)
            : base(ordinateProvider, transformationSetProvider)
        {
            // Both dependencies are checked here because the Lazy factories read these fields when
            // first evaluated, not when they are created.
            this.queryCache = queryCache ?? throw new ArgumentNullException(nameof(queryCache));
            this.tpsTraverseApplication = tpsTraverseApplication ?? throw new ArgumentNullException(nameof(tpsTraverseApplication));
            // Every Lazy field stays null until Initialize runs, so each constructor calls it
            // after its fields are assigned.
            this.Initialize();
        }

        public ExtendedTPSTraverseApplication(
            ITPSTraverseApplication tpsTraverseApplication,
            IPerspective perspective)
            : base(perspective)
        {
            // The base constructor has already received the perspective before this check runs.
            if (perspective == null)
            {
                throw new ArgumentNullException(nameof(perspective));
            }

            this.queryCache = perspective.QueryCache;
            this.tpsTraverseApplication = tpsTraverseApplication ?? throw new ArgumentNullException(nameof(tpsTraverseApplication));
            this.Initialize();
        }

        public long DegreeOfFreedom
        {
            get
            {
                // GetAdjustmentResult returns null when no result id is stored, so the chain
                // yields null and the property reports 0.
                return this.adjustmentResult?.Value?.Statistics?.DegreeOfFreedom ?? default(long);
            }
        }

        public DimensionKind DimensionKind
        {
            get
            {
                return this.adjustmentResult?.Value?.Parameter?.DimensionKind ?? default(DimensionKind);
            }
        }

        public string EndPointId
        {
            get
            {
                return this.endPointId.Value;
            }
        }

        public string EndPointLabel
        {
            get
            {
                return this.endPointLabel.Value;
            }
        }

        public double EndTraverseAzimuth
        {
            get
            {
                return this.endTraverseAzimuth.Value;
            }
        }

        public double EndTraverseAzimuthBeforeAdjustment
        {
            get
            {
                return this.endTraverseAzimuthBeforeAdjustment.Value;
            }
        }

        public double FTestLimit
        {
            get
            {
                var num = this.adjustmentResult?.Value?.Statistics?.FTestLimit;
                // Unlike the long and enum properties, a missing statistic gives NaN here rather
                // than 0; this is the same as applying ?? double.NaN.
                return num.HasValue ? num.GetValueOrDefault() : double.NaN;
            }
        }

        public double FTestValue
        {
            get
            {
                var num = this.adjustmentResult?.Value?.Statistics?.FTestValue;
                return num.HasValue ? num.GetValueOrDefault() : double.NaN;
            }
        }

        public KnownStationStochasticsKind KnownStationStochasticsKind
        {
            get
            {
                // With no adjustment result this is the enum's zero value.
                return this.adjustmentResult?.Value?.Parameter?.KnownStationStochasticsKind ?? default(KnownStationStochasticsKind);
            }
        }

        public LevelOfConfidence1D LevelOfConfidence1D
        {
            get
            {
                return this.adjustmentResult?.Value?.Parameter?.LevelOfConfidence1D ?? default(LevelOfConfidence1D);
            }
        }

        public LevelOfConfidence2D LevelOfConfidence2D
        {
            get
            {
                return this.adjustmentResult?.Value?.Parameter?.LevelOfConfidence2D ?? default(LevelOfConfidence2D);
            }
        }

        public string MisclosurePointLabel
        {
            get
            {
                return this.misclosurePointLabel.Value;
            }
        }

        /// <summary>
        /// Despite the name, the stored value is the point id of the misclosure point, or null when
        /// none is found.
        /// </summary>
        public string MisclosurePointName
        {
            get
            {
                return this.misclosurePointName.Value;
            }
        }

        /// <summary>
        /// When the recalculation failed, TraverseBeforeAdjustment is null; GetMisclosurePoint then
        /// finds no entity id, no setups and a non-Open method, so its else branch also yields null
        /// and this property is null.
        /// </summary>
        public string MisclosurePointNameBeforeAdjustment
        {
            get
            {
                return this.misclosurePointNameBeforeAdjustment.Value;
            }
        }

        public string StartPointId
        {
            get
            {
                return this.startPointId.Value;
            }
        }

        public string StartPointLabel
        {
            get
            {
                return this.startPointLabel.Value;
            }
        }

        public double StartTraverseAzimuth
        {
            get
            {
                return this.startTraverseAzimuth.Value;
            }
        }

        public double StartTraverseAzimuthBeforeAdjustment
        {
            get
            {
                return this.startTraverseAzimuthBeforeAdjustment.Value;
            }
        }

        public ITPSTraverseResult TpsTraverseResultAfterAdjustment
        {
            get
            {
                return this.tpsTraverseResultAfterAdjustment.Value;
            }
        }

        public ITPSTraverseApplication TraverseBeforeAdjustment
        {
            get
            {
                return this.tpsTraverseApplicationBeforeAdjustment.Value;
            }
        }

        /// <summary>
        /// Resolves the misclosure point in two stages: the entity id from the traverse parameters
        /// is looked up in the cache first; if that gives nothing, the last setup is used, taking
        /// the foresight target for an open traverse and the instrument station otherwise.
        /// </summary>
        private static ITechnicalPoint GetMisclosurePoint(ITPSTraverseApplication traverseApplication, IQueryCache queryCache)
        {
            ITechnicalPoint technicalPoint = null;
            string misclosurePointEntityId = GetMisclosurePointEntityId(traverseApplication);
            if (!string.IsNullOrEmpty(misclosurePointEntityId))
            {
                technicalPoint = queryCache.TechnicalPoints.Find(misclosurePointEntityId);
            }

            if (technicalPoint == null)
            {
                // LastOrDefault gives null on an empty setup list, and every later step then stays
                // null.
                var closingSetup = traverseApplication?.TraverseSetups?.LastOrDefault();
                if (traverseApplication?.Parameter?.CalculationMethod == TPSTraverseCalculationMethod.Open)
                {
                    var foresight = closingSetup?.Foresight;
                    technicalPoint = foresight?.TargetTechnicalPoint();
                }
                else
                {
                    technicalPoint = ((ISetup)closingSetup?.InstrumentSetup)?.TechnicalPoint;
                }
            }

            return technicalPoint;
        }

        /// <summary>
        /// For an open traverse the closing point is preferred and the end foresight point is used
        /// when it is null; other calculation methods use the end point. The ?? only replaces null,
        /// so an empty ClosingPoint is returned as is and the caller then goes straight to the
        /// setup fallback.
        /// </summary>
        private static string GetMisclosurePointEntityId(ITPSTraverseApplication traverseApplication)
        {
            if (traverseApplication?.Parameter?.CalculationMethod == TPSTraverseCalculationMethod.Open)
            {
                return traverseApplication.Parameter?.ClosingPoint ?? traverseApplication.Parameter?.EndForesightPoint;
            }

            return traverseApplication?.Parameter?.EndPoint;
        }

        /// <summary>
        /// Returns null when neither the parameters nor the setups yield a technical point.
        /// </summary>
        private static string GetMisclosurePointId(ITPSTraverseApplication traverseApplication, IQueryCache queryCache)
        {
            ITechnicalPoint technicalPoint = GetMisclosurePoint(traverseApplication, queryCache);
            if (!(technicalPoint == null))
            {
                return technicalPoint.PointId();
            }

            return null;
        }

        /// <summary>
        /// The adjustment result is referenced by the id held in AdjustedTraverseResult.Result; a
        /// null or empty id gives null without touching the cache.
        /// </summary>
        private IAdjustmentResult GetAdjustmentResult()
        {
            if (!string.IsNullOrEmpty(this.tpsTraverseApplication.AdjustedTraverseResult?.Result))
            {
                return this.queryCache.AdjustmentResults.Find(this.tpsTraverseApplication.AdjustedTraverseResult.Result);
            }

            return null;
        }

        /// <summary>
        /// Order of sources: for any method other than Tensen, a set closing point wins, then the
        /// last setup (its foresight target for an open traverse, its own point otherwise); Tensen,
        /// or no setups, falls through to the last control point pair's source point. Example:
        /// Tensen with three control point pairs returns the id of the third pair's source point.
        /// </summary>
        private string GetEndPointId()
        {
            if (this.tpsTraverseApplication?.Parameter?.AdjustmentMethod != TPSTraverseAdjustmentMethod.Tensen)
            {
                if (!string.IsNullOrEmpty(this.tpsTraverseApplication?.Parameter?.ClosingPoint))
                {
                    TechnicalPoint technicalPoint = this.queryCache.LibraryTechnicalPoints.Find(this.tpsTraverseApplication?.Parameter?.ClosingPoint);
                    // Once a closing point id is set, this returns even when the library lookup
                    // finds nothing, giving an empty string instead of trying the setups.
                    return technicalPoint?.AbstractPoint?.PointId ?? string.Empty;
                }

                if ((this.tpsTraverseApplication?.TraverseSetups?.Count ?? 0) > 0)
                {
                    ITPSTraverseSetup iTPSTraverseSetup = this.tpsTraverseApplication.TraverseSetups.Last();
                    if (this.tpsTraverseApplication?.Parameter?.CalculationMethod == TPSTraverseCalculationMethod.Open)
                    {
                        return iTPSTraverseSetup?.Foresight?.TargetAbstractPoint()?.PointId ?? string.Empty;
                    }

                    // A closed traverse ends on the station of its last setup.
                    return iTPSTraverseSetup.PointId() ?? string.Empty;
                }
            }

            if ((this.tpsTraverseApplication?.Result?.ControlPointPairs?.Count ?? 0) > 0)
            {
                return this.tpsTraverseApplication.Result.ControlPointPairs.Last().SourcePoint.PointId ?? string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Unlike GetEndPointId, this ignores the closing point and the calculation method: for
        /// non-Tensen traverses with setups it always labels the last setup's own technical point.
        /// </summary>
        private string GetEndPointLabel()
        {
            if (this.tpsTraverseApplication?.Parameter?.AdjustmentMethod != TPSTraverseAdjustmentMethod.Tensen
                && (this.tpsTraverseApplication?.TraverseSetups?.Count ?? 0) > 0)
            {
                return this.tpsTraverseApplication.TraverseSetups.Last().Technicalpoint()?.Representation()?.Label ?? string.Empty;
            }

            if ((this.tpsTraverseApplication?.Result?.ControlPointPairs?.Count ?? 0) > 0)
            {
                return this.tpsTraverseApplication.Result.ControlPointPairs.Last().SourcePoint.Representation()?.Label ?? string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// An explicit end azimuth is used only when UseEndAzimuth is set and the value is a
        /// number; otherwise the azimuth is computed from the last station to the highest technical
        /// point of its foresight target, and NaN is returned when the station position, the target
        /// point id or the target position is missing.
        /// </summary>
        private double GetEndTraverseAzimuth()
        {
            if (this.tpsTraverseApplication.UseEndAzimuth && !double.IsNaN(this.tpsTraverseApplication.EndAzimuth))
            {
                return this.tpsTraverseApplication.EndAzimuth;
            }

            ITPSTraverseSetup lastSetup = this.tpsTraverseApplication.TraverseSetups.LastOrDefault();
            if (((ISetup)lastSetup?.InstrumentSetup)?.Position() == null)
            {
                return double.NaN;
            }

            if (string.IsNullOrEmpty(((ISetup)lastSetup.Foresight?.Target)?.PointId()))
            {
                return double.NaN;
            }

            // The abstract foresight target is mapped to its highest technical point, whose
            // position is used as the azimuth's far end.
            TechnicalPoint technicalPoint = ((IDictionary<IAbstractPoint, TechnicalPoint>)this.queryCache.AbstractPointToHighestTechnicalPoint)[lastSetup.Foresight.TargetAbstractPoint()];
            if (technicalPoint?.Position == null)
            {
                return double.NaN;
            }

            // The station position is passed first and the target position second.
            return Alrinor.Sprout.Geomatics.Math.Numerics.ComputeAzimuth(((ISetup)lastSetup.InstrumentSetup).Position(), technicalPoint.Position);
        }

        /// <summary>
        /// Uses the same two-stage point resolution as the misclosure id; unlike the start and end
        /// labels, the result can be null rather than an empty string.
        /// </summary>
        private string GetMisclosurePointLabel()
        {
            ITechnicalPoint technicalPoint = GetMisclosurePoint(this.tpsTraverseApplication, this.queryCache);
            return ((IMetadataProvider)technicalPoint)?.Representation()?.Label;
        }

        /// <summary>
        /// Mirrors GetEndPointId's fallback order but takes the first setup or the first control
        /// point pair, and has no closing-point or open-traverse branch.
        /// </summary>
        private string GetStartPointId()
        {
            if (this.tpsTraverseApplication?.Parameter?.AdjustmentMethod != TPSTraverseAdjustmentMethod.Tensen
                && (this.tpsTraverseApplication?.TraverseSetups?.Count ?? 0) > 0)
            {
                return this.tpsTraverseApplication.TraverseSetups.First().PointId() ?? string.Empty;
            }

            if ((this.tpsTraverseApplication?.Result?.ControlPointPairs?.Count ?? 0) > 0)
            {
                return this.tpsTraverseApplication.Result.ControlPointPairs.First().SourcePoint?.PointId ?? string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Same source order as GetStartPointId, returning the representation label instead of the
        /// id.
        /// </summary>
        private string GetStartPointLabel()
        {
            if (this.tpsTraverseApplication?.Parameter?.AdjustmentMethod != TPSTraverseAdjustmentMethod.Tensen
                && (this.tpsTraverseApplication?.TraverseSetups?.Count ?? 0) > 0)
            {
                return this.tpsTraverseApplication.TraverseSetups.First()?.Technicalpoint()?.Representation()?.Label ?? string.Empty;
            }

            if ((this.tpsTraverseApplication?.Result?.ControlPointPairs?.Count ?? 0) > 0)
            {
                return this.tpsTraverseApplication.Result.ControlPointPairs.First().SourcePoint?.Representation().Label ?? string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Mirrors GetEndTraverseAzimuth using the first setup and its backsight: an explicit start
        /// azimuth wins, otherwise the azimuth runs from the first station to the backsight
        /// target's highest technical point.
        /// </summary>
        private double GetStartTraverseAzimuth()
        {
            if (this.tpsTraverseApplication.UseStartAzimuth && !double.IsNaN(this.tpsTraverseApplication.StartAzimuth))
            {
                return this.tpsTraverseApplication.StartAzimuth;
            }

            ITPSTraverseSetup firstSetup = this.tpsTraverseApplication.TraverseSetups.FirstOrDefault();
            if (((ISetup)firstSetup?.InstrumentSetup)?.Position() == null)
            {
                return double.NaN;
            }

            if (string.IsNullOrEmpty(((ISetup)firstSetup.Backsight?.Target)?.PointId()))
            {
                return double.NaN;
            }

            TechnicalPoint technicalPoint =
                ((IDictionary<IAbstractPoint, TechnicalPoint>)this.queryCache.AbstractPointToHighestTechnicalPoint)[firstSetup.Backsight.TargetAbstractPoint()];
            if (technicalPoint?.Position == null)
            {
                return double.NaN;
            }

            return Alrinor.Sprout.Geomatics.Math.Numerics.ComputeAzimuth(((ISetup)firstSetup.InstrumentSetup).Position(), technicalPoint.Position);
        }

        /// <summary>
        /// Derives the unadjusted start azimuth from the first setup's orientation azimuth and its
        /// backsight horizontal angle combined with Angle.Add; if either is missing the result is
        /// NaN.
        /// </summary>
        private double GetStartTraverseAzimuthBeforeAdjustment()
        {
            var setups = tpsTraverseApplication?.TraverseSetups;
            var backsightAzimuth = setups.FirstOrDefault()?.Backsight?.HorizontalAngle ?? double.NaN;
            double orientation = setups.FirstOrDefault()?.InstrumentSetup?.OrientationAzimuth ?? double.NaN;
            if (double.IsNaN(backsightAzimuth) || double.IsNaN(orientation))
            {
                return double.NaN;
            }

            return Angle.Add(orientation, backsightAzimuth);
        }

        /// <summary>
        /// Recalculates the traverse without any adjustment: the four control ids from the
        /// parameters are resolved to library technical points, the stored application with the
        /// same id is cloned, and a Traverse is run with adjustment method None.
        /// </summary>
        private ITPSTraverseApplication GetTraverseApplicationBeforeAdjustment()
        {
            TechnicalPoint startTechnicalPoint = null;
            TechnicalPoint endTechnicalPoint = null;
            TechnicalPoint startBacksightTechnicalPoint = null;
            TechnicalPoint endForesightTechnicalPoint = null;
            // An empty id leaves the matching technical point null, so Traverse receives a null
            // position for it.
            if (!string.IsNullOrEmpty(this.tpsTraverseApplication.Parameter.StartPoint))
            {
                startTechnicalPoint = this.queryCache.LibraryTechnicalPoints.Find(this.tpsTraverseApplication.Parameter.StartPoint);
            }

            if (!string.IsNullOrEmpty(this.tpsTraverseApplication.Parameter.EndPoint))
            {
                endTechnicalPoint = this.queryCache.LibraryTechnicalPoints.Find(this.tpsTraverseApplication.Parameter.EndPoint);
            }

            if (!string.IsNullOrEmpty(this.tpsTraverseApplication.Parameter.StartBacksightPoint))
            {
                startBacksightTechnicalPoint = this.queryCache.LibraryTechnicalPoints.Find(this.tpsTraverseApplication.Parameter.StartBacksightPoint);
            }

            if (!string.IsNullOrEmpty(this.tpsTraverseApplication.Parameter.EndForesightPoint))
            {
                endForesightTechnicalPoint = this.queryCache.LibraryTechnicalPoints.Find(this.tpsTraverseApplication.Parameter.EndForesightPoint);
            }

            TPSTraverseApplication tPSTraverseApplication = this.queryCache.TPSTraverseApplications.Find((string)this.tpsTraverseApplication.Id());
            // If the cache has no application with this id, Traverse is built with a null
            // application.
            TPSTraverseApplication tpsTraverseApplication = ((tPSTraverseApplication != null) ? tPSTraverseApplication.Clone() : null);
            // The transformation set provider is passed as a Lazy, so the base-class property is
            // read only when Traverse asks for it.
            Traverse traverse = new Traverse(new Lazy<ITransformationSetProvider>(() => this.TransformationSetProvider), tpsTraverseApplication, startTechnicalPoint?.Position, endTechnicalPoint?.Position, startBacksightTechnicalPoint?.Position, endForesightTechnicalPoint?.Position);
            // A failed calculation makes the before-adjustment traverse null, and the dependent
            // before-adjustment properties fall back to NaN or null.
            if (!traverse.TryCalculate(TPSTraverseAdjustmentMethod.None))
            {
                return null;
            }

            return (ITPSTraverseApplication)traverse.Application;
        }

        /// <summary>
        /// Builds a new result object from the stored one rather than returning it. Without
        /// adjustment the 2D values are copied; after an adjustment the linear errors are reported
        /// as 0, Accuracy2D as NaN, and the angular misclosure as 0 when angles were balanced
        /// Sideshot or Stationwise or the traverse is open. Example: Tensen with Stationwise angle
        /// balance gives AngularMisclosure 0 while ScaleFactor is still copied.
        /// </summary>
        private ITPSTraverseResult GetTraverseResultAfterAdjustment()
        {
            ITPSTraverseParameter parameter = tpsTraverseApplication.Parameter;
            // No parameters or no stored result means no result view at all.
            if (parameter == null)
            {
                return null;
            }

            if (tpsTraverseApplication.Result == null)
            {
                return null;
            }

            ITPSTraverseResult sourceResult = tpsTraverseApplication.Result;
            TPSTraverseResult tPSTraverseResult = new TPSTraverseResult();
            if (parameter.AdjustmentMethod == TPSTraverseAdjustmentMethod.None)
            {
                tPSTraverseResult.Accuracy2D = sourceResult.Accuracy2D;
                tPSTraverseResult.AngularMisclosure = sourceResult.AngularMisclosure;
                tPSTraverseResult.DirectionOfError = sourceResult.DirectionOfError;
                tPSTraverseResult.LengthError = sourceResult.LengthError;
                tPSTraverseResult.CrossError = sourceResult.CrossError;
                tPSTraverseResult.LengthOfError = sourceResult.LengthOfError;
                tPSTraverseResult.EastError = sourceResult.EastError;
                tPSTraverseResult.NorthError = sourceResult.NorthError;
                tPSTraverseResult.ScaleFactor = sourceResult.ScaleFactor;
            }
            else
            {
                tPSTraverseResult.Accuracy2D = double.NaN;
                tPSTraverseResult.AngularMisclosure = ((parameter.AngleBalanceMethod == TPSTraverseBalanceMethod.Sideshot || parameter.AngleBalanceMethod == TPSTraverseBalanceMethod.Stationwise || parameter.CalculationMethod == TPSTraverseCalculationMethod.Open)
                    ? 0.0
                    : sourceResult.AngularMisclosure);
                tPSTraverseResult.DirectionOfError = 0.0;
                tPSTraverseResult.LengthError = 0.0;
                tPSTraverseResult.CrossError = 0.0;
                tPSTraverseResult.LengthOfError = 0.0;
                tPSTraverseResult.EastError = 0.0;
                tPSTraverseResult.NorthError = 0.0;
                tPSTraverseResult.ScaleFactor = sourceResult.ScaleFactor;
            }

            // Height values follow the same idea: they are copied unless an adjustment ran with
            // Stationwise or Sideshot height balance, in which case Accuracy1D is NaN and
            // HeightError is 0.
            if (parameter.AdjustmentMethod == TPSTraverseAdjustmentMethod.None
                || (parameter.HeightBalanceMethod != TPSTraverseBalanceMethod.Stationwise && parameter.HeightBalanceMethod != TPSTraverseBalanceMethod.Sideshot))
            {
                tPSTraverseResult.Accuracy1D = sourceResult.Accuracy1D;
                tPSTraverseResult.HeightError = sourceResult.HeightError;
            }
            else
            {
                tPSTraverseResult.Accuracy1D = double.NaN;
                tPSTraverseResult.HeightError = 0.0;
            }

            return tPSTraverseResult;
        }

        /// <summary>
        /// Each Lazy uses the default thread-safe mode, so its factory runs at most once even under
        /// concurrent reads, and an exception thrown by a factory is stored and rethrown on later
        /// reads.
        /// </summary>
        private void Initialize()
        {
            this.adjustmentResult = new Lazy<IAdjustmentResult>(this.GetAdjustmentResult);
            this.endPointId = new Lazy<string>(this.GetEndPointId);
            this.endPointLabel = new Lazy<string>(this.GetEndPointLabel);
            this.endTraverseAzimuth = new Lazy<double>(this.GetEndTraverseAzimuth);
            // Reading this forces the before-adjustment recalculation; a failed recalculation
            // gives NaN.
            this.endTraverseAzimuthBeforeAdjustment = new Lazy<double>(() => this.TraverseBeforeAdjustment?.EndAzimuth ?? double.NaN);
            this.misclosurePointLabel = new Lazy<string>(this.GetMisclosurePointLabel);
            this.misclosurePointName = new Lazy<string>(() => GetMisclosurePointId(this.tpsTraverseApplication, this.queryCache));
            // Runs the misclosure lookup on the recalculated traverse, which likewise triggers the
            // recalculation on first read.
            this.misclosurePointNameBeforeAdjustment = new Lazy<string>(() => (string)GetMisclosurePointId(this.TraverseBeforeAdjustment, this.queryCache));
            this.startPointId = new Lazy<string>(this.GetStartPointId);
            this.startPointLabel = new Lazy<string>(this.GetStartPointLabel);
            this.startTraverseAzimuth = new Lazy<double>(this.GetStartTraverseAzimuth);
            this.startTraverseAzimuthBeforeAdjustment = new Lazy<double>(this.GetStartTraverseAzimuthBeforeAdjustment);
            this.tpsTraverseApplicationBeforeAdjustment = new Lazy<ITPSTraverseApplication>(this.GetTraverseApplicationBeforeAdjustment);
            this.tpsTraverseResultAfterAdjustment = new Lazy<ITPSTraverseResult>(this.GetTraverseResultAfterAdjustment);
        }
    }
}
