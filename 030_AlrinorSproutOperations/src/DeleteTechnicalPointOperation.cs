using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Cache;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Delete operation for <see cref="Dom.TechnicalPoint"/>
    /// </summary>
    [Serializable]
    public sealed class DeleteTechnicalPointOperation
        : DeleteOperation<TechnicalPoint>
    {
        /// <summary>
        /// Not serialized. An instance restored by deserialization has this field false until it is
        /// set, because the constructor's true is not applied.
        /// </summary>
        [NonSerialized]
        private bool deleteIfSourcedBySetup;

        internal DeleteTechnicalPointOperation(DeleteContext deleteContext)
            : base(deleteContext)
        {
            // Cascading to the setup is the default for operations built through this constructor.
            this.deleteIfSourcedBySetup = true;
        }

        #region properties

        /// <summary>
        /// Since a <see cref="TechnicalPoint"/> is used as input for <see cref="TPSSetup"/>, their is no way of
        /// removing just the references in <see cref="TPSSetup"/>. Set this property to <c>true</c> to cascade by deleting 
        /// the <see cref="TPSSetup"/>. 
        /// </summary>
        internal bool DeleteIfSourcedBySetup
        {
            get { return this.deleteIfSourcedBySetup; }
            set { this.deleteIfSourcedBySetup = value; }
        }
        #endregion

        /// <summary>
        /// Deletes multiple technical points including the ones that are part of an average, deletes the setup using the point
        /// as target point, and removes the references to the points of all setups using the point as source point and deletes their
        /// measurements if averaging is disabled.
        /// Returns an <see cref="OperationUnit"/> containing the generated operations.
        /// </summary>
        /// <param name="operationUnit">operation unit used as fundamental operational context</param>
        /// <param name="technicalPoints">technical points to be removed</param>
        /// <param name="deleteIfSourcedBySetup">Cascade delete a <see cref="TechnicalPoint"/> used as source of a 
        /// <see cref="AbstractPoint"/> measurement</param>
        public static void Delete(OperationUnit operationUnit, IEnumerable<TechnicalPoint> technicalPoints,
            bool deleteIfSourcedBySetup = true)
        {
            Delete(operationUnit, technicalPoints, null, null, deleteIfSourcedBySetup);
        }

        ///<summary>
        ///  Deletes multiple technical points including the ones that are part of an average, deletes the setup using the point
        /// as target point, and removes the references to the points of all setups using the point as source point and deletes their
        /// measurements if averaging is disabled.
        /// Technical points that are averaged are only deleted when they match the given composite predicate.<see cref="Dom.TechnicalPoint"/>,
        /// Setups are only deleted when they match the given predicate.<see cref="Dom.SetupEntity"/>.
        /// Returns an <see cref="OperationUnit"/> containing the generated operations.
        /// </summary>
        /// <param name="operationUnit">operation unit used as fundamental operational context</param>
        /// <param name="technicalPoints">technical points to be removed</param>
        ///<param name="averageContributorPredicate">predicate used to limit the deletion of average contributors</param>
        ///<param name="setupPredicate">predicate used to limit the deletion of setups</param>
        /// <param name="deleteIfSourcedBySetup">Cascade delete a <see cref="TechnicalPoint"/> used as source of a 
        /// <see cref="AbstractPoint"/> measurement</param>
        public static void Delete(OperationUnit operationUnit, IEnumerable<TechnicalPoint> technicalPoints,
            System.Func<TechnicalPoint, bool> averageContributorPredicate, System.Func<SetupEntity, bool> setupPredicate, bool deleteIfSourcedBySetup)
        {
            // All deletions and modifications from every point share one context. Points reached
            // twice, directly and as average contributors, are therefore handled once.
            var operation = new DeleteContext(operationUnit.RemovedEntities);
            // The snapshot is taken before any preparation, so the lookups reflect the state
            // before this batch. The Contains filters are what exclude entities already handled.
            var queryCache = operationUnit.CreateQueryCacheSnapshot();
            foreach (var tp in technicalPoints)
                Prepare(operation, operationUnit, queryCache, tp, averageContributorPredicate, setupPredicate, deleteIfSourcedBySetup);

            // Nothing is removed until every point has been prepared.
            operation.Remove(operationUnit);
        }

        /// <summary>
        /// Collects deletions and modifications into the context without applying them. Cascades
        /// into average contributors, setups, measurements, images, surfaces, stakeout, level and
        /// cogo data, and the abstract point.
        /// </summary>
        internal static void Prepare(DeleteContext operation, OperationUnit operationUnit,
            QueryCache queryCache, ITechnicalPoint technicalPoint,
            System.Func<TechnicalPoint, bool> averageContributorPredicate, System.Func<SetupEntity, bool> setupPredicate,
            bool deleteIfSourcedBySetup)
        {
            // Guards against deleting the same point twice. The recursion over average
            // contributors below calls back into this method, and this check is what stops it from
            // revisiting a point already in the context.
            if (!operation.IsDeletable(technicalPoint))
                return;

            if (technicalPoint.IsAveraged() && technicalPoint.AbstractPoint != null)
            {
                // Contributors already queued are skipped, and only measured ones take part. For
                // the empty case, the indexer must return an empty sequence for an abstract point
                // with no technical points.
                var averageContributorTechnicalPoints = queryCache.AbstractPointToTechnicalPoints[technicalPoint.AbstractPoint].Where(tp => !operation.Contains(tp) && tp.IsMeasured());
                if (averageContributorPredicate != null)
                    averageContributorTechnicalPoints = averageContributorTechnicalPoints.Where(averageContributorPredicate);

                // The recursive call passes null predicates, so the caller's filters limit only
                // the first level of contributors. Contributors reached from them are not
                // filtered.
                foreach (var averageContributorTechnicalPoint in averageContributorTechnicalPoints)
                    Prepare(operation, operationUnit, queryCache, averageContributorTechnicalPoint, null, null, deleteIfSourcedBySetup);
            }

            var setups = queryCache.TechnicalPointToSetup[technicalPoint].Where(s => !operation.Contains(s));
            if (setupPredicate != null)
                setups = setups.Where(setupPredicate);
            foreach (var setup in setups)
            {
                // Setups are cloned as writable before being changed, and the clone is what gets
                // recorded.
                var modifiableSetup = operationUnit.GetWritableClone(setup);

                var tpsSetup = modifiableSetup as ITPSInstrumentSetup;
                if (tpsSetup != null)
                {
                    if (tpsSetup.SourceTechnicalPoint.IsAdjustedLeastSquare() ||
                        tpsSetup.SourceOrientationAzimuthSource == OrientationAzimuthSource.AdjustedLeastSquare)
                    {
                        // The setup is kept only if reverting succeeded and its own point
                        // survives, meaning it is persisted and not queued for deletion. Otherwise
                        // it falls through to the keep-or-delete decision below.
                        if (tpsSetup.RevertToSetup() && !modifiableSetup.TechnicalPoint.IsTransient() && !operation.Contains(modifiableSetup.TechnicalPoint))
                        {
                            ResetSetupOrSourceTechnicalPoint(operation, modifiableSetup);
                            operation.AddModified(modifiableSetup);
                            continue;
                        }

                        if (!deleteIfSourcedBySetup)
                        {
                            if (modifiableSetup.TechnicalPoint.IsTransient())
                                operationUnit.Put(modifiableSetup.TechnicalPoint.Entity(), false);
                            // This is a return, not a continue. It leaves the whole method, so the
                            // remaining setups, the PushBack of the point and all the reference
                            // cleanup below are skipped and the point stays. A transient setup
                            // point is first put into the unit so it is kept.
                            return;
                        }
                        // The point is detached from the setup before the setup is handed to its
                        // own delete preparation.
                        modifiableSetup.TechnicalPoint = null;
                        DeleteSetupEntityOperation.Prepare(operation, operationUnit, queryCache, modifiableSetup);
                    }
                    else
                    {
                        if (tpsSetup.RevertToSource() && !modifiableSetup.TechnicalPoint.IsTransient() && !operation.Contains(modifiableSetup.TechnicalPoint))
                        {
                            ResetSetupOrSourceTechnicalPoint(operation, modifiableSetup);
                            operation.AddModified(modifiableSetup);
                            continue;
                        }

                        if (!deleteIfSourcedBySetup)
                        {
                            if (modifiableSetup.TechnicalPoint.IsTransient())
                                operationUnit.Put(modifiableSetup.TechnicalPoint.Entity(), false);
                            // Same early exit as in the least-squares or tacheometry branch: the
                            // point and everything after this loop are left untouched.
                            return;
                        }
                        modifiableSetup.TechnicalPoint = null;
                        DeleteSetupEntityOperation.Prepare(operation, operationUnit, queryCache, modifiableSetup);
                    }

                    continue;
                }

                var gnssSetup = modifiableSetup as IGNSSInstrumentSetup;
                if (gnssSetup != null)
                {
                    var success = gnssSetup.RevertToSource();
                    // The retarget logic runs if the revert worked, or if the point being deleted
                    // is the setup's source.
                    if (success || technicalPoint.IsIdentical(gnssSetup.SourceTechnicalPoint)) // source - deleted or has been reverted back
                    {
                        if (success && !modifiableSetup.TechnicalPoint.IsTransient() && !operation.Contains(modifiableSetup.TechnicalPoint))
                        {
                            ResetSetupOrSourceTechnicalPoint(operation, modifiableSetup);
                            operation.AddModified(modifiableSetup);
                        }
                        else
                        {
                            // Reset so that only a successful retarget below can keep the setup. A
                            // revert whose target point is transient or already queued counts as a
                            // failure here.
                            success = false;

                            // These are the candidates for a new setup point: the other technical
                            // points of the same abstract point that are not being deleted.
                            var currentTPAverageInsts = 
                                queryCache.AbstractPointToTechnicalPoints[modifiableSetup.TechnicalPoint.AbstractPoint].Where(tp => !operation.Contains(tp)).ToList();

                            // When the deleted point is part of an average, another GNSS-measured
                            // instance is preferred. Only if none exists is an ad hoc station
                            // tried.
                            if (technicalPoint.IsAveraged()) // delete from avg - other average points
                            {
                                // Pick a GNSS measured point of the same data source as new target, otherwise any GNSS measured point
                                var chosenTP = currentTPAverageInsts.FirstOrDefault(tp => tp.IsGnssMeasured() && tp.DataSource.IsIdentical(modifiableSetup.DataSource)) ??
                                    currentTPAverageInsts.FirstOrDefault(tp => tp.IsGnssMeasured());
                                if (chosenTP != null)
                                {
                                    modifiableSetup.TechnicalPoint = chosenTP;
                                    ResetSetupOrSourceTechnicalPoint(operation, modifiableSetup);
                                    operation.AddModified(modifiableSetup);
                                    success = true;
                                }
                            }

                            if (!success) // delete from another point
                            {
                                // Pick an ad hoc station of the same data source, otherwise any ad hoc station
                                var chosenTP = currentTPAverageInsts.FirstOrDefault(tp => tp.PointRole == PointRole.Setup && tp.DataSource.IsIdentical(modifiableSetup.DataSource)) ??
                                    currentTPAverageInsts.FirstOrDefault(tp => tp.PointRole == PointRole.Setup);
                                if (chosenTP != null)
                                {
                                    modifiableSetup.TechnicalPoint = chosenTP;
                                    ResetSetupOrSourceTechnicalPoint(operation, modifiableSetup);
                                    operation.AddModified(modifiableSetup);
                                    success = true;
                                }
                            }
                        }
                    }

                    if (!success)
                    {
                        if (!deleteIfSourcedBySetup)
                        {
                            if (modifiableSetup.TechnicalPoint.IsTransient())
                            {
                                operationUnit.Put(modifiableSetup.TechnicalPoint.Entity(), false);
                                // This exit also abandons the rest of this method. The transient
                                // setup point is put back into the unit and nothing further is
                                // deleted or cleaned.
                                return;
                            }
                            if (modifiableSetup.TechnicalPoint.IsGnssMeasured())
                            {
                                // if it comes from ref station source, we can't revert, so convert it to adhoc
                                // => Remove the input -> Convert to Adhoc
                                // => Input -> will switch to adhoc
                                modifiableSetup.TechnicalPoint.PointRole = PointRole.Setup;

                                var gnssInstrumentSetupEntity = modifiableSetup as GNSSInstrumentSetupEntity;
                                if (gnssInstrumentSetupEntity?.SourcePosition != null)
                                    modifiableSetup.TechnicalPoint.Position = gnssInstrumentSetupEntity.SourcePosition;
                                
                                // If this point is itself queued for deletion, it is made
                                // transient instead of being recorded as modified. The method then
                                // exits.
                                if (operation.Contains(modifiableSetup.TechnicalPoint))
                                {
                                    modifiableSetup.TechnicalPoint.MakeTransient();
                                    return;
                                }
                                operation.AddModified(modifiableSetup.TechnicalPoint.Entity());
                            }
                            // A point that is neither transient nor GNSS-measured is left as it
                            // is, and the method exits without deleting the point.
                            return;
                        }
                        modifiableSetup.TechnicalPoint = null;
                        DeleteSetupEntityOperation.Prepare(operation, operationUnit, queryCache, modifiableSetup);
                    }
                    else  // Setup has been reverted or retargeted; auxiliary cogo applications are marked as modified
                    {
                        // These cogo applications are recorded as modified. The loop near the end
                        // skips anything contained as modified, so these applications are kept
                        // rather than deleted.
                        var cogoApplications = queryCache.AuxiliaryPointToCogoApplication[technicalPoint].Where(a => !operation.Contains(a));
                        foreach (var cogoApplication in cogoApplications)
                            operation.AddModified(cogoApplication);
                    }
                }
            }

            // Gather setups that uses the given technical point as target or scale source - reverted back to measured if identity is a Tacheometry.
            setups = queryCache.TargetSourceTechnicalPointToSetupObservation[technicalPoint].Concat(queryCache.ScaleSourceTechnicalPointToSetupObservation[technicalPoint]).
                Select(o => (ISetup)o.Source()).OfType<SetupEntity>().Where(s => !operation.Contains(s)).ToEntitySet();
            if (setupPredicate != null)
                setups = setups.Where(setupPredicate);

            foreach (var setup in setups)
            {
                // Do write lock on setup since unknown setup, better safer than sorry
                var modifiableSetup = operationUnit.GetWritableClone(setup);
                // A setup is recorded as modified only if at least one of its observations
                // actually referred to this point.
                bool modified = false;
                var setupApplicationObservations = modifiableSetup.SetupApplicationObservations();
                if (setupApplicationObservations != null)
                {
                    setupApplicationObservations.Where(o => o.TargetSource.IsIdentical(technicalPoint)).ForEach(o => // Target Source
                    {
                        // A target-sourced observation falls back to its measured target, while a
                        // scale source is simply cleared.
                        o.RevertToMeasuredTarget();
                        modified = true;
                    });

                    setupApplicationObservations.Where(o => o.ScaleSource.IsIdentical(technicalPoint)).ForEach(o => // Scale Source
                    {
                        o.ScaleSource = null;
                        modified = true;
                    });
                }

                if (modified)
                {
                    // Any setup or source point references that are already queued for deletion
                    // are cleared before the setup is recorded.
                    ResetSetupOrSourceTechnicalPoint(operation, modifiableSetup);
                    operation.AddModified(modifiableSetup);
                }
            }

            // Images and surfaces are scanned in full, not looked up by point. The type lists
            // appended in the override below make them available in the cache.
            var images = queryCache.Images;
            var surfaces = queryCache.Surfaces;

            // The point is queued before the measurements that use it as source. Later checks such
            // as operation.Contains(point) therefore see it as deleted.
            operation.PushBack(technicalPoint.Entity());

            #region Delete measurement with this tp as source
            queryCache.TechnicalPointToMeasurement[technicalPoint].Where(s => !operation.Contains(s)).ToList()
                .ForEach(m => DeleteMeasurementEntityOperation.Prepare(operation, operationUnit, queryCache, m));
            #endregion

            #region Update images
            // Every image with owners is cloned as writable, but only images where an owner was
            // actually removed are recorded as modified.
            foreach (var image in images.Where(i => i.Owners != null && i.Owners.Count > 0).Select(operationUnit.GetWritableClone))
            {
                if (image.RemoveOwner((IEntity)technicalPoint))
                    operation.AddModified(image);
            }
            #endregion

            #region Update imagegroups
            foreach (var imageGroup in queryCache.TechnicalPointToImageGroup[technicalPoint].Where(imageGroup => !operation.Contains(imageGroup)).Select(operationUnit.GetWritableClone))
            {
                var stereoPairApplication = imageGroup.StereoPairApplication;
                // Each of the three removals records the group independently. The group may
                // therefore be added more than once when several lists referred to the point.
                if (stereoPairApplication?.StereoPairs?.RemoveWhere(stereoPair => technicalPoint.IsIdentical(stereoPair.TechnicalPoint)) > 0)
                    operation.AddModified(imageGroup);

                if (imageGroup.MvsApplication?.GroundControlPoints.RemoveWhere(stereoPair => technicalPoint.IsIdentical(stereoPair.TechnicalPoint)) > 0)
                    operation.AddModified(imageGroup);

                if (imageGroup.MvsApplication?.VerificationGroundControlPoints.RemoveWhere(stereoPair => technicalPoint.IsIdentical(stereoPair.TechnicalPoint)) > 0)
                    operation.AddModified(imageGroup);
            }
            #endregion

            #region Update surfaces
            foreach (var surface in surfaces.Where(s => s.References != null))
            {
                // The surface is cloned only after a matching reference is found, so unaffected
                // surfaces are not cloned.
                if (surface.References.Any(r => technicalPoint.IsIdentical(r.Shape as IEntity)))
                {
                    var modifiedSurface = operationUnit.GetWritableClone(surface);
                    modifiedSurface.References.RemoveAll(r => technicalPoint.IsIdentical(r.Shape as IEntity));
                    operation.AddModified(modifiedSurface);
                }
            }
            #endregion

            #region Update stakeout
            foreach (var application in queryCache.TechnicalPointToStakeoutApplication[technicalPoint].Where(s => !operation.Contains(s)).Select(operationUnit.GetWritableClone))
            {
                if (application != null)
                {
                    // Applications with null results, or with no result for this point, are
                    // skipped.
                    if (!(application.Results?.RemoveWhere(r =>
                    {
                        var ps = r as PointSurveyResult;
                        return ps != null && technicalPoint.IsIdentical(ps.TechnicalPoint);
                    }) > 0)) continue;

                    // A stakeout application left with no results is deleted rather than kept
                    // empty.
                    if (application.Results.Count == 0)
                        operation.PushBack(application);
                    else operation.AddModified(application);
                }
            }
            #endregion

            #region Update level data

            // The virtual point is created only on first use. It is then shared by every level
            // target redirected by this call, across both level loops.
            var vtp = new Lazy<VirtualTechnicalPoint>(() => new VirtualTechnicalPoint(technicalPoint));
            var levelDataUpdated = false;

            foreach (var application in queryCache.TechnicalPointToLevelLineApplication[technicalPoint].Where(s => !operation.Contains(s)).Select(operationUnit.GetWritableClone))
            {
                if (technicalPoint.IsIdentical(application.StartPoint))
                {
                    var firstTP = application.FirstBacksight()?.TargetTechnicalPoint();
                    // If there is no first backsight, or it targets this same point, the start
                    // point has nothing to move to and the whole level line is deleted.
                    if (firstTP == null || technicalPoint.IsIdentical(firstTP)) // only this tp is used, or avg are measured with same BS - delete le
                    {
                        DeleteLevelLineApplicationOperation.Prepare(operation, operationUnit, queryCache, application);
                        // After the line is queued for deletion, the end-point and target checks
                        // are skipped for it.
                        continue;
                    }

                    // Otherwise the start point moves to the point of the first backsight.
                    application.StartPoint = firstTP;
                    operation.AddModified(application);
                }

                if (technicalPoint.IsIdentical(application.EndPoint))
                {
                    var lastTP = application.LastForesight()?.TargetTechnicalPoint();
                    if (lastTP == null || technicalPoint.IsIdentical(lastTP)) // only this tp is used, or avg are measured with same FS - delete le
                    {
                        DeleteLevelLineApplicationOperation.Prepare(operation, operationUnit, queryCache, application);
                        continue;
                    }

                    application.EndPoint = lastTP;
                    operation.AddModified(application);
                }

                // Level targets that refer to this point are kept, redirected to the virtual
                // point, so the recorded measurements survive the deletion.
                var levelSetupSetupEntitiesToUpdate =
                    application.LevelSetups.WhereNotNull().SelectMany(levelSetup => levelSetup.Measurements.WhereNotNull()).Select(m => m.Target).Where(t => technicalPoint.IsIdentical(t.TechnicalPoint)).ToList();
                if (levelSetupSetupEntitiesToUpdate.Count > 0)
                {
                    // Change targets to the virtual technical point, and add measurements to modified operations
                    levelSetupSetupEntitiesToUpdate.ForEach(t => t.TechnicalPoint = vtp.Value);
                    operation.AddModified(application);
                    levelDataUpdated = true;
                }
            }

            foreach (var application in queryCache.TechnicalPointToLevelMeasureApplication[technicalPoint].Where(s => !operation.Contains(s)).Select(operationUnit.GetWritableClone))
            {
                var lmaSetupEntitiesToUpdate = application.Measurements.WhereNotNull().Select(m => m.Target).Where(t => technicalPoint.IsIdentical(t.TechnicalPoint)).ToList();
                if (lmaSetupEntitiesToUpdate.Count > 0)
                {
                    // Change targets to the virtual technical point, and add measurements to modified operations
                    lmaSetupEntitiesToUpdate.ForEach(t => t.TechnicalPoint = vtp.Value);
                    operation.AddModified(application);
                    levelDataUpdated = true;
                }
            }
            #endregion

            #region Delete remaining Abstract Point
            // The abstract point stays whenever level data was redirected to the virtual point,
            // even if nothing else still uses it.
            if (!levelDataUpdated)
            {
                var abstractPoint = technicalPoint.AbstractPoint;
                // The abstract point is deleted only when every entity using it is already queued.
                // An empty user list also passes All, so such a point is queued too.
                if (abstractPoint is IEntity && queryCache.AbstractPointToEntities[technicalPoint.AbstractPoint].All(operation.Contains))
                {
                    var ap = abstractPoint.EntityInstance<AbstractPoint>();
                    operation.PushBack(ap);
                }
            }
            #endregion

            // Any Cogo application depending on this point can't be altered and therefore are deleted
            foreach (var application in queryCache.AuxiliaryPointToCogoApplication[technicalPoint].Where(a => !operation.ContainsModified(a)))
                operation.PushBack(application);

            // Cogo Results depending on this technical point are removed from the result list or the application is deleted.
            foreach (var application in queryCache.TechnicalPointToCogoApplication[technicalPoint].Where(a => !operation.Contains(a) && !operation.ContainsModified(a)).Select(operationUnit.GetWritableClone))
            {
                // Only results that are cogo point results for this point are removed. An
                // application left with no results is deleted.
                application.Results.RemoveWhere(r =>
                {
                    var pr = r as CogoPointResult;
                    return technicalPoint.IsIdentical(pr?.TechnicalPoint);
                });
                if (application.Results.Count == 0)
                    operation.PushBack(application);
                else operation.AddModified(application);
            }
        }

        /// <summary>
        /// Only references already queued for deletion and not transient are reset, so references
        /// to surviving or transient points remain. Setups of any other type are left untouched.
        /// </summary>
        internal static void ResetSetupOrSourceTechnicalPoint(DeleteContext operation, ISetup setup)
        {
            var tpsSetup = setup as TPSInstrumentSetup;
            if (tpsSetup != null)
            {
                // The Entity check keeps references that are not entities out of the context
                // lookup.
                if (tpsSetup.SetupTechnicalPoint is Entity && !tpsSetup.SetupTechnicalPoint.IsTransient() && operation.Contains(tpsSetup.SetupTechnicalPoint))
                {
                    tpsSetup.ResetSetupTechnicalPoint();
                }

                if (tpsSetup.SourceTechnicalPoint is Entity && !tpsSetup.SourceTechnicalPoint.IsTransient() && operation.Contains(tpsSetup.SourceTechnicalPoint))
                {
                    tpsSetup.ResetSourceTechnicalPoint();
                }
                return;
            }

            var gnssSetupEntity = setup as GNSSInstrumentSetupEntity;
            if (gnssSetupEntity != null)
            {
                if (gnssSetupEntity.SetupTechnicalPoint is Entity && !gnssSetupEntity.SetupTechnicalPoint.IsTransient() && operation.Contains(gnssSetupEntity.SetupTechnicalPoint))
                {
                    gnssSetupEntity.ResetSetupTechnicalPoint();
                }

                if (gnssSetupEntity.SourceTechnicalPoint is Entity && !gnssSetupEntity.SourceTechnicalPoint.IsTransient() && operation.Contains(gnssSetupEntity.SourceTechnicalPoint))
                {
                    gnssSetupEntity.ResetSourceTechnicalPoint();
                }
            }
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            var technicalPoint = Context.Fetch<TechnicalPoint>(operationUnit);

            // These types are registered before the cache is queried below. The image, surface,
            // group, stakeout and level lookups depend on them.
            QueryCache.AppendBatchQueryTypes(typeof(Image), typeof(Surface), typeof(ImageGroup),
                                             typeof(StakeoutApplication),
                                             typeof(LevelLineApplication), typeof(LevelMeasureApplication));

            Prepare(Context, operationUnit, operationUnit.QueryCache, technicalPoint, null, null, DeleteIfSourcedBySetup);
            // The base preparation runs after the cascade has filled the context.
            base.Prepare(operationUnit);
        }
    }
}
