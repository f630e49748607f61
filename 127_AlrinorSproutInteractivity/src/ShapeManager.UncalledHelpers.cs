/*
 * Helper members of ShapeManager that move pending visibility changes to the graphics view model,
 * filter item sequences so each scan group appears once, raise shape-refresh events through the
 * dispatcher, and read from the query cache. The visibility path takes the pending layer and shape
 * sets under their own locks, resolves conflicts between show and hide, then hands both updates to
 * the graphics view model as separate tasks.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace.Cache;
using NLog;
using SharpDX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Interactivity
{
    public partial class ShapeManager : IDisposable, IShapeManager, IIntersectionProvider
    {
        private void ApplyVisibilityChanges()
        {
            var layersToShow = new StringIdSet();
            var layersToHide = new StringIdSet();

            var shapesToShow = new HashSet<LayeredStyledShape>();
            var shapesToHide = new HashSet<LayeredStyledShape>();

            // Each pending set is taken and swapped for a new empty one inside the lock, so
            // callers that record changes later write into the new sets while these are processed
            // outside the lock.
            lock (this.layerChangesLock)
            {
                layersToShow = this.layerChanges.layersToShow;
                layersToHide = this.layerChanges.layersToHide;

                this.layerChanges.layersToShow = new StringIdSet();
                this.layerChanges.layersToHide = new StringIdSet();
            }

            lock (this.shapeChangesLock)
            {
                shapesToShow = this.shapeChanges.shapesToShow;
                shapesToHide = this.shapeChanges.shapesToHide;

                this.shapeChanges.shapesToShow = new HashSet<LayeredStyledShape>();
                this.shapeChanges.shapesToHide = new HashSet<LayeredStyledShape>();
            }

            // After these two steps an item in both sets ends up only hidden: show {A,B} and hide
            // {B,C} become show {A} and hide {B,C}.
            layersToShow.ExceptWith(layersToHide);
            layersToHide.ExceptWith(layersToShow);

            shapesToShow.ExceptWith(shapesToHide);
            shapesToHide.ExceptWith(shapesToShow);

            // The two updates run as separate tasks with no order between them. They are tracked
            // in AsyncTasks, and this method does not wait for them.
            AsyncTasks.Add(Task.Factory.StartNew(() =>
            {
                this.graphicsViewModel.UpdateLayerVisibility(layersToShow, layersToHide);
            }));

            AsyncTasks.Add(Task.Factory.StartNew(() =>
            {
                this.graphicsViewModel.UpdateShapeVisibility(shapesToShow, shapesToHide);
            }));
        }

        /// <summary>
        /// Being an iterator, the null check runs only when enumeration starts, not at the call.
        /// </summary>
        private IEnumerable<T> SafeIteratorWrapper<T>(IEnumerable<T> items, Func<T, IObjectReference> provider)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            var visitedGroups = new StringIdSet();

            // Items whose reference is null, whose root is not a SpecialPictureDrape, or whose
            // root has no scan group pass through unchanged.
            foreach (var item in items)
            {
                var reference = provider(item);

                if (reference == null)
                {
                    yield return item;
                    continue;
                }

                if (!typeof(SpecialPictureDrape).IsAssignableFrom(reference.RootType))
                {
                    yield return item;
                    continue;
                }

                if (!this.scanGroups.TryGetValue(reference.RootId, out var scanGroup))
                {
                    yield return item;
                    continue;
                }

                // An item is dropped if its scan group shares any id with a group already yielded.
                // With group {a,b} yielded first, a later item whose group is {b,c} is skipped.
                if (visitedGroups.Intersect(scanGroup).Any())
                {
                    continue;
                }

                visitedGroups.AddRange(scanGroup);

                yield return item;
            }
        }

        private void RefreshShapes(AxisAlignedBox boundingBox, AxisAlignedBox viewBoundingBox, bool resetCamera,
            XnaDrawTransformation oldDrawTransformation, XnaDrawTransformation newDrawTransformation)
        {
            // CurrentDispatcher belongs to the calling thread, so the handlers run synchronously
            // on that thread.
            Dispatcher.CurrentDispatcher.Invoke((Action) delegate
            {
                this.ShapesLoaded(this,
                    new ShapesLoadedEventArgs(boundingBox, viewBoundingBox, resetCamera, oldDrawTransformation,
                        newDrawTransformation));
            });
        }

        private void RefreshShapes(ShapesRefreshedEventArgs shapesRefreshedEventArgs)
        {
            Dispatcher.CurrentDispatcher.Invoke((Action) (() =>
                this.ShapesRefreshed(this, shapesRefreshedEventArgs)));
        }

        private bool PointCloudDataSetsLayerModified(IPredefinedLayer layer, bool checkVisibility, bool checkLocking,
            bool checkStyle)
        {
            // The single layer is wrapped in an array, and the three flags choose which kinds of
            // change count.
            return this.graphicsViewModel.AnyLayerModified(new[] {layer}, checkVisibility, checkLocking, checkStyle);
        }

        private IEnumerable<TechnicalPoint> GetTechnicalPoints(AbstractPoint ap)
        {
            return this.queryCache.AbstractPointToTechnicalPoints[ap];
        }

        private IEnumerable<SetupEntity> GetSetupRecords(TechnicalPoint t)
        {
            return this.queryCache.TechnicalPointToSetup[t];
        }
    }
}
