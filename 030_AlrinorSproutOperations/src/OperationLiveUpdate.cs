/*
 * Carries out a live update by moving technical points and scans and writing the moved copies back
 * through the operation unit. Position differences and shift-and-rotate setups are checked and
 * turned into a TransformationParam or a WGS84 shift, then passed to the two core overloads. Those
 * overloads clone the entities, transform them, and record each valid result in transformedPoints
 * or transformedScans. The public recalculation methods each run a Core counterpart under timing
 * and logging. Settings objects are read lazily from the unit's QueryCache, so nothing is loaded
 * until a property first asks for it.
 */
using NLog;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Execution of a live update, doing changes that propagates to all dependent objects
    /// </summary>
    public sealed partial class OperationLiveUpdate
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly Lazy<ImagingSettings> imagingSettings;
        private readonly Lazy<MeshingSettings> meshingSettings;
        private readonly EntitySet<TechnicalPoint> transformedPoints;
        private readonly EntitySet<Scan> transformedScans;
        /// <summary>
        /// Keyed by settings Id; each entry starts as (settings object, null, empty difference
        /// list). It is built from QueryCache.GenericSettings on first access, and ToDictionary
        /// throws if two settings share an Id.
        /// </summary>
        private readonly Lazy<IDictionary<string, Tuple<object, object, List<DomainObjectDifference>>>> modifiedSettings;
        private readonly EntitySet<Surface> modifiedSurfaces;
        private readonly Operation operation;
        private readonly OperationUnit operationUnit;
        private readonly Lazy<ProjectSettings> projectSettings;
        private readonly Lazy<TPSSettings> tpsSettings;
        /// <summary>
        /// Set to 16 in the constructor; nothing in this part of the class changes it.
        /// </summary>
        private int maxRecalculateAveragedPointsIterations;
        /// <summary>
        /// Cleared by ResetRecalculateAveragedPointsCompleted so averaged points can be
        /// recalculated again.
        /// </summary>
        private bool recalculateAveragedPointsCompleted;

        internal OperationLiveUpdate(Operation operation, OperationUnit operationUnit)
        {
            this.modifiedSurfaces = new EntitySet<Surface>();
            this.transformedPoints = new EntitySet<TechnicalPoint>();
            this.transformedScans = new EntitySet<Scan>();
            this.maxRecalculateAveragedPointsIterations = 16;

            this.operationUnit = operationUnit;
            this.operation = operation;
            // The lambda reads QueryCache through operationUnit, which is assigned on the line
            // above; deferring it through Lazy keeps the cache untouched until the dictionary is
            // first used.
            this.modifiedSettings = new Lazy<IDictionary<string, Tuple<object, object, List<DomainObjectDifference>>>>(() => this.QueryCache.GenericSettings.ToDictionary(settings => settings.Id, settings => new Tuple<object, object, List<DomainObjectDifference>>(settings, null, new List<DomainObjectDifference>())));
            // Each settings provider is a Lazy, resolved only when the matching private property
            // reads its Value.
            this.projectSettings = this.CreateSettingsProvider<ProjectSettings>("ProjectSettings_(e2627fb4-4cd3-4aaa-8ada-2724d7ec5f88)");
            this.meshingSettings = this.CreateSettingsProvider<MeshingSettings>("MeshingSettings_(a7e31b2a-294d-4c2d-a19e-f9a2c30302a5)");
            this.imagingSettings = this.CreateSettingsProvider<ImagingSettings>("ImagingSettings_(325ea876-f502-437c-b38a-5f4d28370dce)");
            this.tpsSettings = this.CreateSettingsProvider<TPSSettings>("TPSSettings_(0abe489a-3b9e-408c-96e8-f42f895a4e39)");
        }

        internal int TotalProgress
        {
            get
            {
                return 8;
            }
        }

        private QueryCache CallerQueryCache
        {
            get { return this.operationUnit.CallerQueryCache; }
        }

        private OperationContext Context
        {
            get { return (OperationContext)this.operation.Context; }
        }

        private ImagingSettings ImagingSettings
        {
            get { return this.imagingSettings.Value; }
        }

        private bool IsProject
        {
            // True only when the unit's provider implements IProjectCatalog.
            get { return this.operationUnit.OperationUnitProvider is IProjectCatalog; }
        }

        private MeshingSettings MeshingSettings
        {
            get { return this.meshingSettings.Value; }
        }

        private ProjectSettings ProjectSettings
        {
            get { return this.projectSettings.Value; }
        }

        private QueryCache QueryCache
        {
            get { return this.operationUnit.QueryCache; }
        }

        private TPSSettings TPSSettings
        {
            get { return this.tpsSettings.Value; }
        }

        private Lazy<ITransformationSetProvider> TransformationSetProvider
        {
            get { return this.operationUnit.TransformationSetProvider; }
        }

        [Conditional("DEBUG")]
        public static void BreakIfReadOnly(DomainObject domainObject)
        {
            if (domainObject.IsReadOnly)
            {
            }
        }

        /// <summary>
        /// Each public recalculation entry point runs its Core method through
        /// Diagnostics.ExecuteAndLogTime under its own name, at Info level.
        /// </summary>
        public void ReCalculateAveragedGNSSChains()
        {
            Diagnostics.ExecuteAndLogTime(
                this.ReCalculateAveragedGNSSChainsCore,
                nameof(this.ReCalculateAveragedGNSSChains),
                Logger,
                LogLevel.Info);
        }

        public void ReCalculateAveragedPoints()
        {
            Diagnostics.ExecuteAndLogTime(
                this.ReCalculateAveragedPointsCore,
                nameof(this.ReCalculateAveragedPoints),
                Logger,
                LogLevel.Info);
        }

        public void ReCalculateCogoApplications()
        {
            Diagnostics.ExecuteAndLogTime(
                this.ReCalculateCogoApplicationsCore,
                nameof(this.ReCalculateCogoApplications),
                Logger,
                LogLevel.Info);
        }

        public void ReCalculateImagePoints()
        {
            Diagnostics.ExecuteAndLogTime(
                this.ReCalculateImagePointsCore,
                nameof(this.ReCalculateImagePoints),
                Logger,
                LogLevel.Info);
        }

        /// <returns>true, if master was set</returns>
        public bool TrySetMasterCoordinateSystem(IEnumerable<IDataSource> dataSources)
        {
            // Null entries are dropped first. A null sequence, an empty one, or one holding only
            // nulls such as {null, null} returns false without running or timing the core method.
            var dataSourceCollection = dataSources != null ? dataSources.WhereNotNull().ToList() : null;
            if (dataSourceCollection == null || dataSourceCollection.Count == 0)
            {
                return false;
            }

            return Diagnostics.ExecuteAndLogTime(
                () => this.TrySetMasterCoordinateSystemCore(dataSourceCollection),
                nameof(this.TrySetMasterCoordinateSystem),
                Logger,
                LogLevel.Info);
        }

        public void UpdateArcDimensionKind()
        {
            Diagnostics.ExecuteAndLogTime(
                this.UpdateArcDimensionKindCore,
                nameof(this.UpdateArcDimensionKind),
                Logger,
                LogLevel.Info);
        }

        internal static bool HasPositionChanged(Lazy<ITransformationSetProvider> transformationSetProvider, ITechnicalPoint tp1, ITechnicalPoint tp2)
        {
            // Compares the two points by their data source and position through the overload
            // below.
            return OperationLiveUpdate.HasPositionChanged(transformationSetProvider, tp1.DataSource, tp1.Position, tp2.DataSource, tp2.Position);
        }

        internal static bool HasPositionChanged(Lazy<ITransformationSetProvider> transformationSetProvider, IDataSource ds1, IPosition p1, IDataSource ds2, IPosition p2)
        {
            // When neither position has an X, Y or Z value there is nothing to compare, so the
            // position counts as unchanged.
            if (!(p1.HasXYOrZ() || p2.HasXYOrZ()))
            {
                // XY and Z not available in any
                return false;
            }

            // compare the ds and CRS, positions of different ds/crs may have changed even if XYZ are identical
            if (!DataSourceMetadata.AreEqual(ds1, ds2) || !CoordinateReferenceSystemMetadata.AreEqual(p1.CRS, p2.CRS) || p1.GetDimension() != p2.GetDimension())
            {
                return true;
            }

            PositionDifference positionDifference;
            // Reports a change only if both positions are defined, the difference can be computed,
            // and the result is neither undefined nor zero. Example: same data source and CRS with
            // identical XYZ gives a zero difference, so the result is false. If either position is
            // undefined, the result is also false.
            return !p1.IsUndefined() && !p2.IsUndefined() && OperationMath.ComputePositionDifference(CoordinateReferenceSystem.Undefined, transformationSetProvider, ds1, p1, ds2, p2, out positionDifference) && !positionDifference.IsUndefinedOrZero();
        }

        internal void ResetRecalculateAveragedPointsCompleted()
        {
            this.recalculateAveragedPointsCompleted = false;
        }

        internal void TransformAndUpdate(EntitySet<TechnicalPoint> technicalPoints, IPositionDifference positionDifference)
        {
            // A null set is rejected up front, before any transformation is chosen.
            if (technicalPoints == null)
            {
                throw new ArgumentNullException(nameof(technicalPoints));
            }

            // An undefined or zero difference leaves every point untouched.
            if (positionDifference.IsUndefinedOrZero())
            {
                return;
            }

            // A local-grid difference becomes a Helmert transformation. A WGS84 cartesian
            // difference is passed on unchanged as a shift. Any other kind throws, with the
            // difference's text as the message.
            if (positionDifference.IsLocalGrid())
            {
                this.TransformAndUpdate(technicalPoints, HelmertXYH.FromPositionDifference(positionDifference), null);
            }
            else if (positionDifference.IsWGS84Cartesian())
            {
                this.TransformAndUpdate(technicalPoints, null, positionDifference);
            }
            else
            {
                throw new InvalidOperationException(positionDifference.ToString());
            }
        }

        internal void TransformAndUpdate(EntitySet<TechnicalPoint> technicalPoints, IShiftAndRotateSetup shiftAndRotateSetup)
        {
            if (technicalPoints == null)
            {
                throw new ArgumentNullException(nameof(technicalPoints));
            }

            if (!shiftAndRotateSetup.IsUndefinedOrZero())
            {
                if (shiftAndRotateSetup.IsLocalGrid())
                {
                    // The station difference is passed as well only when it carries a dimension
                    // difference, so that the core overload also recalculates TPS target heights.
                    this.TransformAndUpdate(technicalPoints, HelmertXYH.FromShiftAndRotateSetup(shiftAndRotateSetup), shiftAndRotateSetup.StationDifference.HasDimensionDifference() ? shiftAndRotateSetup.StationDifference : null);
                }
                else if (shiftAndRotateSetup.IsWGS84Cartesian())
                {
                    // WGS84 cartesian setups may only shift; a rotation throws before any point is
                    // changed.
                    if (shiftAndRotateSetup.HasRotation())
                    {
                        throw new NotSupportedException("Rotation is not supported for WGS84 cartesian setups.");
                    }

                    this.TransformAndUpdate(technicalPoints, shiftAndRotateSetup.Shift);
                }
                else
                {
                    throw new InvalidOperationException(shiftAndRotateSetup.ToString());
                }
            }
            else if (shiftAndRotateSetup.Shift.HasDimensionDifference())
            {
                this.TransformAndUpdate(technicalPoints, null, shiftAndRotateSetup.Shift);
            }
        }

        internal void TransformAndUpdate(EntitySet<Scan> scans, IPositionDifference positionDifference)
        {
            if (scans == null)
            {
                throw new ArgumentNullException(nameof(scans));
            }

            if (positionDifference.IsUndefinedOrZero())
            {
                return;
            }

            // Mirrors the technical point dispatch: local grid becomes a Helmert transformation,
            // WGS84 cartesian is passed as a shift, and anything else throws.
            if (positionDifference.IsLocalGrid())
            {
                this.TransformAndUpdate(scans, HelmertXYH.FromPositionDifference(positionDifference), null);
            }
            else if (positionDifference.IsWGS84Cartesian())
            {
                this.TransformAndUpdate(scans, null, positionDifference);
            }
            else
            {
                throw new InvalidOperationException(positionDifference.ToString());
            }
        }

        internal void TransformAndUpdate(EntitySet<Scan> scans, IShiftAndRotateSetup shiftAndRotateSetup)
        {
            if (scans == null)
            {
                throw new ArgumentNullException(nameof(scans));
            }

            if (!shiftAndRotateSetup.IsUndefinedOrZero())
            {
                if (shiftAndRotateSetup.IsLocalGrid())
                {
                    // Scale is set to 1 on a new ShiftAndRotateSetup built from the argument, so
                    // point clouds are shifted and rotated but never scaled, and the argument
                    // keeps its own scale.
                    this.TransformAndUpdate(scans, HelmertXYH.FromShiftAndRotateSetup(new ShiftAndRotateSetup(shiftAndRotateSetup) { Scale = 1d }), null);
                }
                else if (shiftAndRotateSetup.IsWGS84Cartesian())
                {
                    if (shiftAndRotateSetup.HasRotation())
                    {
                        throw new NotSupportedException("Rotation is not supported for WGS84 cartesian setups.");
                    }

                    this.TransformAndUpdate(scans, shiftAndRotateSetup.Shift);
                }
                else
                {
                    throw new InvalidOperationException(shiftAndRotateSetup.ToString());
                }
            }
        }

        internal void TransformAndUpdate(EntitySet<TechnicalPoint> technicalPoints, TransformationParam transformationParam, IPositionDifference positionDifference)
        {
            // Works on writable clones. The TechnicalPoints already in the unit's ModifiedEntities
            // are then passed to ReplaceRange on the clone set, so the clones line up with changes
            // made earlier in the same unit.
            EntitySet<TechnicalPoint> technicalPointClones = technicalPoints.Select(this.GetWritableClone).ToEntitySet();
            technicalPointClones.ReplaceRange(new EntitySet<TechnicalPoint>(this.operationUnit.ModifiedEntities.OfType<TechnicalPoint>()));
            if (transformationParam != null)
            {
                technicalPointClones.Transform(this.TransformationSetProvider, transformationParam);
            }
            else if (positionDifference != null)
            {
                if (positionDifference.IsWGS84Cartesian())
                {
                    technicalPointClones.Transform(this.TransformationSetProvider, positionDifference);
                }
                else if (!positionDifference.HasDimensionDifference())
                {
                    throw new ArgumentException($"PositionDifference '{positionDifference}' not supported for TechnicalPoints", nameof(positionDifference));
                }
            }
            else
            {
                throw new ArgumentNullException(nameof(positionDifference));
            }

            // Because && binds tighter than ||, this reads: (the transformation is a Helmert with
            // a NaN HeightShift) or (the difference has a dimension difference). Example: a
            // Helmert whose HeightShift is NaN triggers the TPS target height recalculation.
            if (transformationParam as IHelmertXYH != null && double.IsNaN((transformationParam as IHelmertXYH).HeightShift) || positionDifference.HasDimensionDifference())
            {
                this.ReCalculateTPSTargetHeights(technicalPointClones);
            }

            // Only points still valid after the transformation are recorded and written to the
            // unit; invalid ones are logged as warnings and left out.
            foreach (TechnicalPoint technicalPoint in technicalPointClones)
            {
                if (technicalPoint.IsValid)
                {
                    this.transformedPoints.Add(technicalPoint);
                    this.operationUnit.Update(technicalPoint);
                }
                else
                {
                    Logger.Warn(() => $"TODO OSP-3333; TechnicalPoint '{technicalPoint}' became invalid after transformation.");
                }
            }
        }

        internal void TransformAndUpdate(EntitySet<Scan> scans, TransformationParam transformationParam, IPositionDifference positionDifference)
        {
            // Checked before cloning: without a TransformationParam, the caller must give a WGS84
            // cartesian difference, or nothing is done and an exception is thrown.
            if (transformationParam == null)
            {
                if (positionDifference == null)
                {
                    throw new ArgumentNullException(nameof(positionDifference));
                }

                if (!positionDifference.IsWGS84Cartesian())
                {
                    throw new ArgumentException($"PositionDifference '{positionDifference}' not supported for Scans", nameof(positionDifference));
                }
            }

            EntitySet<Scan> scanClones = scans.Select(this.GetWritableClone).ToEntitySet();
            scanClones.ReplaceRange(new EntitySet<Scan>(this.operationUnit.ModifiedEntities.OfType<Scan>()));
            foreach (Scan item in scanClones)
            {
                TransformationParam transformation = transformationParam;
                // With a WGS84 difference, each scan gets its own Helmert transformation. It is
                // derived from the local-grid difference at that scan's station point, so one
                // global shift becomes a separate local shift per station.
                if (positionDifference != null)
                {
                    // The station point is needed for that conversion, so a scan missing its Setup
                    // or the Setup's TechnicalPoint throws instead of being skipped.
                    if (item.Setup == null)
                    {
                        throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Scan '{0}' has no Setup assigned.", item.FeatureId));
                    }

                    ITechnicalPoint stationTechPoint = item.Setup.TechnicalPoint;
                    if (stationTechPoint == null)
                    {
                        throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "The Setup of Scan '{0}' has no TechnicalPoint.", item.FeatureId));
                    }

                    PositionDifference stationPositionDifference = Extensions.ComputePositionDifferenceLocalGrid(stationTechPoint, this.TransformationSetProvider, positionDifference);
                    transformation = HelmertXYH.FromPositionDifference(stationPositionDifference);
                }

                // Scans whose shape is not a point cloud revision are not transformed, but they
                // still pass through the update loop below.
                var scanShape = item.Shape as Pcl.Contracts.IPointCloudRevision;
                if (scanShape == null)
                {
                    continue;
                }

                scanShape.Transform(transformation);
            }

            // Setups already modified in this unit, keyed by Id; ToDictionary throws on duplicate
            // Ids.
            IDictionary<string, SetupEntity> setups = operationUnit.ModifiedEntities.OfType<SetupEntity>().ToDictionary(scan => scan.Id);

            var enumerator = scanClones.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    var scan = enumerator.Current;
                    if (scan.IsValid)
                    {
                        Logger.Debug(() => $"Updated and added scan {scan.FeatureId}");
                        SetupEntity setupEntity;
                        // Points a valid scan at the modified SetupEntity from this unit, so the
                        // scan is saved against the same setup instance that is being updated.
                        if (scan.Setup != null && setups.TryGetValue(scan.Setup.Id(), out setupEntity))
                        {
                            scan.Setup = (ISetup)setupEntity;
                        }

                        // Like technical points, only valid scans are recorded in transformedScans
                        // and written to the unit; invalid ones are only logged.
                        this.transformedScans.Add(scan);
                        this.operationUnit.Update(scan);
                    }
                    else
                    {
                        Logger.Warn(() => $"Scan {scan.FeatureId} is no longer valid");
                    }
                }
            }
            finally
            {
                // Disposing in finally releases the enumerator even when Update throws partway
                // through the loop.
                enumerator.Dispose();
            }
        }
    }
}
