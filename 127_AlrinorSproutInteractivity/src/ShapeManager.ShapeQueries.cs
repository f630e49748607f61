/*
 * Answers the hit-testing and lookup queries for the loaded model: which entities lie in a frustum
 * or along a ray, where to look, which shapes belong to an entity or reference, the bounds of the
 * visible shapes, and temporary highlight crosshairs. The geometric work is handed to
 * graphicsViewModel. The shapes it returns are mapped back to object references through the
 * LayeredStyledShape wrappers and entityShapeMap. Repeated scan-group references are collapsed by
 * DistinctScanGroups. Most members call ThrowIfDisposed before doing anything, and the frustum and
 * ray queries return empty results until modelLoaded is set.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Extensions;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using SharpDX;
using Color = SharpDX.Color;
using ShapeStyle = Alrinor.Sprout.Media.Styles.ShapeStyle;
using Vector3D = Alrinor.Sprout.Math.Vector3D;

#endregion

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    ///     Implements <see cref="IShapeManager" />.
    /// </summary>
    public partial class ShapeManager : IDisposable, IShapeManager, IIntersectionProvider
    {
        /// <summary>
        /// Clears the virtual overlay shapes.
        /// </summary>
        public void ClearVirtualOverlayShapes()
        {
            ThrowIfDisposed();
            // The change event is raised only when something was actually removed, so clearing an
            // already empty overlay group notifies no one.
            if (VirtualOverlayGroup.Group.Count > 0)
            {
                VirtualOverlayGroup.Group.Clear();
                // The handler is copied into a local first, so an unsubscribe between the null
                // check and the call cannot turn the invocation into a null dereference.
                EventHandler handler = VirtualOverlayGroupChanged;
                handler?.Invoke( this, EventArgs.Empty );
            }
        }

        /// <summary>
        /// Releases all resources used by this <see cref="ShapeManager"/>.
        /// </summary>
        public void Dispose()
        {
            // The disposed flag makes a second Dispose call do nothing. Because the flag is set
            // only at the end, an exception in an earlier step leaves the instance not marked as
            // disposed.
            if (!disposed)
            {
                // Any pending load or update is cancelled before the shapes are cleared. The
                // cancellation source itself is disposed only near the end, after the cancel has
                // been requested through it.
                CancelLoadOrUpdateTask();
                Clear();

                // Unsubscribing stops the aggregator from delivering further messages to this
                // instance once it is torn down.
                eventAggregator.Unsubscribe( this );

                // The selection manager may never have been assigned. When it exists, its handler
                // is detached and the reference dropped.
                if (selectionManger != null)
                {
                    selectionManger.SelectionChanged -= OnSelectionChanged;
                    selectionManger = null;
                }

                // The handler is removed before the view model is disposed, so the view model
                // holds no callback into this instance.
                graphicsViewModel.PointCloudLoaded -= OnPointCloudLoaded;
                graphicsViewModel.Dispose();

                loadOrUpdateCancellationTokenSource?.Dispose();

                disposed = true;
            }
        }

        /// <summary>
        /// Gets the contained entities for the specified frustum.
        /// </summary>
        /// <param name="frustum">The frustum.</param>
        /// <param name="selectionOptions">The selection options.</param>
        /// <returns>All contained entities.</returns>
        /// <exception cref="System.ObjectDisposedException">The service has been disposed.</exception>
        /// <exception cref="System.ArgumentNullException">
        /// selectionOptions
        /// </exception>
        public IEnumerable<IIntersectionResult> GetContainedEntities( Frustum frustum,
                                                                      [JetBrains.Annotations.NotNull] SelectionOptions selectionOptions )
        {
            // The argument is checked before disposal, so a null options object throws
            // ArgumentNullException even on a disposed instance.
            if (selectionOptions == null)
            {
                throw new ArgumentNullException( nameof( selectionOptions ) );
            }

            ThrowIfDisposed();

            // Without a loaded model the graphics layer is not queried at all.
            if (!modelLoaded)
            {
                return Enumerable.Empty<IIntersectionResult>();
            }

            // Base rule for every candidate shape. Linear shapes are judged by the helper on the
            // whole segment. Any other shape passes unless OnlyVisible is set and it is a
            // LayeredStyledShape whose Visible is false; a shape that is not layered yields null,
            // which is not false, so it passes.
            var shapePredicate = new Func<StyledShape, SelectionOptions, bool>( ( shape, selection ) =>
                                                                                {
                                                                                    if (shape.Shape.GetDimension() ==
                                                                                        DimensionKind.Linear)
                                                                                    {
                                                                                        return SelectionPredicateHelpers
                                                                                            .IsEntireLineSegmentValidForSelection(
                                                                                                shape,
                                                                                                selection );
                                                                                    }

                                                                                    return !selection.OnlyVisible ||
                                                                                           (shape as LayeredStyledShape)?.Visible != false;
                                                                                } );

            // Combines the base rule with up to two optional caller predicates, using four
            // branches so that a null delegate is never invoked. The branches that use
            // ObjectReferencePredicate cast directly to LayeredStyledShape, so any shape reaching
            // them must be of that type or the cast throws.
            Func<StyledShape, bool> selectionPredicate;

            if (selectionOptions.ObjectReferencePredicate == null)
            {
                selectionPredicate = selectionOptions.StyledShapePredicate == null
                                         ? (Func<StyledShape, bool>)( shape => shapePredicate( shape,
                                                                                               selectionOptions ) )
                                         : shape => shapePredicate( shape, selectionOptions ) && selectionOptions
                                                                                                     .StyledShapePredicate(
                                                                                                         shape );
            }
            else
            {
                selectionPredicate = selectionOptions.StyledShapePredicate == null
                                         ? (Func<StyledShape, bool>)( shape => shapePredicate( shape, selectionOptions )
                                                    && selectionOptions.ObjectReferencePredicate(
                                                        ( (LayeredStyledShape)shape ).ObjectReference ) )
                                         : shape => shapePredicate( shape, selectionOptions )
                                                    && selectionOptions.ObjectReferencePredicate(
                                                        ( (LayeredStyledShape)shape ).ObjectReference )
                                                    && selectionOptions.StyledShapePredicate(
                                                        shape );
            }

            // The combined predicate is set on a copy made from the caller's options. The
            // assignment goes to the new object, so the caller's StyledShapePredicate is left as
            // it was.
            var containedOptions = new SelectionOptions( selectionOptions ) { StyledShapePredicate = selectionPredicate };

            List<IntersectionResult<StyledShape>> shapesWithRay;

            // GetContainedShapes returns the shapes inside the frustum and also fills
            // shapesWithRay through the out parameter. Only layered shapes that report IsAvailable
            // are kept from the contained set.
            IEnumerable<LayeredStyledShape> validIntersectedShapes = graphicsViewModel
                                                                         .GetContainedShapes( frustum, containedOptions,
                                                                                              out
                                                                                                  shapesWithRay )
                                                                         .OfType<LayeredStyledShape>()
                                                                         .Where( shape => shape.IsAvailable );

            // Visibility is filtered again here on the layered shapes themselves, in addition to
            // the check inside the predicate.
            if (selectionOptions.OnlyVisible)
            {
                validIntersectedShapes = validIntersectedShapes.Where( shape => shape.Visible );
            }

            // Contained shapes become one result per distinct reference after scan-group
            // collapsing. Results whose hit is an end point only are then appended without being
            // de-duplicated against the first part, and each of their parents is cast to
            // LayeredStyledShape. ToList runs the whole lazy query once, here.
            return DistinctScanGroups( validIntersectedShapes.Select( shape => shape.ObjectReference ),
                                       objRef => objRef )
                .Select( objRef => new IntersectionResult( objRef ) )
                .Concat( shapesWithRay
                             .Where( result => result.IsEndPointOnly() )
                             .Select( result => new IntersectionResult( ( (LayeredStyledShape)result.Parent ).ObjectReference ) ) )
                .ToList();
        }

        /// <summary>
        /// Gets the intersected entities with the specified ray.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="selectionOptions">The selection options.</param>
        /// <returns>All intersected entities.</returns>
        /// <exception cref="System.ObjectDisposedException">The service has been disposed.</exception>
        /// <exception cref="System.ArgumentNullException">
        /// selectionOptions
        /// </exception>
        [SuppressMessage( "Microsoft.Design", "CA1006" )]
        public virtual IEnumerable<IIntersectionResult> GetIntersectedEntities( Ray3 ray,
                                                                                [JetBrains.Annotations.NotNull] SelectionOptions
                                                                                    selectionOptions )
        {
            if (selectionOptions == null)
            {
                throw new ArgumentNullException( nameof( selectionOptions ) );
            }

            ThrowIfDisposed();

            var results = new HashSet<IIntersectionResult>( new GenericComparer<IIntersectionResult>( item => item.Reference ) );

            // The empty set is returned when no model is loaded.
            if (!modelLoaded)
            {
                return results;
            }

            // The intersections are materialised because they are enumerated twice: once for scan
            // points and once for translation.
            List<IntersectionResult<StyledShape>> intersections = graphicsViewModel.Intersect( ray,
                                                                                               selectionOptions ).
                                                                      ToList();

            // Point-level scan results are produced only on request. Because they are added before
            // the shape results, they take precedence for the same reference.
            if (selectionOptions.IncludeScanPoints)
            {
                foreach (IntersectionResult<StyledShape> intersection in
                    intersections.Where( result => result.Parent is LayeredStyledShape ) )
                {
                    IObjectReference reference = ( (LayeredStyledShape)intersection.Parent ).ObjectReference;
                    if (reference != null)
                    {
                        // Only points whose reference has a root type assignable to TypeOfScan
                        // become scan-point results, each carrying the distance along the ray and
                        // the distance from the ray.
                        if (TypeOfScan.IsAssignableFrom( reference.RootType ) &&
                            intersection.Item.Shape is IPoint3)
                        {
                            results.Add( new ScanPointIntersectionResult( reference,
                                                                          (IPoint3)intersection.Item.Shape,
                                                                          intersection.DistanceOnRay,
                                                                          intersection.DistanceToRay ) );
                        }
                    }
                }
            }

            // TranslateResult can yield null for an intersection. WhereNotNull drops those before
            // any further filtering.
            IEnumerable<IntersectionResult> shapeResults =
                intersections.Select( result => TranslateResult( result, ray ) ).WhereNotNull();

            if (selectionOptions.OnlyVisible)
            {
                // With OnlyVisible set, translated results that carry no reference are discarded.
                shapeResults = shapeResults.Where( result => result.Reference != null );
            }

            // Scan groups are collapsed by reference before the results are merged into the set,
            // which discards any reference already present.
            foreach (IntersectionResult result in DistinctScanGroups( shapeResults,
                                                                      intersection =>
                                                                          intersection.Reference ))
            {
                results.Add( result );
            }

            return results;
        }

        /// <summary>
        /// Retrieves the suggested look at point based on the element which intersects
        /// the given ray at the closest distance.
        /// </summary>
        /// <param name="ray">The ray to test intersection with.</param>
        /// <param name="tolerance">The maximum distance from the given ray center the intersection may be in order to return a look at point.</param>
        /// <returns>The closest intersecting point, or <c>null</c> if no intersecting point was found.</returns>
        public Vector3D? GetLookAtPoint( Ray3 ray, double tolerance )
        {
            ThrowIfDisposed();
            // The lookup is left to the graphics view model. The result is null when no element
            // lies within the tolerance of the ray.
            return graphicsViewModel.GetLookAtPoint( ray, tolerance );
        }

        /// <summary>
        /// Gets the shapes for the specifed entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>All shapes for the entity.</returns>
        /// <exception cref="System.ArgumentNullException">entity is <c>null</c>.</exception>
        /// <exception cref="System.ObjectDisposedException">The service has been disposed.</exception>
        public IList<IShape> GetShapes( Identifyable entity )
        {
            if (entity == null)
            {
                throw new ArgumentNullException( nameof( entity ) );
            }

            ThrowIfDisposed();

            // This stays null when no mapping is found, which produces the empty list at the end.
            IEnumerable<LayeredStyledShape> styledShapes = null;
            // Data sources are looked up by their id in the dedicated data-source map, not by
            // entity.
            if (entity is IDataSource)
            {
                HashSet<LayeredStyledShape> hashSet;
                if (entityShapeMap.TryGetDataSourceShapes( entity.Id, out hashSet ))
                {
                    styledShapes = hashSet;
                }
            }
            else if (entity is IOperationAuditLogEntry oper)
            {
                // An audit log entry maps to the union of the shapes of all its data sources, and
                // the set removes shared shapes. For example, sources A {s1, s2} and B {s2, s3}
                // give {s1, s2, s3}.
                var relevant = new HashSet<LayeredStyledShape>();
                if (oper.TryGetDataSources( out IList<IDataSource> dataSources ))
                {
                    foreach (IDataSource dataSource in dataSources)
                    {
                        if (entityShapeMap.TryGetDataSourceShapes( dataSource.Id(), out HashSet<LayeredStyledShape> shapes ))
                        {
                            relevant.AddRange( shapes );
                        }
                    }
                }

                // An empty union is treated like a missing mapping.
                if (relevant.Count > 0)
                {
                    styledShapes = relevant;
                }
            }
            else
            {
                IList<LayeredStyledShape> list;
                // Every other entity type is looked up directly by the entity.
                if (entityShapeMap.TryGetShapes( entity, out list ))
                {
                    styledShapes = list;
                }
            }

            // A new list of the raw shapes is built on every call. Callers never receive null.
            return styledShapes?.Select( shape => shape.Shape ).ToList() ?? new List<IShape>();
        }

        /// <summary>
        /// Gets the shapes for the specifed object reference.
        /// </summary>
        /// <param name="objectReference">The object reference.</param>
        /// <returns>All shapes for the entity.</returns>
        /// <exception cref="ObjectDisposedException">The service has been disposed.</exception>
        /// <exception cref="System.ArgumentNullException">objectReference is <c>null</c>.</exception>
        public IList<IShape> GetShapes( IObjectReference objectReference )
        {
            if (objectReference == null)
            {
                throw new ArgumentNullException( nameof( objectReference ) );
            }

            ThrowIfDisposed();

            // Both a failed lookup and a successful lookup that yields a null list produce an
            // empty list.
            return !entityShapeMap.TryGetShapes( objectReference, out IList<LayeredStyledShape> shapes ) ||
                   shapes == null
                       ? new List<IShape>()
                       : shapes.Select( shape => shape.Shape ).ToList();
        }

        /// <summary>
        /// Retrieves a collection of all visible <see cref="IShape"/> associated with the given <see cref="IObjectReference"/>
        /// </summary>
        /// <param name="objectReference">The associated object reference.</param>
        /// <returns>Collection of <see cref="IShape"/>.</returns>
        public IList<IShape> GetVisibleShapes( IObjectReference objectReference )
        {
            if (objectReference == null)
            {
                throw new ArgumentNullException( nameof( objectReference ) );
            }

            ThrowIfDisposed();

            // Both a failed lookup and a null list give an empty result instead of an exception.
            if (!entityShapeMap.TryGetShapes( objectReference, out IList<LayeredStyledShape> shapes ) ||
                shapes == null)
            {
                return new List<IShape>();
            }

            // The shapes are grouped by their own ObjectReference. Groups whose reference carries
            // a Tag are excluded, shapes with no reference are kept, and of the rest only visible
            // shapes are returned.
            return shapes.GroupBy( o => o.ObjectReference )
                         .Where( grp => grp.Key == null || grp.Key.Tag == null )
                         .SelectMany( loss => loss )
                         .Where( loss => loss.Visible )
                         .Select( dss => dss.Shape )
                         .ToList();
        }

        /// <summary>
        /// Gets the visible shapes bounding box.
        /// </summary>
        /// <returns>The bounding box for the visibile shapes.</returns>
        public AxisAlignedBox GetVisibleShapesBoundingBox()
        {
            // The box starts undefined and each shape extends it by reference. With no qualifying
            // shapes the undefined box is returned unchanged. This method performs no disposal
            // check.
            AxisAlignedBox bounds = AxisAlignedBox.UndefinedBox;
            // The same tag and visibility filtering as GetVisibleShapes is used, but applied
            // across every mapped shape.
            foreach (IShape shape in
                entityShapeMap.GetShapes()
                              .GroupBy( x => x.ObjectReference )
                              .Where( grp => grp.Key == null || grp.Key.Tag == null )
                              .SelectMany( styledShapes => styledShapes )
                              .Where( shape => shape.Visible )
                              .Select( styledShape => styledShape.Shape ) )
            {
                shape.ExtendBoundingBox( ref bounds );
            }

            return bounds;
        }

        /// <summary>
        ///     Used to highlight point in the view, e.g. coordinate check.
        /// </summary>
        /// <param name="point">The point to highlight.</param>
        /// <param name="color">The color.</param>
        public void Highlight( Vector3 point, Color color )
        {
            ThrowIfDisposed();
            // The single-precision view coordinates are widened to double and taken back through
            // the draw transformation into model space before the model-space overload is used.
            // The cast requires DrawTransformation to be an XnaDrawTransformation.
            var modelPoint = new Vector3D( point.X, point.Y, point.Z );
            ( (XnaDrawTransformation)graphicsViewModel.DrawTransformation ).Reverse( ref modelPoint );
            Highlight( modelPoint, color );
        }

        /// <summary>
        /// Used to highlight point in the view, e.g. coordinate check.
        /// </summary>
        /// <param name="point"> The point to highlight. </param>
        /// <param name="color"> The color. </param>
        public void Highlight( Vector3D point, Color color )
        {
            ThrowIfDisposed();
            // Each crosshair arm reaches size in both directions, where size is half the length of
            // the view box extents. For example, extents (4, 3, 0) have length 5, so size is 2.5
            // and each arm spans 5 units.
            AxisAlignedBox bounds = ViewBoundingBox;
            Vector3D extents = bounds.Extend;
            var size = (double)( extents.Length() / 2.0 );
            var shape = new LineSegmentList();

            // The three segments run along the Z, Y and X axes, each through the point.
            shape.Add( new LineSegment( new Point3( point.X, point.Y, point.Z - size ),
                                        new Point3( point.X, point.Y, point.Z + size ) ) );
            shape.Add( new LineSegment( new Point3( point.X, point.Y - size, point.Z ),
                                        new Point3( point.X, point.Y + size, point.Z ) ) );
            shape.Add( new LineSegment( new Point3( point.X - size, point.Y, point.Z ),
                                        new Point3( point.X + size, point.Y, point.Z ) ) );

            // The SharpDX colour is converted channel by channel, so alpha is kept.
            var style = new ShapeStyle { StrokeColor = Alrinor.Sprout.Media.Color.FromArgb( color.A, color.R, color.G, color.B ) };
            // A thick stroke keeps the crosshair noticeable against the model geometry.
            style.StrokeThickness = 5;

            // The crosshair is placed on the predefined highlighting layer.
            var overlayShape = new LayeredStyledShape( shape, style, Context.PredefinedLayers.Highlighting );

            // The single overlay shape is passed on through the shared highlighting path.
            HighlightShapes( new List<LayeredStyledShape>( new[] { overlayShape } ) );
        }

        /// <summary>
        /// Determines whether an entity (and all of its shapes) falls inside the specified frustum.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="frustum">The frustum.</param>
        /// <returns><c>true</c> if all of the shapes for the specified entity fall in the frustum; otherwise, <c>false</c>.</returns>
        /// <exception cref="System.ArgumentNullException">entity and frustum.</exception>
        /// <exception cref="System.ObjectDisposedException">The service has been disposed.</exception>
        public bool InsideFrustum( IObjectReference entity, Frustum frustum )
        {
            // Both arguments are checked before disposal, in order, so a null entity is reported
            // even when the frustum is also null.
            if (entity == null)
            {
                throw new ArgumentNullException( nameof( entity ) );
            }

            if (frustum == null)
            {
                throw new ArgumentNullException( nameof( frustum ) );
            }

            ThrowIfDisposed();

            // False when the entity has no mapping. Otherwise every shape's bounding box must be
            // fully contained, so a box that only intersects the frustum makes the result false. A
            // mapped but empty list gives true, because All over no elements is true.
            return entityShapeMap.TryGetShapes( entity, out IList<LayeredStyledShape> shapes ) &&
                   shapes.Select( shape => shape.Shape.GetBoundingBox() ).All( box => frustum.Contains( box ) == ContainmentKind.Contains );
        }
    }
}
