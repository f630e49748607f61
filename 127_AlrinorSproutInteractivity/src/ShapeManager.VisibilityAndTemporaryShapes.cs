namespace Alrinor.Sprout.Interactivity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Interactivity.Overlay;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Cache;

    /// <summary>
    /// Provides the entity instances to be shown in <see cref="GraphicsControl"/>.
    /// </summary>
    public partial class ShapeManager : IDisposable, IShapeManager, IIntersectionProvider
    {
        /// <summary>
        /// Checks if the geometry data of an entity intersect with a <see cref="Types.Frustum"/>.
        /// </summary>
        /// <param name="entity">The entity to check, there can be multiple <see cref="IShape"/> for one entity.</param>
        /// <param name="frustum">The <see cref="Types.Frustum"/> to check.</param>
        /// <returns><c>true</c> if the geometry data of the entity intersect with the <paramref name="frustum"/>.</returns>
        public bool IntersectsFrustum(IObjectReference entity, Frustum frustum)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            if (frustum == null)
            {
                throw new ArgumentNullException(nameof(frustum));
            }

            this.ThrowIfDisposed();

            // An entity with no entry in the shape map never intersects.
            if (this.entityShapeMap.TryGetShapes(entity, out IList<LayeredStyledShape> shapes))
            {
                // Only the axis-aligned boxes are tested, so a shape whose box touches the frustum
                // counts as intersecting even when its true geometry does not.
                return shapes
                    .Select((shape) => shape.Shape.GetBoundingBox())
                    .Any((box) => frustum.Contains(box) != ContainmentKind.Disjoint);
            }

            return false;
        }

        /// <summary>
        /// Invalidates the cache for XnaShapes so every entity gets regenerated.
        /// </summary>
        public void Invalidate()
        {
            this.ThrowIfDisposed();

            this.graphicsViewModel.Invalidate();
        }

        /// <summary>
        /// Checks if an <see cref="IEntity"/> is visible.
        /// </summary>
        /// <param name="entity">The <see cref="IEntity"/> to be checked.</param>
        /// <returns>Determines if entity is visible, hidden or technicaly hidden (unshaped).</returns>
        public EntityVisibilityState IsEntityVisible(IEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            this.ThrowIfDisposed();
            return this.IsEntityVisible(ObjectReference.Create(entity));
        }

        /// <summary>
        /// Checks if an <see cref="IEntity"/> is visible.
        /// </summary>
        /// <param name="entityReference">The ID of the <see cref="IEntity"/> to be checked.</param>
        /// <returns>Determines if entity is visible, hidden or technicaly hidden (unshaped).</returns>
        public EntityVisibilityState IsEntityVisible(IObjectReference entityReference)
        {
            if (entityReference == null)
            {
                throw new ArgumentNullException(nameof(entityReference));
            }

            this.ThrowIfDisposed();

            int isHiddenCount = 0;
            int isVisibleCount = 0;
            int shapeCount = 0;
            int hiddenLayerCount = 0;
            int visibleLockedLayerCount = 0;
            int entityCount = 0;
            int hiddenEntityCount = 0;

            QueryCache queryCache = this.Context.QueryCache;
            // Without a query cache, layers and shapes cannot be queried, so the state stays
            // Undefined.
            if (queryCache == null)
            {
                return EntityVisibilityState.Undefined;
            }

            string key;
            // Image symbols are keyed by their data-source ID; other entities take the key stored
            // in the shape map, which may be left null or empty.
            if (typeof(Alrinor.Sprout.Dom.Imaging.IImage).IsAssignableFrom(entityReference.LeafType))
            {
                key = DataSourceRef.ToDataSourceId(entityReference);
            }
            else
            {
                this.entityShapeMap.TryGetDataSourceId(entityReference, out key);
            }

            // An empty or null key skips the early check, and the flattened parts are then checked
            // one by one.
            if (!string.IsNullOrEmpty(key))
            {
                // The hidden set is locked at every read, so each read must keep the lock.
                lock (this.hiddenEntities)
                {
                    if (this.hiddenEntities.Contains(key))
                    {
                        return EntityVisibilityState.Hidden;
                    }
                }
            }

            // A composite reference is flattened so that the counters add up over every part, and
            // the final state describes the whole set.
            foreach (IObjectReference entity in CompositeObjectReference.Flatten(entityReference))
            {
                this.QueryLayersAndShapes(
                    (LayerProvider)this.Context.LayerProvider,
                    queryCache,
                    entity,
                    (entityId) =>
                    {
                        // Each entity found by the query is counted once, whether or not it has
                        // shapes, so the hidden-entity check can compare the two counts.
                        entityCount++;
                        lock (this.hiddenEntities)
                        {
                            if (this.hiddenEntities.Contains(entityId))
                            {
                                hiddenEntityCount++;
                            }
                        }

                        // Returning true lets the query go on to the shapes of this entity.
                        return true;
                    },
                    null,
                    (shape) =>
                    {
                        shapeCount++;
                        // A shape counts as on a hidden layer or as on a visible locked layer,
                        // never both, because the locked check only runs when the layer is
                        // visible.
                        if (!shape.Layer.IsVisible)
                        {
                            hiddenLayerCount++;
                        }
                        else if (shape.Layer.IsLocked)
                        {
                            visibleLockedLayerCount++;
                        }

                        // The hidden flag of the shape is counted apart from the layer checks, so
                        // one shape always adds to exactly one of isHiddenCount and
                        // isVisibleCount.
                        if (shape.IsHidden)
                        {
                            isHiddenCount++;
                        }
                        else
                        {
                            isVisibleCount++;
                        }

                        return true;
                    });
            }

            // Every flattened part is marked hidden, so the whole reference counts as hidden even
            // before any shape is checked.
            if (entityCount > 0 && entityCount == hiddenEntityCount)
            {
                return EntityVisibilityState.Hidden;
            }

            // Some parts are hidden and some are not, so no single state describes the whole
            // reference.
            if (hiddenEntityCount > 0)
            {
                return EntityVisibilityState.Undefined;
            }

            // With no shapes the state comes from the data source or the feature, tried in a fixed
            // order, since the counters carry nothing.
            if (shapeCount == 0)
            {
                // A data-source reference layer with no shapes is visible unless its key is in the
                // hidden set.
                if (this.dataSourceReferenceLayers.ContainsKey(DataSourceRef.ToDataSourceId(entityReference)))
                {
                    lock (this.hiddenEntities)
                    {
                        EntityVisibilityState visibilityState;
                        if (this.hiddenEntities.Contains(key))
                        {
                            visibilityState = EntityVisibilityState.Hidden;
                        }
                        else
                        {
                            visibilityState = EntityVisibilityState.Visible;
                        }

                        return visibilityState;
                    }
                }

                // An image symbol whose data source exists but has no shapes is shown as
                // HiddenLayer when the image symbol layer is off, and as Hidden otherwise.
                if (typeof(Alrinor.Sprout.Dom.Imaging.IImage).IsAssignableFrom(entityReference.LeafType)
                    && queryCache.DataSources.Find(DataSourceRef.ToDataSourceId(entityReference)) != null)
                {
                    if (!this.Context.PredefinedLayers.ImageSymbol.IsVisible)
                    {
                        return EntityVisibilityState.HiddenLayer;
                    }

                    return EntityVisibilityState.Hidden;
                }

                // The feature is looked up by the root ID, so a part of a composite is judged by
                // the feature it belongs to.
                var feature = queryCache.Features.Find(entityReference.RootId);
                if (feature == null)
                {
                    return EntityVisibilityState.HiddenUnshaped;
                }

                // A feature without a shape, or a surface without mesh vertices, cannot be drawn
                // at all, so Unavailable is returned instead of HiddenUnshaped.
                if (feature.Shape == null)
                {
                    return EntityVisibilityState.Unavailable;
                }

                if (feature is Surface surface && !surface.MeshVertices().Any())
                {
                    return EntityVisibilityState.Unavailable;
                }

                return EntityVisibilityState.HiddenUnshaped;
            }

            // All shapes on visible locked layers count as Visible only for data-source reference
            // layers; other entities reach VisibleLockedLayer below.
            if (shapeCount == visibleLockedLayerCount
                && this.dataSourceReferenceLayers.ContainsKey(DataSourceRef.ToDataSourceId(entityReference)))
            {
                return EntityVisibilityState.Visible;
            }

            // This check must come before the hidden-layer and locked-layer checks. A shape on a
            // hidden layer may still be flagged not hidden, so with 2 shapes, 2 flagged visible
            // and 1 on a hidden layer, the result is still Visible.
            if (isVisibleCount == shapeCount && visibleLockedLayerCount == 0)
            {
                return EntityVisibilityState.Visible;
            }

            if (isHiddenCount == shapeCount)
            {
                return EntityVisibilityState.Hidden;
            }

            if (hiddenLayerCount == shapeCount)
            {
                return EntityVisibilityState.HiddenLayer;
            }

            if (visibleLockedLayerCount == shapeCount)
            {
                return EntityVisibilityState.VisibleLockedLayer;
            }

            // A mix of visible and hidden shapes has no single state.
            if (isVisibleCount > 0)
            {
                return EntityVisibilityState.Undefined;
            }

            // What remains has no shape flagged visible, so it is reported as Hidden.
            return EntityVisibilityState.Hidden;
        }

        /// <summary>
        /// Checks if a <see cref="ITechnicalPoint"/> is visible.
        /// </summary>
        /// <param name="technicalPoint">The <see cref="ITechnicalPoint"/> to check to see if it's visible or not.</param>
        /// <returns>Determines if entity is visible, hidden or technicaly hidden (unshaped).</returns>
        /// <exception cref="ArgumentNullException">An error occurred when the technicalPoint is null.</exception>
        public bool IsTechnicalPointVisible(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint == null)
            {
                throw new ArgumentNullException(nameof(technicalPoint));
            }

            // With no factory, a technical point always counts as not visible.
            if (this.StyledShapeFactory != null)
            {
                var factory = this.StyledShapeFactory.Value;
                return factory.IsVisible(technicalPoint);
            }

            return false;
        }

        /// <summary>
        /// Removes a viewport from the graphics view model.
        /// </summary>
        /// <param name="viewport">The viewport to remove.</param>
        /// <exception cref="ArgumentNullException">An error occurred when the viewport is null.</exception>
        public void RemoveViewport(IXnaRenderViewport viewport)
        {
            if (viewport == null)
            {
                throw new ArgumentNullException(nameof(viewport));
            }

            this.ThrowIfDisposed();

            this.graphicsViewModel.RemoveViewport(viewport);
        }

        /// <summary>
        /// Reverses a <see cref="XnaDrawTransformation"/> for a given <see cref="Ray3"/>.
        /// </summary>
        /// <param name="ray">The ray to normalize.</param>
        public virtual void ReverseDrawTransformation(ref Ray3 ray)
        {
            this.ThrowIfDisposed();

            this.graphicsViewModel.DrawTransformation.Reverse(ref ray);
        }

        /// <summary>
        /// Reverses a <see cref="XnaDrawTransformation"/> for a given <see cref="Vector3D"/>.
        /// </summary>
        /// <param name="vector">The vector to normalize.</param>
        public virtual void ReverseDrawTransformation(ref Vector3D vector)
        {
            this.ThrowIfDisposed();

            this.graphicsViewModel.DrawTransformation.Reverse(ref vector);
        }

        /// <summary>
        /// Shows temporary shapes, which are shown in another style than the layer-shapes.
        /// </summary>
        /// <param name="shapes">The shapes to show.</param>
        /// <exception cref="ArgumentNullException">No shapes are null.</exception>
        public void ShowTemporaryShapes(IList<IShape> shapes)
        {
            if (shapes == null)
            {
                throw new ArgumentNullException("shapes");
            }

            this.ThrowIfDisposed();

            this.ShowTemporaryShapes(shapes, ((ILayer)this.Context.PredefinedLayers.COGO).Style);
        }

        /// <summary>
        /// Shows temporary shapes in the specified style, which are shown in another style than the layer-shapes.
        /// </summary>
        /// <param name="shapes">The shapes to show.</param>
        /// <param name="style">The style to use.</param>
        /// <exception cref="ArgumentNullException">No shapes or style are null.</exception>
        public void ShowTemporaryShapes(IList<IShape> shapes, IFeatureStyle style)
        {
            if (shapes == null)
            {
                throw new ArgumentNullException("shapes");
            }

            if (style == null)
            {
                throw new ArgumentNullException("style");
            }

            this.ThrowIfDisposed();
            var layer = this.Context.PredefinedLayers.COGO;
            // Every temporary shape is placed on the COGO layer with the given style, whatever
            // layer the shape came from.
            var layeredShapes = shapes.Select((shape) => new LayeredStyledShape(shape, style, layer, false)).ToList();

            // The shapes shown before are passed on with the new ones, so the view model can
            // replace them; an empty list is used the first time.
            if (!this.temporaryShapes.TryGetValue(layer, out var originalShapes))
            {
                originalShapes = new List<LayeredStyledShape>();
            }

            this.graphicsViewModel.ShowTemporary(layeredShapes, originalShapes, layer);
            // The map is only updated after ShowTemporary returns, so if it throws, the old shapes
            // stay recorded as shown.
            this.temporaryShapes[layer] = layeredShapes;
        }

        /// <summary>
        /// Shows temporary shapes in the specified style, which are shown in another style than the layer-shapes.
        /// </summary>
        /// <param name="layeredShapes">The shapes to show.</param>
        /// <exception cref="ArgumentNullException">No shapes are null.</exception>
        public void ShowTemporaryShapes(IList<LayeredStyledShape> layeredShapes)
        {
            // The COGO layer serves as the key for the previous shapes, the same key the
            // style-based overloads use.
            this.ShowTemporaryShapes(layeredShapes, (ILayer)this.Context.PredefinedLayers.COGO);
        }

        /// <summary>
        /// Shows temporary shapes in the style of the specified layer.
        /// </summary>
        /// <param name="layeredShapes">The shapes to show.</param>
        /// <param name="layer">The layer used to retrieve the style.</param>
        /// <exception cref="ArgumentNullException">No shapes or style are null.</exception>
        public void ShowTemporaryShapes(IList<LayeredStyledShape> layeredShapes, ILayer layer)
        {
            if (layeredShapes == null)
            {
                throw new ArgumentNullException("shapes");
            }

            if (layer == null)
            {
                throw new ArgumentNullException("layer");
            }

            this.ThrowIfDisposed();

            // A null entry is handled like a missing one, so the view model always gets a list of
            // previous shapes.
            if (!this.temporaryShapes.TryGetValue(layer, out var originalShapes) || originalShapes == null)
            {
                originalShapes = new List<LayeredStyledShape>();
            }

            this.graphicsViewModel.ShowTemporary(layeredShapes, originalShapes, layer);
            this.temporaryShapes[layer] = layeredShapes;
        }

        /// <summary>
        /// Shows temporary overlay shapes, which are shown in another style than the layer-shapes.
        /// </summary>
        /// <param name="shapes">The shapes to show.</param>
        /// <exception cref="ArgumentNullException">No overlays are null.</exception>
        public void ShowVirtualOverlayShapes(IList<OverlayShape> shapes)
        {
            if (shapes == null)
            {
                throw new ArgumentNullException("shapes");
            }

            this.ThrowIfDisposed();

            // An empty list raises no event and leaves the view valid.
            if (shapes.Count > 0)
            {
                foreach (OverlayShape shape in shapes)
                {
                    this.VirtualOverlayGroup.Group.Add(shape);
                }

                // Listeners are told before the invalidation that rebuilds the shapes.
                this.VirtualShapesModified(this, EventArgs.Empty);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Transforms the point to screen coordinates.
        /// </summary>
        /// <param name="point">The point to transform.</param>
        /// <returns>Returns the resulting screen point.</returns>
        public virtual Vector3D TransformPoint(IPoint3 point)
        {
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }

            this.ThrowIfDisposed();

            // The draw transformation writes its result into this vector, which is then copied
            // into the double-precision type.
            SharpDX.Vector3 vector = default;
            this.graphicsViewModel.DrawTransformation.Apply(point, out vector);
            return new Vector3D(vector.X, vector.Y, vector.Z);
        }

        /// <summary>
        /// Updates the <see cref="IShape"/>s based on new, modified and removed entities.
        /// </summary>
        /// <param name="newObjects">The <see cref="Identifyable"/>s to be added <see cref="IShape"/>s.</param>
        /// <param name="modifiedObjects">The <see cref="Identifyable"/>s to be regenerated as new <see cref="IShape"/>s.</param>
        /// <param name="removedObjects">The <see cref="Identifyable"/>s to have their existing <see cref="IShape"/>s removed.</param>
        public void UpdateShapes(IEnumerable<Identifyable> newObjects, IEnumerable<Identifyable> modifiedObjects, IEnumerable<Identifyable> removedObjects)
        {
            // A null factory is passed, so which factory builds the shapes is left to the
            // overload.
            this.UpdateShapes((IStyledShapeFactory)null, newObjects, modifiedObjects, removedObjects);
        }
    }
}
