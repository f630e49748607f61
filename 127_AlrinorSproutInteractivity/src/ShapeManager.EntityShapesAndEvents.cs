/*
 * Builds and tracks the styled shapes shown for model entities, and raises the events that report
 * shape loads, refreshes and highlights. The AddEntity overloads send layers into a layer
 * collection and send other entities through a styled-shape factory. Their shapes grow a shared
 * bounding box and are filtered against the locked hiddenEntities set before being recorded in
 * entityShapeMap. That bounding box is padded by NormalizeBoundingBox and turned into a draw
 * transformation for FireShapesLoaded. GetDependentEntities walks the query cache from setups and
 * points to the measurements, scans, images and setups that hang off them, and GetModifiedLayers
 * picks out the layers a model-change message touches.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using NLog;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Compiles and manages cached (direct2d accelerated) composite shapes.
    /// </summary>
    public partial class ShapeManager: IDisposable, IShapeManager, IIntersectionProvider
    {
        /// <summary>
        /// Ensures that a fitted bounding-box is not shrinking the rendered visualization.
        /// </summary>
        /// <param name="boundingBox">The bounding-box to normalize.</param>
        private static void NormalizeBoundingBox(ref AxisAlignedBox boundingBox)
        {
            // Max equal to double.MinValue is taken to mean the box was never extended on this
            // axis, so it becomes a unit span centred on zero; only Max is tested, not Min.
            if (boundingBox.Max.Z == double.MinValue)
            {
                boundingBox.Max.Z = 0.5;
                boundingBox.Min.Z = -0.5;
            }
            else
            {
                var extent = boundingBox.Max.Z - boundingBox.Min.Z;
                if (extent < 1)
                {
                    // A span shorter than 1 is widened evenly on both sides to exactly 1, e.g.
                    // Min.X 2.0 and Max.X 2.4 give extent 0.4, delta 0.3, and the result 1.7 to
                    // 2.7.
                    var delta = (1 - extent) / 2;
                    boundingBox.Max.Z += delta;
                    boundingBox.Min.Z -= delta;
                }
            }
            if (boundingBox.Max.X == double.MinValue)
            {
                boundingBox.Max.X = 0.5;
                boundingBox.Min.X = -0.5;
            }
            else
            {
                var extent = boundingBox.Max.X - boundingBox.Min.X;
                if (extent < 1)
                {
                    var delta = (1 - extent) / 2;
                    boundingBox.Max.X += delta;
                    boundingBox.Min.X -= delta;
                }
            }
            if (boundingBox.Max.Y == double.MinValue)
            {
                boundingBox.Max.Y = 0.5;
                boundingBox.Min.Y = -0.5;
            }
            else
            {
                var extent = boundingBox.Max.Y - boundingBox.Min.Y;
                if (extent < 1)
                {
                    var delta = (1 - extent) / 2;
                    boundingBox.Max.Y += delta;
                    boundingBox.Min.Y -= delta;
                }
            }
        }

        /// <summary>
        /// Returns true only for a GNSS instrument setup that either carries RTK reference info or,
        /// lacking it, has at least one GNSS baseline in the query cache; any other setup returns
        /// false.
        /// </summary>
        private bool IsGNSSRtkReferenceSetup(ISetup setup)
        {
            var gnssInstrumentSetup = setup as IGNSSInstrumentSetup;
            if (gnssInstrumentSetup == null)
            {
                return false;
            }

            if (gnssInstrumentSetup.RtkReferenceInfo == null)
            {
                if (Context.QueryCache.SetupToGNSSBaseline[setup].Any())
                {
                    return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        private void AddEntity(Identifyable entity, ICollection<ILayer> layers, ICollection<LayeredStyledShape> shapes,
                               ref AxisAlignedBox boundingBox)
        {
            // Uses the default styled-shape factory held in StyledShapeFactory.
            AddEntity(entity, layers, shapes, ref boundingBox, StyledShapeFactory.Value);
        }

        private void AddEntity(Identifyable entity, ICollection<ILayer> layers, ICollection<LayeredStyledShape> shapes,
                               ref AxisAlignedBox boundingBox, IStyledShapeFactory factory)
        {
            // Layers produce no shapes and never touch the bounding box; they only go into the
            // layers collection.
            var layer = entity as ILayer;
            if (layer != null)
            {
                layers.Add(layer);

                if (layer.LayerKind != LayerKind.Dynamic)
                {
                    return;
                }

                // Only dynamic layers whose data source is not predefined are indexed, keyed by
                // data source id, so the layers that reference a data source can be found from its
                // id; GetOrAdd creates the id set on first use.
                var dataSource = layer.DataSource();
                if (dataSource != null && !dataSource.IsPredefined())
                {
                    dataSourceReferenceLayers.GetOrAdd(dataSource.Id(), _ => new StringIdSet())
                                             .Add(layer.Id());
                }

                return;
            }

            // Every non-layer entity is turned into shapes by the given factory and handed to the
            // overload below.
            var styledShapes = factory.GetLayeredStyledShapes(entity);
            AddEntity(entity, shapes, ref boundingBox, styledShapes);
        }

        private void AddEntity(Identifyable entity, ICollection<LayeredStyledShape> shapes,
                               ref AxisAlignedBox boundingBox, IList<LayeredStyledShape>? styledShapes)
        {
            // A null shape list records nothing, not even an entry in entityShapeMap, whereas an
            // empty list is still recorded further down.
            if (styledShapes == null)
            {
                return;
            }

            bool isHidden;
            lock (hiddenEntities)
            {
                // An entity counts as hidden if its own id, or the id of its data source, is in
                // hiddenEntities; the set is read under its own lock.
                isHidden = hiddenEntities.Contains(entity.Id)
                           || (entity is IEntity entity1 && entity1.DataSource() is {} dataSource
                               && hiddenEntities.Contains(dataSource.Id()));
            }

            if (styledShapes.Count > 0)
            {
                // The bounding box is grown before the visibility check, so shapes of hidden
                // entities still count towards it, except for shapes on layers listed in
                // NonBoundingBoxExtendingLayerIds.
                var extendBoundingBox = ShouldExtendBoundingBox(entity);
                foreach (var styledShape in styledShapes)
                {
                    if (extendBoundingBox && !NonBoundingBoxExtendingLayerIds.Contains(styledShape.LayerId))
                    {
                        styledShape.Shape?.ExtendBoundingBox(ref boundingBox);
                    }

                    // A shape of a hidden entity is still added when its object reference is a
                    // visibility sub-group, which can then be hidden on its own through its leaf
                    // id.
                    if (!isHidden || IsVisibilitySubGroup(styledShape.ObjectReference))
                    {
                        var entityVisibilityLeafId = GetVisibilityLeafId(styledShape.ObjectReference, entity as IEntity, null);
                        if (entityVisibilityLeafId == null)
                        {
                            shapes.Add(styledShape);
                        }
                        else
                        {
                            // A shape with a visibility leaf id is added only while that leaf id
                            // is absent from hiddenEntities; the check holds the same lock as the
                            // read above.
                            lock (hiddenEntities)
                            {
                                if (!hiddenEntities.Contains(entityVisibilityLeafId))
                                {
                                    shapes.Add(styledShape);
                                }
                            }
                        }
                    }
                }
            }

            // Transient entities get no entry in entityShapeMap, even though their shapes may
            // already have been added to the shapes collection.
            if (!entity.IsTransient())
            {
                entityShapeMap.Add(entity, styledShapes);
            }
        }

        private void CancelLoadOrUpdateTask()
        {
            // A running task is cancelled and then waited on, so this call blocks until the task
            // stops; Handle swallows only OperationCanceledException, and any other failure is
            // rethrown in a new AggregateException.
            if (loadOrUpdateTask != null && !loadOrUpdateTask.IsCompleted && loadOrUpdateCancellationTokenSource != null)
            {
                loadOrUpdateCancellationTokenSource.Cancel();
                try
                {
                    loadOrUpdateTask.Wait();
                }
                catch (AggregateException ex)
                {
                    ex.Handle(e => e is OperationCanceledException);
                }
            }
            // The old token source is always disposed and replaced, so the next load or update
            // starts with a fresh, uncancelled token.
            loadOrUpdateCancellationTokenSource?.Dispose();
            loadOrUpdateCancellationTokenSource = new CancellationTokenSource();
        }

        private XnaDrawTransformation CreateDrawTransformation(AxisAlignedBox boundingBox,
                                                               out AxisAlignedBox viewBoundingBox)
        {
            // SwapXY is set before Apply, so viewBoundingBox reflects the axis swap, while the
            // reversal scale is assigned only after Apply has already run on it.
            var drawTransformation = XnaDrawTransformation.CreateFromBoundingBox(boundingBox);
            drawTransformation.SwapXY = Context.SwapXY;
            viewBoundingBox = boundingBox;
            drawTransformation.Apply(ref viewBoundingBox);
            var scale = Vector3D.One;
            if (Context.ReverseNorthing)
            {
                // Reversed northing or easting mirrors that axis by scaling it by -1; the other
                // axes keep a scale of 1.
                scale.Y = -1;
            }
            if (Context.ReverseEasting)
            {
                scale.X = -1;
            }
            drawTransformation.Scale = scale;
            return drawTransformation;
        }

        private IEnumerable<T> DistinctScanGroups<T>(IEnumerable<T> items, Func<T, IObjectReference> provider)
        {
            // Items are grouped by their object reference, and one item per group is yielded: the
            // first after ordering by RootId. The sequence is lazy, so grouping runs only when it
            // is enumerated.
            foreach (var group in items.GroupBy(provider))
            {
                yield return group.OrderBy(x => provider(x)?.RootId).First();
            }
        }

        /// <summary>
        /// Raises the ShapesHighlighted event.
        /// </summary>
        private void FireShapesHighlighted()
        {
            // A new, empty event args object is created on each call, and the call is logged with
            // telemetry at debug level.
            Logger.LogWithTelemetry(nameof(FireShapesHighlighted), () => ShapesHighlighted?.Invoke(this, new ShapesHighlightedEventArgs()), LogLevel.Debug);
        }

        /// <summary>
        /// Raises the ShapesLoaded event.
        /// </summary>
        /// <param name="viewBoundingBox">The coordinates of the smallest box that is big enough to contain all shapes translated relative to it's center.</param>
        /// <param name="boundingBox">The coordinates of the smallest box that is big enough to contain all shapes.</param>
        /// <param name="resetCamera">If set <c>true</c> the camera should be reset to the initial position.</param>
        private void FireShapesLoaded(AxisAlignedBox boundingBox, AxisAlignedBox viewBoundingBox, bool resetCamera,
                                      XnaDrawTransformation oldDrawTransformation, XnaDrawTransformation newDrawTransformation)
        {
            // The boxes and modelLoaded are set and the factories reset before the event is
            // raised, so handlers see the new state; Invalidate runs only after every handler has
            // returned.
            BoundingBox = boundingBox;
            ViewBoundingBox = viewBoundingBox;
            modelLoaded = true;

            ResetStyledShapeFactories();

            Logger.LogWithTelemetry(nameof(FireShapesLoaded), () =>
            {
                ShapesLoaded?.Invoke(this, new ShapesLoadedEventArgs(resetCamera,
                                                                     oldDrawTransformation, newDrawTransformation));
            }, LogLevel.Info);

            Invalidate();
        }

        /// <summary>
        /// Raises the ShapesRefreshed event.
        /// </summary>
        private void FireShapesRefreshed(ShapesRefreshedEventArgs shapesRefreshedEventArgs)
        {
            // Factories are reset before handlers run, as in FireShapesLoaded.
            ResetStyledShapeFactories();

            Logger.LogWithTelemetry(nameof(FireShapesRefreshed), () => ShapesRefreshed?.Invoke(this, shapesRefreshedEventArgs), LogLevel.Info);
        }

        private IEnumerable<Identifyable> GetDependentEntities(
            IdentifyableSet<Identifyable> entities)
        {
            var queryCache = Context.QueryCache;
            // The result starts with the technical points of any abstract points among the input;
            // the input entities themselves are not put into the result here.
            var result = new IdentifyableSet<Identifyable>(entities.OfType<AbstractPoint>()
                                                                   .SelectMany(
                                                                      abstractPoint =>
                                                                      queryCache.AbstractPointToTechnicalPoints[
                                                                          abstractPoint]));
            GetDependentEntities(entities, result);
            return result;
        }

        private void GetDependentEntities(IdentifyableSet<Identifyable> entities, IdentifyableSet<Identifyable> result)
        {
            var queryCache = Context.QueryCache;

            // The setups to walk are the setup entities in the input plus every setup of the input
            // technical points, deduplicated through ToHashSet.
            foreach (var entity in entities.OfType<SetupEntity>().Concat(
                                                                    entities.OfType<TechnicalPoint>().SelectMany(
                                                                        tp => queryCache
                                                                                 .TechnicalPointToSetup[tp]))
                                           .ToHashSet())
            {
                var technicalPoint = entity.TechnicalPoint as Identifyable;
                if (technicalPoint != null)
                {
                    result.Add(technicalPoint);
                }

                var tpsSetup = entity as ITPSInstrumentSetup;
                var newStation = tpsSetup?.SetupTechnicalPoint as IEntity;
                if (newStation != null)
                {
                    // A TPS station point is added only when the query cache holds no setups for
                    // it.
                    if (!queryCache.TechnicalPointToSetup.ContainsKey(tpsSetup.SetupTechnicalPoint))
                    {
                        result.Add((Identifyable)newStation);
                    }
                }

                var measurements = queryCache.SetupToMeasurement[entity];
                var scans = queryCache.SetupToScan[entity];

                foreach (var measurement in measurements)
                {
                    result.Add(measurement);

                    foreach (var measurementSetupEntity in queryCache.TechnicalPointToSetup[measurement.Target
                                                                                        .TechnicalPoint])
                    {
                        // Recursion happens only when Add reports a setup new to the result, so
                        // each setup is expanded at most once and cycles of setups measuring each
                        // other's points end.
                        if (result.Add(measurementSetupEntity))
                        {
                            var newEntities = new IdentifyableSet<Identifyable> { measurementSetupEntity };
                            GetDependentEntities(newEntities, result);
                        }
                    }
                }

                foreach (var scan in scans)
                {
                    result.Add(scan);
                }

                var instrumentSetup = entity as IGNSSInstrumentSetup;
                if (instrumentSetup != null)
                {
                    // Camera pose images are included only when their pose is interpolated from a GNSS
                    // setup.
                    result.AddRange(queryCache.GNSSInstrumentSetupToCameraPoseImages[instrumentSetup]
                                              .Where(x => x.InstrumentSetup is ICameraPose pose && pose.GNSSInstrumentSetup != null));

                    var tp = entity.TechnicalPoint as TechnicalPoint;
                    // For a GNSS setup whose point is not itself a duplicated antenna, the sibling
                    // technical points of the same abstract point with role DuplicatedAntenna are
                    // added as well.
                    if (tp != null && tp.PointRole != PointRole.DuplicatedAntenna)
                    {
                        result.AddRange(queryCache.AbstractPointToTechnicalPoints[tp.AbstractPoint]
                                                  .Where(x => x.PointRole == PointRole.DuplicatedAntenna));
                    }
                }
            }
        }

        /// <summary>
        /// Computes the layers modified by this message.
        /// </summary>
        /// <param name="message">The message carrying information on the changes applied to the model.</param>
        /// <param name="checkVisibility">A value indicating whether to check for changes in visibility.</param>
        /// <param name="checkLocking">A value indicating whether to check for changes in the locking status.</param>
        /// <param name="checkStyle">A value indicating whether to check for changes in the style.</param>
        /// <param name="modifiedSettingProperties">Differences between the new generic settings object and the baseline of the setting.</param>
        /// <returns>The modified layers.</returns>
        private EntitySet<IPredefinedLayer> GetModifiedLayers(ModelChangedEventArgs message, bool checkVisibility,
                                                              bool checkLocking, bool checkStyle,
                                                              out List<DomainObjectDifference>? modifiedSettingProperties)
        {
            // The out value stays null unless the message carries modified LayerVisibility
            // settings.
            modifiedSettingProperties = null;
            var modifiedLayers = new EntitySet<IPredefinedLayer>();

            if (message.ModifiedSettings != null && message.ModifiedSettings.TryGetValue(Alrinor.Sprout.Workspace.GeneralSettings.LayerVisibility, out modifiedSettingProperties))
            {
                // A difference counts only if its instance is a predefined layer and the changed
                // property matches an enabled flag (IsVisible, IsLocked or Style); NewInstance is
                // used when present, with OldInstance as the fallback.
                modifiedLayers.AddRange(modifiedSettingProperties.Where(x => (x.NewInstance ?? x.OldInstance) is IPredefinedLayer && ((checkVisibility && x.ModifiedProperty.Property.Name == nameof(ILayer.IsVisible)) || (checkLocking && x.ModifiedProperty.Property.Name == nameof(ILayer.IsLocked)) || (checkStyle && x.ModifiedProperty.Property.Name == nameof(ILayer.Style)))).Select(x => (IPredefinedLayer)(x.NewInstance ?? x.OldInstance)));
            }

            var removedGenericSettings = message.RemovedEntities?.OfType<GenericSettings>().FirstOrDefault(x => x.Id == Alrinor.Sprout.Workspace.GeneralSettings.LayerVisibility);
            if (removedGenericSettings != null)
            {
                // When the whole LayerVisibility settings object is removed, every predefined
                // layer it listed is reported whatever the check flags say, provided the layer
                // provider still resolves its id to a predefined layer.
                foreach (var layerId in removedGenericSettings.Properties.Values.OfType<IPredefinedLayer>().Select(x => x.Id))
                {
                    ILayer layer;
                    if (Context.LayerProvider.TryGetLayer(layerId, out layer))
                    {
                        if (layer is IPredefinedLayer predefinedLayer)
                        {
                            modifiedLayers.Add(predefinedLayer);
                        }
                    }
                }
            }

            return modifiedLayers;
        }
    }
}
