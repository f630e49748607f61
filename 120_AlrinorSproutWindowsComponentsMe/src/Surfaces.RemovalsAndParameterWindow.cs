using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Meshing.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Meshing
{
    internal sealed partial class Surfaces
    {
        private static void RemoveFromSurface(object obj)
        {
            RemoveFromSurfaceParameters removeFromSurfaceParameters = obj as RemoveFromSurfaceParameters;
            if (removeFromSurfaceParameters == null)
            {
                throw new ArgumentNotOfExceptedTypeException(nameof(obj), typeof(RemoveFromSurfaceParameters));
            }

            // Every removal command stops silently when the surface-volumes licence cannot be
            // checked out.
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.SurfaceVolumes))
            {
                return;
            }

            IObjectReference objectReference = removeFromSurfaceParameters.ObjectReference;
            if (objectReference == null)
            {
                return;
            }

            if (!typeof(Surface).IsAssignableFrom(objectReference.LeafType))
            {
                return;
            }

            // The contributor list and region filter are taken from the whole document context,
            // not from the referenced surface.
            IList<ISurfaceReference> list = Surfaces.EstablishSurfaceContributorsToRemove(removeFromSurfaceParameters.DocumentContext, out RegionFilter regionFilter);
            Surface surface = objectReference.TryGetObject<Surface>(removeFromSurfaceParameters.DocumentContext.Resolver);
            if (surface == null)
            {
                return;
            }

            // Boundaries are also lines, so they are excluded here and handled separately as
            // boundary features.
            List<Line> selectedBreaklines = removeFromSurfaceParameters.DocumentContext.GetSelectedWithScanFromScanGroup<Line>().Where(t => !(t is IBoundary)).ToList();
#if OTHER_DOMAIN_VERSION
            var selectedFeatuersEntities = removeFromSurfaceParameters.DocumentContext.GetSelectedWithScanFromScanGroup<FeatureEntity>().Where(t => t is IBoundary).ToEntitySet<FeatureEntity>();

            // Only boundaries already on this surface are considered, so selected boundaries
            // belonging to other surfaces are ignored.
            List<IBoundary> boundaries = surface.Boundaries.Where(b => selectedFeatuersEntities.Contains(b as FeatureEntity)).ToList();
            List<ILine> source = surface.Breaklines.Where(s => selectedBreaklines.Contains(s.Line as Line)).Select(s => s.Line).ToList();
            // Boundaries with external connections are passed as features to unlink, the rest as
            // features to link; each boundary lands in exactly one of the two lists.
            List<IFeature> featuresToUnlink = boundaries.Where(b => b.ExternalConnections.Any()).Select(b => (IFeature)b).ToList();
            List<IFeature> featuresToLink = boundaries.Where(b => !b.ExternalConnections.Any()).Select(b => (IFeature)b).ToList();
#else
            // A boundary and a breakline hold their feature; the inner boundaries go in the exclusion slot, the outer ones in the boundary slot.
            var selectedFeatuersEntities = Alrinor.Sprout.Dom.DomExtensions.ToEntitySet(removeFromSurfaceParameters.DocumentContext.GetSelectedWithScanFromScanGroup<FeatureEntity>());
            List<IBoundary> boundaries = surface.Boundaries.Where(b => selectedFeatuersEntities.Contains(b.Feature as FeatureEntity)).ToList();
            List<ILine> source = surface.Breaklines.Where(s => selectedBreaklines.Contains(s.Feature as Line)).Select(s => (ILine)s.Feature).ToList();
            List<IFeature> featuresToLink = boundaries.Where(b => b.BoundaryKind == Alrinor.Sprout.Geometry.Contracts.BoundaryKind.Inner).Select(b => b.Feature).ToList();
            List<IFeature> featuresToUnlink = boundaries.Where(b => b.BoundaryKind == Alrinor.Sprout.Geometry.Contracts.BoundaryKind.Outer).Select(b => b.Feature).ToList();
#endif

            // A contributor selection, or no region frustum at all, goes through the full removal
            // with the region filter; only a frustum with no contributors falls through to
            // removing constraints alone.
            if (list.Any() || regionFilter?.Frustum == null)
            {
                removeFromSurfaceParameters.DocumentContext.Catalog.History.Do(new RemoveFromSurfaceOperation(objectReference, list, source, featuresToLink, featuresToUnlink, regionFilter));
                return;
            }

            // With nothing to change, no operation is recorded, so the history gains no empty
            // step.
            if (source.Any() || featuresToLink.Any() || featuresToUnlink.Any())
            {
                removeFromSurfaceParameters.DocumentContext.Catalog.History.Do(new RemoveSurfaceConstraintOperation(objectReference, source, featuresToLink, featuresToUnlink));
            }
        }

        private static void RemovePointsFromSurface(object obj)
        {
            RemovePointsFromSurfaceParameters removePointsFromSurfaceParameters = obj as RemovePointsFromSurfaceParameters;
            if (removePointsFromSurfaceParameters == null)
            {
                throw new ArgumentNotOfExceptedTypeException(nameof(obj), typeof(RemovePointsFromSurfaceParameters));
            }

            LicenseManager licensing = LicenseManager.Instance;
            bool flag = licensing.TryCheckOut(Product.Features.SurfaceVolumes);
            if (!flag)
            {
                return;
            }

            IObjectReference objectReference = removePointsFromSurfaceParameters.SurfaceReference;
            List<ITechnicalPoint> points = removePointsFromSurfaceParameters.Points.ToList<ITechnicalPoint>();
            flag = (objectReference == null);
            if (flag)
            {
                return;
            }

            // An empty point list or a reference that is not a surface records no operation.
            bool flag3 = !points.Any<ITechnicalPoint>() || !typeof(Surface).IsAssignableFrom(objectReference.LeafType);
            if (flag3)
            {
                return;
            }

            // Points go through the general removal with empty line and boundary lists and no
            // region filter.
            removePointsFromSurfaceParameters.DocumentContext.Catalog.History.Do(new RemoveFromSurfaceOperation(objectReference, points.Select((ITechnicalPoint p) => new SurfaceReference { Shape = p }).ToList<SurfaceReference>(), Enumerable.Empty<ILine>(), Enumerable.Empty<IArea>(), Enumerable.Empty<IArea>(), null));
        }

        private static void RemoveVertices(object obj)
        {
            RemoveVerticesParameters removeVerticesParameters = obj as RemoveVerticesParameters;
            if (removeVerticesParameters == null)
            {
                throw new ArgumentNotOfExceptedTypeException(nameof(obj), typeof(RemoveVerticesParameters));
            }

            // The document is checked before the licence so a missing or read-only document never
            // checks out a licence.
            if (removeVerticesParameters.DocumentContext?.Perspective == null)
            {
                return;
            }

            if (IsReadOnly(removeVerticesParameters.DocumentContext.Perspective.Catalog))
            {
                return;
            }

            if (!LicenseManager.Instance.TryCheckOut(Product.Features.SurfaceVolumes))
            {
                return;
            }

            StringIdDictionary<Surface> stringIdDictionary = new StringIdDictionary<Surface>();
            EntityDictionary<ISurface, List<Triangle>> entityDictionary = new EntityDictionary<ISurface, List<Triangle>>();
#if OTHER_DOMAIN_VERSION
            List<SelectedItem> list = removeVerticesParameters.DocumentContext.SelectionManager.SelectedItems.Where((SelectedItem i) => i is SurfaceSelectedItem).ToList<SelectedItem>();
#else
            List<SelectedItem> list = removeVerticesParameters.DocumentContext.SelectionManager.SelectedItems.Where(IsRelevantSelection).ToList<SelectedItem>();
#endif
            foreach (SelectedItem item in list)
            {
                // Several selected triangles can share a surface; resolving each string id once
                // reuses the same surface object for all of them.
                Surface surface = stringIdDictionary.GetOrAdd(item.ObjectReference.RootId, _ => item.ObjectReference.TryGetObject<Surface>(removeVerticesParameters.DocumentContext.Resolver));
                if (surface == null)
                {
                    continue;
                }

                // Triangles are grouped per surface, creating the list on first use, so each
                // surface gets one removal operation.
#if OTHER_DOMAIN_VERSION
                entityDictionary.Add(surface, (ISurface _) => new List<Triangle>(), ((SurfaceSelectedItem)item).Triangle);
#else
                entityDictionary.Add(surface, (ISurface _) => new List<Triangle>(), (Triangle)item.SelectionExtension);
#endif
            }

            // The handler is declared before it is assigned so the lambda at the end can
            // unsubscribe this same instance.
            EventHandler<OperationExecutingEventArgs> operationExecuting = null;
            // The selection holds the triangles about to be removed, so it is cleared as soon as
            // an operation starts executing.
            operationExecuting = (sender, args) => removeVerticesParameters.DocumentContext.SelectionManager.SelectedItems.Clear();
            Operation.Scheduler.OperationExecuting += operationExecuting;

            // All surfaces' vertex removals are wrapped into one single or composite operation, so
            // they undo as one step.
            removeVerticesParameters.DocumentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(entityDictionary.Select((KeyValuePair<ISurface, List<Triangle>> p) => new RemoveSurfaceVerticesOperation(p.Key, p.Value))), (IOperation op) =>
            {
                // Unsubscribing once execution is reported keeps the handler from clearing the
                // selection on every later operation.
                Operation.Scheduler.OperationExecuting -= operationExecuting;
            }, OperationNotificationOptions.Executed);
        }

        private static void ShowSurfacesParameters(object obj)
        {
            Surfaces.ShowFixedSizeWindow(new SurfaceSettingsViewModel(), 400);
        }

        /// <summary>
        /// Setting MaxWidth to the same value as Width, together with NoResize, keeps the window at
        /// exactly that width.
        /// </summary>
        private static void ShowFixedSizeWindow(object viewModel, int width = 400)
        {
            ServiceProvider.Current.GetExport<Alrinor.Sprout.ComponentModel.Contracts.ISproutWindowManager>().Value.ShowRadWindow(viewModel, Alrinor.Sprout.ComponentModel.DialogStyle.Modal, new Dictionary<string, object>
            {
                {
                    "Width",
                    width
                },
                {
                    "MaxWidth",
                    width
                },
                {
                    "ResizeMode",
                    ResizeMode.NoResize
                },
                {
                    "CloseButtonVisibility",
                    true
                }
            }, true);
        }
    }
}
