/*
 * Propagates technical point changes in an operation unit to the features whose shapes reference
 * those points. UpdateFeatures gathers points whose position changed, removed points, and GNSS
 * setups whose position source changed, then works on writable feature clones collected by Id.
 * Setup changes swap the old technical point for the new one, removals strip the point from shapes
 * and delete features left invalid, and moved points rebuild shapes. Affected surfaces are queued
 * and drop links to removed entities before the surviving clones are put back into the unit.
 */
namespace Alrinor.Sprout.Operations
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Workspace.Cache;

    #endregion

    public sealed partial class OperationLiveUpdate
    {
        #region Methods

        private void UpdateFeatures()
        {
            // This set grows during removal handling, so later steps also treat features
            // invalidated here as removed.
            var removedEntities = this.operationUnit.RemovedEntities.ToEntitySet();

            EntitySet<TechnicalPoint> modifiedTechnicalPoints = this.operationUnit.ModifiedEntities.OfType<TechnicalPoint>().Where(this.HasPositionChanged).ToEntitySet();
            EntitySet<TechnicalPoint> removedTechnicalPoints = removedEntities.OfType<TechnicalPoint>().ToEntitySet();
            EntitySet<GNSSInstrumentSetupEntity> modifiedSetups = this.operationUnit.ModifiedEntities.OfType<GNSSInstrumentSetupEntity>().Where(HasPositionSourceChanged).ToEntitySet();

            // Returns early when no point moved, no point was removed and no setup changed source,
            // so no query cache work is done.
            if (modifiedTechnicalPoints.Count <= 0 && removedTechnicalPoints.Count <= 0 && modifiedSetups.Count <= 0)
                return;

            var queryCache = this.QueryCache;
            var modifiedFeatures = this.operationUnit.ModifiedEntities.OfType<FeatureEntity>().ToEntitySet();
            var affectedFeaturesDictionary = new EntityDictionary<FeatureEntity>();
            EntitySet<FeatureEntity> removedFeatures = new EntitySet<FeatureEntity>();
            // Maps each feature to the old point to new point replacements that its shape needs.
            var modifiedTechnicalPointReplacementMappings = new EntityDictionary<FeatureEntity, EntityDictionary<ITechnicalPoint, ITechnicalPoint>>();

            #region live update for moving

            foreach (var setup in modifiedSetups)
            {
                // The old point comes from CallerQueryCache, which holds the state before this
                // unit, while dependents are found in QueryCache keyed by that old point.
                ITechnicalPoint oldTechnicalPoint = this.CallerQueryCache.Setups.Find(setup.Id).TechnicalPoint;
                if (oldTechnicalPoint == null) continue;

                var technicalPoint = setup.TechnicalPoint as TechnicalPoint;
                if (technicalPoint == null) continue;

                foreach (var feature in this.QueryCache.TechnicalPointToFeature[oldTechnicalPoint])
                {
                    EntityDictionary<ITechnicalPoint, ITechnicalPoint> technicalPointDictionary;

                    if (!modifiedTechnicalPointReplacementMappings.TryGetValue(feature, out technicalPointDictionary))
                        modifiedTechnicalPointReplacementMappings.Add(feature, technicalPointDictionary = new EntityDictionary<ITechnicalPoint, ITechnicalPoint>());

                    // TryAdd keeps the first replacement if the same old point is mapped again for
                    // a feature.
                    technicalPointDictionary.TryAdd(oldTechnicalPoint, technicalPoint);
                }
            }

            foreach (var pair in modifiedTechnicalPointReplacementMappings)
            {
                var copiedFeature = affectedFeaturesDictionary.GetOrAdd(pair.Key.Id, _ => this.GetWritableClone(pair.Key));
                var visitor = new PointReplacingVisitor(pair.Value);
                var shape = (IShape)visitor.Visit(copiedFeature.Shape);

                // The clone stays in the dictionary even with zero replacements and is still put
                // later; only its shape is left untouched.
                if (visitor.CountReplacements == 0) continue;

                copiedFeature.Shape = shape;
            }

            #endregion

            #region live update for removing

            foreach (var removedTechnicalPoint in removedTechnicalPoints)
            {
                // Features already being removed are skipped, so no clone of them is edited.
                var dependentFeatures = queryCache.TechnicalPointToFeature[removedTechnicalPoint].Where(feature => !removedEntities.Contains(feature)).Select(this.GetWritableClone);

                foreach (FeatureEntity copiedFeature in dependentFeatures.ToEntitySet())
                {
                    var shape = copiedFeature.Shape.RemovePoint(removedTechnicalPoint); //remove point from feature

                    // A feature whose shape is no longer valid is deleted instead, marked removed
                    // so surfaces drop it, and taken out of the dictionary so it is not put.
                    if (!copiedFeature.IsValidShape(shape))
                    {
                        removedFeatures.Add(copiedFeature);
                        removedEntities.Add(copiedFeature);
                        affectedFeaturesDictionary.Remove(copiedFeature.Id);
                        continue;
                    }

                    var curve = shape as ICurve;
                    if (curve == null)
                    {
                        copiedFeature.Shape = shape;
                    }
                    else
                    {
                        copiedFeature.Shape = curve;
                    }

                    // TryAdd keeps any clone already stored for this Id.
                    affectedFeaturesDictionary.TryAdd(copiedFeature.Id, copiedFeature);
                }
            }

            #endregion

            foreach (var modifiedTechnicalPoint in modifiedTechnicalPoints)
            {
                // Features already modified in this unit are skipped, so their explicit edits are
                // not overwritten by a rebuild.
                var dependentFeatures = queryCache.TechnicalPointToFeature[modifiedTechnicalPoint].Where(feature => !modifiedFeatures.Contains(feature)).Select(this.GetWritableClone);

                foreach (FeatureEntity copiedFeature in dependentFeatures.ToEntitySet())
                {
                    // Only clones whose shape actually changed during reconstruction are recorded.
                    if (copiedFeature.Shape.ReConstruct())
                        affectedFeaturesDictionary.TryAdd(copiedFeature.Id, copiedFeature);
                }
            }

            // Deletion runs before the put, so invalid features never return to the unit.
            if (removedFeatures.Count > 0)
                DeleteFeatureEntityOperation.Delete(this.operationUnit, removedFeatures, queryCache);

            #region reextraction trigger for BreakLine and Boundry

            foreach (var surface in affectedFeaturesDictionary.Values.OfType<Surface>())
            {
                this.modifiedSurfaces.Add(surface);
                surface.Boundaries.RemoveAll(b => removedEntities.Contains(b.Feature as Entity));
                surface.Breaklines.RemoveAll(b => removedEntities.Contains(b.Feature as Entity));
                // References may be null, unlike Boundaries and Breaklines.
                surface.References?.RemoveAll(r => removedEntities.Contains(r.Feature as Entity));
            }

            #endregion

            #region put

            // The true flag is passed unchanged to Put with every surviving clone.
            if (affectedFeaturesDictionary.Values.Count > 0)
                this.operationUnit.Put(affectedFeaturesDictionary.Values.AsEnumerable(), true);

            #endregion
        }

        #endregion
    }
}
