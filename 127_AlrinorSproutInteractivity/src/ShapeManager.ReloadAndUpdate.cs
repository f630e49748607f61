/*
 * Keeps the shape set in step with the model on background tasks, either by rebuilding it fully or
 * by applying incremental changes. Reload rebuilds the scan-group index, calls Clear when
 * modelLoaded is set, and starts a task that adds every entity again, sets the maximum bounding
 * boxes, raises ShapesRefreshed and can reset the camera. UpdateAsync starts TryUpdate instead,
 * which removes, re-adds and adds entities against entityShapeMap and dataSourceReferenceLayers.
 * TryUpdate falls back to ReloadAsync when new shapes leave the current bounds or removals shrink
 * them a lot. Both entry points cancel and replace loadOrUpdateTask under loadOrUpdateTaskLock.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace.Cache;
using NLog;

namespace Alrinor.Sprout.Interactivity
{
    public partial class ShapeManager : IDisposable, IShapeManager, IIntersectionProvider
    {
        private void Reload(QueryCache queryCache, bool resetCamera)
        {
            // All is true on an empty sequence, so with no shapes at all the camera is reset too,
            // as it is when every shape lies on a non-extending layer.
            if (!resetCamera && entityShapeMap.GetShapes().All(shape => NonBoundingBoxExtendingLayerIds.Contains(shape.LayerId)))
            {
                resetCamera = true;
            }

            // Rebuilt from scratch: each scan's data source id maps to the ids of all scan groups
            // holding one of its scans, so a source with scans in two groups maps to both.
            scanGroups.Clear();

            foreach (var scanGroup in queryCache.ScanGroups)
            {
                foreach (var scan in scanGroup.Scans)
                {
                    scanGroups.GetOrAdd(scan.DataSource.Id(), _ => new StringIdSet()).Add(scanGroup.Id);
                }
            }

            // The entity set is taken on the calling thread before the background task starts.
            var entities = InitialEntitySet();

            if (modelLoaded)
            {
                Clear();
            }

            // Reload and UpdateAsync both take this lock, so one caller's cancel-then-start cannot
            // interleave with the other's.
            lock (loadOrUpdateTaskLock)
            {
                CancelLoadOrUpdateTask();

                var cancellationToken = loadOrUpdateCancellationTokenSource.Token;
                loadOrUpdateTask = Task.Factory.StartNew(() =>
                {
                    ResetStyledShapeFactories();

                    // Each ThrowIfCancellationRequested ends the task with
                    // OperationCanceledException once a later Reload or UpdateAsync cancels it.
                    cancellationToken.ThrowIfCancellationRequested();

                    var newLayers = new List<ILayer>();
                    var newShapes = new ChunkedCollection<LayeredStyledShape>();

                    foreach (var entity in entities)
                    {
                        // Each entity gets its own undefined box; unlike TryUpdate, Reload does
                        // not test the result against existing bounds.
                        var entityBox = AxisAlignedBox.UndefinedBox;
                        AddEntity(entity, newLayers, newShapes, ref entityBox);

                        cancellationToken.ThrowIfCancellationRequested();
                    }

                    SetMaximumBoundingBoxes();

                    // Every shape now in the map is reported as new, with empty modified and
                    // removed lists.
                    FireShapesRefreshed(new ShapesRefreshedEventArgs(entityShapeMap.GetShapes(),
                        Enumerable.Empty<LayeredStyledShape>(), Enumerable.Empty<LayeredStyledShape>()));

                    if (resetCamera)
                    {
                        ResetCamera();
                    }
                }, cancellationToken).ContinueWithErrorLogging();
            }
        }

        private void ReloadAsync(QueryCache queryCache, bool resetCamera)
        {
            // Fire-and-forget: Reload and its lock run on another task, so a TryUpdate that calls
            // this can return false right away.
            Task.Factory.StartNew(() => Reload(queryCache, resetCamera));
        }


        private void ResetStyledShapeFactories()
        {
            StyledShapeFactory.Value.Reset();
        }

        /// <summary>
        /// Returns false only when includeGNSSReferencesForBounds is off and the entity is an RTK
        /// reference: a baseline whose Source qualifies, a qualifying setup, or a technical point
        /// whose setups all qualify. A point with no setups still extends. A false result also
        /// records the id in nonBoundingBoxExtending, which the bounds recomputation in TryUpdate
        /// skips.
        /// </summary>
        private bool ShouldExtendBoundingBox(Identifyable entity)
        {
            if (!includeGNSSReferencesForBounds)
            {
                if (entity is IGNSSBaseline baseline)
                {
                    if (IsGNSSRtkReferenceSetup(baseline.Source))
                    {
                        nonBoundingBoxExtending.Add(entity.Id);
                        return false;
                    }
                }
                else
                {
                    var cache = Context.QueryCache;
                    if (entity is IGNSSInstrumentSetup setup)
                    {
                        if (IsGNSSRtkReferenceSetup(setup))
                        {
                            nonBoundingBoxExtending.Add(entity.Id);
                            return false;
                        }
                    }
                    else if (entity is ITechnicalPoint technicalPoint)
                    {
                        var setups = cache.TechnicalPointToGNSSInstrumentSetup[technicalPoint];
                        if (setups.Count > 0 &&
                            setups.All(IsGNSSRtkReferenceSetup))
                        {
                            nonBoundingBoxExtending.Add(entity.Id);
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        private void ThrowIfDisposed()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        /// <summary>
        /// Returns false when it hands the work to a full reload, and true after raising
        /// ShapesRefreshed. Steps run in order: detach removed layers from their data sources, drop
        /// shapes of removed and modified entities, expand removed data sources into their layers,
        /// add new entities, re-add modified ones, check for shrunken bounds, then apply the layer
        /// map changes.
        /// </summary>
        private bool TryUpdate(ICollection<Identifyable> newEntities, ICollection<Identifyable> modifiedEntities,
            ICollection<Identifyable> removedEntities, CancellationToken cancellationToken)
        {
            // Modified entities are removed here and re-added further down, so their old shapes go
            // into removedShapes and their new ones into modifiedShapes.
            var removedAndModifiedEntities = removedEntities.Concat(modifiedEntities).ToList();
            var removedLayers = removedEntities.OfType<ILayer>().ToList();
            var removedBoundingBox = AxisAlignedBox.UndefinedBox;


            {
                if (removedLayers.Count > 0)
                {
                    // A removed layer's id leaves its data source's set, and an emptied set is
                    // removed, so dataSourceReferenceLayers keeps no empty entries.
                    foreach (var groupable in removedLayers.Where(layer => layer.DataSource() != null).OfType<IGroupable>())
                    {
                        var dataSource = groupable.DataSource;
                        if (dataSource != null && !dataSource.IsPredefined() &&
                            dataSourceReferenceLayers.TryGetValue(dataSource.Id(), out StringIdSet layerIds))
                        {
                            layerIds.Remove(groupable.Id());
                            if (layerIds.Count == 0)
                            {
                                dataSourceReferenceLayers.TryRemove(dataSource.Id(), out layerIds);
                            }
                        }

                        cancellationToken.ThrowIfCancellationRequested();
                    }
                }
            }

            var removedShapes = new ChunkedCollection<LayeredStyledShape>();
            if (removedAndModifiedEntities.Count > 0)
            {
                // Data sources and layers have no shapes of their own here; they are handled
                // through dataSourceReferenceLayers and removedLayerIds.
                foreach (var entity in removedAndModifiedEntities.Where(e => !(e is IDataSource || e is ILayer)))
                {
                    if (entityShapeMap.Remove(entity, out IList<LayeredStyledShape> shapes) && shapes.Count > 0)
                    {
                        var shouldExtendBoundingBox = ShouldExtendBoundingBox(entity);
                        foreach (var shape in shapes)
                        {
                            removedShapes.Add(shape);
                            // removedBoundingBox gathers only shapes that counted toward the
                            // bounds, so it can later be compared with BoundingBox.
                            if (shouldExtendBoundingBox && !NonBoundingBoxExtendingLayerIds.Contains(shape.LayerId))
                            {
                                shape.Shape?.ExtendBoundingBox(ref removedBoundingBox);
                            }
                        }
                    }

                    cancellationToken.ThrowIfCancellationRequested();
                }
            }

            var removedDataSources = removedEntities.OfType<IDataSource>().ToList();
            if (removedDataSources.Count > 0)
            {
                foreach (var removedDataSource in removedDataSources.Where(dataSource => !dataSource.IsPredefined()))
                {
                    // Removing a data source adds every layer that still references it to
                    // removedLayers, so those layers' shapes are dropped with the others below.
                    if (dataSourceReferenceLayers.TryGetValue(removedDataSource.Id(), out StringIdSet layerIds))
                    {
                        foreach (var layerId in layerIds)
                        {
                            if (Context.LayerProvider.TryGetLayer(layerId, out ILayer layer))
                            {
                                removedLayers.Add(layer);
                            }
                        }

                        dataSourceReferenceLayers.TryRemove(removedDataSource.Id(), out layerIds);
                    }

                    cancellationToken.ThrowIfCancellationRequested();
                }
            }

            var newLayers = new List<ILayer>();
            var newShapes = new ChunkedCollection<LayeredStyledShape>();

            if (newEntities.Count > 0)
            {
                foreach (var entity in newEntities)
                {
                    var entityBox = AxisAlignedBox.UndefinedBox;
                    AddEntity(entity, newLayers, newShapes, ref entityBox);
                    // A new entity that falls outside the current bounds ends the incremental
                    // path: a full reload is queued that keeps the camera, and nothing is fired
                    // here.
                    if (!entityBox.IsUndefined && !IsWithinExistingBounds(entityBox))
                    {
                        ReloadAsync(Context.QueryCache, false);
                        return false;
                    }

                    cancellationToken.ThrowIfCancellationRequested();
                }
            }

            var modifiedLayers = new List<ILayer>();
            var modifiedShapes = new ChunkedCollection<LayeredStyledShape>();

            if (modifiedEntities.Count > 0)
            {
                foreach (var entity in modifiedEntities)
                {
                    var entityBox = AxisAlignedBox.UndefinedBox;
                    AddEntity(entity, modifiedLayers, modifiedShapes, ref entityBox);
                    // Same test as for new entities; modified entities moved outside the bounds
                    // also trigger a full reload.
                    if (!entityBox.IsUndefined && !IsWithinExistingBounds(entityBox))
                    {
                        ReloadAsync(Context.QueryCache, false);
                        return false;
                    }

                    cancellationToken.ThrowIfCancellationRequested();
                }
            }

            // If a removed shape touched any side of the current box, that side may now be too
            // large, so the box is recomputed from the remaining shapes, skipping non-extending
            // entities and layers.
            if ( MathPrecision.AlmostEqual(removedBoundingBox.Min.X, BoundingBox.Min.X) ||
                 MathPrecision.AlmostEqual(removedBoundingBox.Min.Y, BoundingBox.Min.Y) ||
                 MathPrecision.AlmostEqual(removedBoundingBox.Min.Z, BoundingBox.Min.Z) ||
                 MathPrecision.AlmostEqual(removedBoundingBox.Max.X, BoundingBox.Max.X) ||
                 MathPrecision.AlmostEqual(removedBoundingBox.Max.Y, BoundingBox.Max.Y) ||
                 MathPrecision.AlmostEqual(removedBoundingBox.Max.Z, BoundingBox.Max.Z))
            {
                var boxState = AxisAlignedBox.UndefinedBox;

                foreach (var kvp in entityShapeMap)
                {
                    if (nonBoundingBoxExtending.Contains(kvp.Key))
                    {
                        continue;
                    }

                    foreach(var shape in kvp.Value)
                    {
                        if (!NonBoundingBoxExtendingLayerIds.Contains(shape.LayerId))
                        {
                            shape.Shape?.ExtendBoundingBox(ref boxState);
                        }
                    }
                }

                NormalizeBoundingBox(ref boxState);

                // Example: if BoundingBox spans (0,0,0)-(10,10,0) and Extend is (10,10,0), the
                // squared length is 200. A remaining box (0,0,0)-(5,5,0) gives 0+50=50, a ratio of
                // 0.25, so there is no reload. A box (0,0,0)-(2,2,0) gives 128, a ratio of 0.64,
                // so a reload that resets the camera follows.
                var sumOfDistances = (boxState.Min - BoundingBox.Min).LengthSquared() +
                                     (boxState.Max - BoundingBox.Max).LengthSquared();
                var boundingBoxLength = BoundingBox.Extend.LengthSquared();
                if (sumOfDistances / boundingBoxLength >= 0.5)
                {
                    ReloadAsync(Context.QueryCache, true);
                    return false;
                }
            }
            

            Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(
                () =>
                {
                    // Modified layers are removed from the map, and new layers get their data
                    // source references registered; the step is timed and logged at Info.
                    foreach (var layer in modifiedEntities.OfType<ILayer>())
                    {
                        entityShapeMap.Remove(layer);
                    }

                    foreach (var layer in newLayers)
                    {
                        AddEntityDataSourceReferenceLayers(layer);
                    }
                },
                "Entity update (remove entity and add its data source references)", Logger, LogLevel.Info);

            // Directly removed layers and those collected from removed data sources go out in one
            // call by id set.
            var removedLayerIds = removedLayers.ToStringIdSet();
            Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(() => entityShapeMap.Remove(removedLayerIds), "Layer removal", Logger, LogLevel.Info);

            // Reached only when no reload was queued; listeners get the added, re-created and
            // removed shapes in one event.
            FireShapesRefreshed(new ShapesRefreshedEventArgs(newShapes, modifiedShapes, removedShapes)); 

            return true;
        }

        private void UpdateAsync(ICollection<Identifyable> newEntities, ICollection<Identifyable> modifiedEntities,
            ICollection<Identifyable> removedEntities)
        {
            // Same cancel-and-replace pattern as Reload; the bool from TryUpdate is dropped,
            // because on false a reload has already been queued.
            lock (loadOrUpdateTaskLock)
            {
                CancelLoadOrUpdateTask();
                var cancellationToken = loadOrUpdateCancellationTokenSource.Token;
                loadOrUpdateTask = Task.Factory.StartNew(() => TryUpdate(newEntities, modifiedEntities, removedEntities, cancellationToken), cancellationToken)
                                        .ContinueWithErrorLogging();
            }
        }

    }
}
