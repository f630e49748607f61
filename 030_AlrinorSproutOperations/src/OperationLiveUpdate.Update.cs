/*
 * Refreshes derived project data after an operation unit has collected its changes. Update reads
 * the operation's live-update flags, sets up the batch query cache's types, renews transformation
 * sets from modified ones, then runs each flagged recalculation step in a fixed order, timing each
 * and checking for cancellation between them, and always ends by removing unreferenced objects.
 * The private helpers compare entities held in the caller's query cache with their current state
 * to detect moved points, changed camera poses and changed position sources. They also group
 * technical points that feed averaging by point id and re-average GNSS chains per track.
 * TransformAndUpdate moves IFC models by a Helmert transformation through writable clones that it
 * registers with the unit.
 */
namespace Alrinor.Sprout.Operations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Contracts;
    using Dom;
    using Dom.Bim;
    using Dom.CoordinateSystems;
    using Dom.CoordinateSystems.Transformations;
    using Dom.Gnss;
    using Dom.Imaging;
    using Dom.Level.Applications;
    using Dom.Persistence;
    using Dom.Persistence.Settings;
    using Geomatics.Contracts.CoordinateSystems;
    using Geomatics.Math;
    using Alrinor.Sprout.Extensions;
    using Model;
    using NLog;
    using Persistence.Contracts;
    using Utility;
    using Utility.Collections;
    using Workspace.Cache;

    public sealed partial class OperationLiveUpdate
    {
        internal void TransformAndUpdate(
            EntitySet<IfcModel> ifcModels,
            TransformationParam transformationParam,
            IPositionDifference positionDifference)
        {
            // Either a transformation or a position difference must be supplied; the difference
            // must be in local grid because it is converted with HelmertXYH further down.
            if (transformationParam == null)
            {
                if (positionDifference == null)
                {
                    throw new ArgumentNullException(nameof(positionDifference));
                }
                if (!positionDifference.IsLocalGrid())
                {
                    throw new ArgumentException("The position difference needs to be in LG.", nameof(positionDifference));
                }
            }
            // The models are swapped for the unit's writable clones, then IFC models already
            // modified in this unit are passed to ReplaceRange, so the transform is applied to the
            // unit's working copies.
            ifcModels = ifcModels
                .Select(this.GetWritableClone)
                .ToEntitySet();
            ifcModels.ReplaceRange(new EntitySet<IfcModel>(operationUnit.ModifiedEntities.OfType<IfcModel>()));
            // When both arguments are given, the position difference wins and overwrites
            // transformationParam.
            if (positionDifference != null)
            {
                transformationParam = HelmertXYH.FromPositionDifference(positionDifference);
            }
            foreach (var ifcModel in ifcModels)
            {
                ifcModel.Transform(transformationParam);
                // Each transformed model is handed back to the unit so the change is recorded
                // there.
                operationUnit.Update(ifcModel);
            }
        }

        internal void Update()
        {
            // Units that are not projects need no live update, so nothing is queried or
            // recalculated.
            if (!this.IsProject)
            {
                return;
            }
            var liveUpdateFlags = Operation.GetLiveUpdateFlags(this.operation);
            var batchQueryCache = this.QueryCache;
            // The batch types are set only once per cache, so later calls keep whatever list the
            // first call built. With any live-update flag set, setup entities are added, and
            // modified technical points add GNSS chains, images and transformation sets on top of
            // that.
            if (!batchQueryCache.HasBatchQueryTypes)
            {
                batchQueryCache.SetBatchQueryTypes(
                    typeof(Image),
                    typeof(TechnicalPoint),
                    typeof(Setup),
                    typeof(GenericSettings),
                    typeof(TransformationSet),
                    typeof(Transformation));
                if (liveUpdateFlags != 0)
                {
                    batchQueryCache.AppendBatchQueryTypes(typeof(SetupEntity));
                    if (this.operationUnit.ModifiedEntities.OfType<TechnicalPoint>().Any())
                    {
                        batchQueryCache.AppendBatchQueryTypes(typeof(GNSSChain));
                        batchQueryCache.AppendBatchQueryTypes(typeof(Image));
                        batchQueryCache.AppendBatchQueryTypes(typeof(TransformationSet));
                    }
                }
            }
            // Coordinate-system operations skip this step. For any other operation, each modified
            // transformation set gets its local filenames first, and the provider is then renewed
            // with the modified sets followed by the cached ones.
            if (!(this.operation is CoordinateSystemOperation))
            {
                var transformationSets = operationUnit.ModifiedEntities.OfType<TransformationSet>().ToEntitySet();
                if (transformationSets.Count > 0)
                {
                    foreach (var transformationSet in transformationSets)
                    {
                        transformationSet.EstablishLocalFilenames(operationUnit);
                    }
                    operationUnit.TransformationSetProvider.Value.Renew(transformationSets.Concat(this.QueryCache.TransformationSets).ToEntitySet());
                }
            }
            // Each optional step runs only when its bit is set in the flags; a flags value of zero
            // skips all of them except the final cleanup.
            if ((liveUpdateFlags & OperationLiveUpdateFlags.UpdateLevelLineApplications) > 0)
            {
                Diagnostics.ExecuteAndLogTime(
                    this.UpdateLevelLineApplications,
                    "Updating of second list took {0} ms.",
                    logger: Logger);
            }
            // Checking for cancellation between steps stops a cancelled operation before the next
            // costly recalculation starts.
            this.operationUnit.ThrowIfCanceled(this.operation);
            // Averaged points are skipped once recalculateAveragedPointsCompleted is set, even
            // when their flag is present.
            if (!this.recalculateAveragedPointsCompleted)
            {
                if ((liveUpdateFlags & OperationLiveUpdateFlags.UpdateAveragedPoints) > 0)
                {
                    Diagnostics.ExecuteAndLogTime(
                        this.UpdateAveragedPoints,
                        "Updating of averaged points took {0} ms.",
                        logger: Logger);
                }
            }
            this.operationUnit.ThrowIfCanceled(this.operation);
            if ((liveUpdateFlags & OperationLiveUpdateFlags.UpdateImagePoints) > 0)
            {
                Diagnostics.ExecuteAndLogTime(
                    this.UpdateImagePoints,
                    "Updating of image points took {0} ms.",
                    logger: Logger);
            }
            this.operationUnit.ThrowIfCanceled(this.operation);
            if ((liveUpdateFlags & OperationLiveUpdateFlags.UpdateFeatures) > 0)
            {
                Diagnostics.ExecuteAndLogTime(this.UpdateFeatures, "Updating of features took {0} ms.", logger: Logger);
            }
            this.operationUnit.ThrowIfCanceled(this.operation);
            if ((liveUpdateFlags & OperationLiveUpdateFlags.UpdateAveragedChains) > 0)
            {
                Diagnostics.ExecuteAndLogTime(
                    () => this.UpdateAveragedChains(),
                    "Updating of averaged chains took {0} ms.",
                    logger: Logger);
            }
            this.operationUnit.ThrowIfCanceled(this.operation);
            if ((liveUpdateFlags & OperationLiveUpdateFlags.UpdateCogoApplications) > 0)
            {
                Diagnostics.ExecuteAndLogTime(
                    this.UpdateCogoApplications,
                    "Updating of CogoApplication took {0} ms.",
                    logger: Logger);
            }
            this.operationUnit.ThrowIfCanceled(this.operation);
            if ((liveUpdateFlags & OperationLiveUpdateFlags.UpdateSurfaces) > 0)
            {
                Diagnostics.ExecuteAndLogTime(
                    this.UpdateSurfaces,
                    "Updating of Surfaces took {0} ms.",
                    logger: Logger);
            }
            this.operationUnit.ThrowIfCanceled(this.operation);
            // Cleanup runs regardless of the flags and after every other step, so objects left
            // without references by the earlier steps are removed as well.
            Diagnostics.ExecuteAndLogTime(this.RemoveUnreferencedObjects, "Removing unreferenced objects took {0} ms.", logger: Logger);
            this.operationUnit.ThrowIfCanceled(this.operation);
        }

        /// <summary>
        /// The Lazy defers loading until Value is first read; settingsKind does not influence what
        /// is loaded.
        /// </summary>
        private Lazy<T> CreateSettingsProvider<T>(string settingsKind)
            where T : PersistenceSettings, new()
        {
            // The settings of the unit's catalog are loaded once per unit (see OperationUnit.LoadPersistenceSettings).
            return new Lazy<T>(this.operationUnit.LoadPersistenceSettings<T>);
        }

        /// <summary>
        /// Always returns an object other than the argument. If the unit hands back the same
        /// instance, a separate clone is made. For example, an object that is already writable in
        /// the unit yields a fresh Clone rather than itself.
        /// </summary>
        private T GetOrCreateClone<T>(T domainObject)
            where T : DomainObject
        {
            var clone = this.GetWritableClone(domainObject);
            if (clone == domainObject)
            {
                return domainObject.Clone();
            }
            return clone;
        }

        private T GetWritableClone<T>(T domainObject)
            where T : DomainObject
        {
            return this.operationUnit.GetWritableClone(domainObject);
        }

        /// <summary>
        /// An image with no copy in the caller cache counts as unchanged. Otherwise a moved setup
        /// point, or a different attitude when both setups are camera poses, means the pose
        /// changed.
        /// </summary>
        private bool HasCameraPoseChanged(IImage image)
        {
            var callerImage = this.CallerQueryCache.Images.Find(image.Id());
            if (callerImage == null)
            {
                return false;
            }
            if (callerImage.SetupTechnicalPoint() != null
                && HasPositionChanged(this.TransformationSetProvider, callerImage.SetupTechnicalPoint(), image.SetupTechnicalPoint()))
            {
                return true;
            }
            if (callerImage.InstrumentSetup is ICameraPose callerCameraPose
                && image.InstrumentSetup is ICameraPose cameraPose)
            {
                return callerCameraPose.Attitude != cameraPose.Attitude;
            }
            return false;
        }

        /// <summary>
        /// A point missing from the caller cache is reported as not moved; otherwise positions are
        /// compared through the transformation set provider.
        /// </summary>
        private bool HasPositionChanged(ITechnicalPoint tp)
        {
            var technicalPoint = this.CallerQueryCache.TechnicalPoints.Find(tp.Id());
            if (technicalPoint != null)
            {
                return HasPositionChanged(this.TransformationSetProvider, technicalPoint, tp);
            }
            return false;
        }

        /// <summary>
        /// Reports false when the setup is unknown to the caller cache.
        /// </summary>
        private bool HasPositionSourceChanged(ISetup s)
        {
            var setup = this.CallerQueryCache.Setups.Find(s.Id());
            if (setup == null)
            {
                return false;
            }
            // The two null checks are compared with each other, so a change is reported when only
            // one side has a technical point. For example, a setup that had a point before and has
            // none now returns true.
            if (s.TechnicalPoint == null != (setup.TechnicalPoint == null))
            {
                return true;
            }
            return !s.TechnicalPoint.IsIdentical(setup.TechnicalPoint);
        }

        /// <summary>
        /// Builds a map from point id to the technical points whose changes need re-averaging.
        /// </summary>
        private Dictionary<string, EntitySet<TechnicalPoint>> QueryAveragingContributors()
        {
            var dictionary = new StringIdDictionary<EntitySet<TechnicalPoint>>();
            // Candidates come from transformed points, new or modified points, targets of modified
            // measurements, and start and end points of modified level line applications; removed
            // entities are dropped.
            var changedTechnicalPoints = this.transformedPoints
                .Concat(this.operationUnit.NewOrModifiedEntities.OfType<TechnicalPoint>())
                .Concat(
                    this.operationUnit.ModifiedEntities
                        .OfType<IMeasurement>()
                        .Select(m => m.TargetTechnicalPoint())
                        .OfType<TechnicalPoint>())
                .Concat(
                    this.operationUnit.ModifiedEntities
                        .OfType<ILevelLineApplication>()
                        .SelectMany(l => new[] { l.StartPoint, l.EndPoint }.OfType<TechnicalPoint>()))
                .Where(tp => !this.operationUnit.IsRemovedEntity(tp))
                .ToEntitySet();
            var batchQueryCache = this.QueryCache;
            foreach (var modifiedTp in changedTechnicalPoints)
            {
                var tp = batchQueryCache.TechnicalPoints.Find(modifiedTp.Id());
                // A point counts as changed when the batch cache lacks it, holds a newer version,
                // holds an unequal one, has another point id, or differs in the raw-data-deleted
                // state.
                if (tp == null || tp.LastModified > modifiedTp.LastModified ||
                    !tp.Equals(modifiedTp) || !string.Equals(tp.PointId(), modifiedTp.PointId())
                    || tp.IsRawDataDeleted() != modifiedTp.IsRawDataDeleted())
                {
                    var pointId = modifiedTp.PointId();
                    // Points with an empty or null id cannot be grouped and are left out.
                    if (!string.IsNullOrEmpty(pointId))
                    {
                        // The factory creates the set on the first occurrence of an id, so two
                        // changed points both named P1 end up in one set under P1.
                        dictionary.Add(pointId, _ => new EntitySet<TechnicalPoint>(), modifiedTp);
                    }
                }
            }
            return dictionary;
        }

        private void ReCalculateAveragedGNSSChains(IEnumerable<GNSSChain> gnssChains)
        {
            // Both tolerances are double.MaxValue, and the fourth argument is the negation of the
            // AveragingUseWeights setting.
            using (var averager = new PointAveraging(
                this.TransformationSetProvider.Value?.MasterTransformationSetEvaluator,
                double.MaxValue,
                double.MaxValue,
                !this.TPSSettings.AveragingUseWeights))
            {
                // The coordinate conversion is assigned only when a transformation set provider
                // exists.
                if (this.TransformationSetProvider != null)
                {
                    averager.CoordinateConversion = this.TransformToTargetCrs;
                }
                // Chains that are not removed are grouped by track, compared by entity id, so each
                // track is averaged once.
                foreach (var chains in gnssChains.Where(c => !this.operationUnit.IsRemovedEntity(c)).ToEntitySet()
                    .GroupBy(tp => tp.Track, EntityIdComparer<IGNSSTrack>.Instance))
                {
                    // When the per-track overload returns false, every chain of that track except
                    // the averaged result is removed from the unit.
                    if (!this.ReCalculateAveragedGNSSChains(averager, chains.Where(c => true).ToList(), out var averagedGNSSChain))
                    {
                        foreach (var garbage in chains.Where(m => m != averagedGNSSChain))
                        {
                            this.operationUnit.Remove(garbage);
                        }
                    }
                }
            }
        }
    }
}
