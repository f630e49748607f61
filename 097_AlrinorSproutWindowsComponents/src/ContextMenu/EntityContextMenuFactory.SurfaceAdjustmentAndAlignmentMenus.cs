namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Windows.Components.Properties;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;

    /// <summary>
    /// Implements an entity context menu factory.
    /// </summary>
    public sealed partial class EntityContextMenuFactory
    {
        #region GetAddToSurfaceContextMenu

        /// <summary>
        /// Gets the context menu item.
        /// </summary>
        /// <param name="technicalPoints">The technical points.</param>
        /// <returns>The context menu items.</returns>
        private NodeViewModel<ContextMenuItemViewModel> GetAddToSurfaceContextMenu(IList<TechnicalPoint> technicalPoints)
        {
            // "Add to Surface"
            var rootMenuItem = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.ContextMenuItem_Add_to_Surface, "AddPointToSurface", "AddToSurface16"));

            // Sorting by name here fixes the order in which surfaces are collected into the set,
            // and so the order in which they appear as menu children.
            var library = this.documentContext.QueryCache.LibrarySurfaces.OrderBy(s => s.FeatureId).ToList();

            var sets = new EntitySet<Surface>();
            foreach (var technicalPoint in technicalPoints)
            {
                // Each point contributes every library surface it is not yet part of, so the union
                // offers a surface if at least one selected point is missing from it. The OrderBy
                // here does not affect the result, since only the surfaces are kept.
                var featuresContainingPoint = this.documentContext.QueryCache.TechnicalPointToFeature[technicalPoint].OrderBy(f => f.FeatureId).ToList();
                // Surfaces are matched by entity id, so another instance of the same surface still
                // counts as containing the point.
                sets.AddRange(library.Except(featuresContainingPoint.OfType<Surface>(), EntityIdComparer<Surface>.Instance));
            }

            var perspective = (ProjectPerspective)this.documentContext.Perspective;
            foreach (var item in sets)
            {
                var representation = perspective.RepresentationProvider.GetRepresentation(item);
                var parameters = new AddPointsToSurfaceParameters(this.documentContext, ObjectReference.Create(item), technicalPoints);
                var command = ApplicationCommand.Create(Contracts.ApplicationCommandKeys.AddPointsToSurface, true);
                // A surface is listed only when the command accepts the whole point list for it.
                // If no surface qualifies, the root is returned with no children.
                if (command.CanExecute(parameters))
                {
                    rootMenuItem.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            representation.Label,
                            representation.Label,
                            representation.ImageKey,
                            command,
                            parameters)));
                }
            }

            return rootMenuItem;
        }

        #endregion

        /// <summary>
        /// Builds the adjustment result menu. Store/remove is offered only for network adjustments
        /// under an adjustment licence, and exactly one report item is added for the matching
        /// result kind.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetAdjustmentResultContextMenu(IAdjustmentResult adjustmentResult)
        {
            var rootMenuItem = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Adjustment Results"));

            // Results that are not entities get an empty "Adjustment Results" node, because delete
            // and select need an entity.
            var entity = adjustmentResult as IEntity;
            if (entity != null)
            {
                // The 3D licence is tried only when the 1D checkout fails, and either one is
                // enough to store or remove a result.
                if (LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Adjustment1D) ||
                   LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Adjustment3D))
                {
                    if (adjustmentResult.IsNetworkAdjustment())
                    {
                        // Store and remove are mutually exclusive: an accepted result can only be
                        // removed, and an unaccepted one can only be stored.
                        if (!adjustmentResult.Flags.HasFlag(AdjustmentResultFlags.Stored))
                        {
                            rootMenuItem.Children.Add(NewStoreAdjustmentResultMenuItem(this.documentContext, adjustmentResult));
                        }
                        else
                        {
                            rootMenuItem.Children.Add(NewRemoveAdjustmentResultMenuItem(this.documentContext, adjustmentResult));
                        }
                    }
                }

                // Reports are not gated by the licence check above, so they still appear without
                // an adjustment licence.
                if (adjustmentResult.IsNetworkAdjustment())
                {
                    rootMenuItem.Children.AddIfNotNull(NewNetworkAdjustmentReportMenuItem(this.documentContext, adjustmentResult));
                }
                else if (adjustmentResult.IsLoopsResult())
                {
                    rootMenuItem.Children.AddIfNotNull(NewLoopsAdjustmentReportMenuItem(this.documentContext, adjustmentResult));
                }
                else if (adjustmentResult.IsPreAnalysisResult())
                {
                    rootMenuItem.Children.AddIfNotNull(NewPreAnalysisAdjustmentReportMenuItem(this.documentContext, adjustmentResult));
                }

                rootMenuItem.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, entity)));
                AddSelectItemContextMenu(rootMenuItem, entity);
            }

            return rootMenuItem;
        }

        /// <summary>
        /// Builds the alignment menu. When the alignment belongs to several roads and no road is
        /// given, a single matching road element is resolved here. That road then drives the
        /// centerline and surface-use items.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetAlignmentContextMenu(
            IAlignment alignment,
            IRoad road,
            IRoadElement roadElement,
            bool multipleRoads)
        {
            var rootMenuItem = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Alignment"));

            rootMenuItem.Children.AddRange(GetMetadataProviderContextMenu(alignment).Children);
            AddSeparator(rootMenuItem.Children);

            var entity = alignment as IEntity;
            if (entity != null)
            {
                if (LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Infrastructure))
                {
                    // Editing a road's own centerline opens the road editor instead of the
                    // alignment editor; any other alignment is edited on its own.
                    if (road != null && roadElement == null && road.IsCenterline(alignment))
                    {
                        rootMenuItem.Children.AddIfNotNull(NewEditRoadMenuItem(this.documentContext, Resources.ContextMenu_Edit, "AlignmentEditor", road));
                    }
                    else
                    {
                        rootMenuItem.Children.AddIfNotNull(NewEditAlignmentMenuItem(this.documentContext, Resources.ContextMenu_Edit, "AlignmentEditor", alignment));
                    }
                }

                // Add POIS to library
                rootMenuItem.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Resources.ContextMenuItem_AddPointsOfInterestFromAlignmentToLibrary,
                            "CopyPOIToLibrary",
                            "AddFeatureToLibrary32",
                            ApplicationCommand.Create("CopyPOIToLibrary", false),
                            new CopyFeaturePointsToLibraryParameters(this.documentContext, ObjectProvider<IFeature>.TryCreate(entity)))));

                // multiple roads
                if (multipleRoads && road == null)
                {
                    var roadElements = this.documentContext.QueryCache.AlignmentToRoadElement[alignment];

                    // With several road elements, a submenu per element is added and road stays
                    // null, so the centerline and surface-use items are skipped. With exactly one,
                    // that pair is adopted as if it had been passed in.
                    if (roadElements.Count > 0)
                    {
                        if (roadElements.Count > 1)
                        {
                            rootMenuItem.Children.AddRange(GetRoadElementsContextMenu(roadElements, alignment));
                        }
                        else
                        {
                            var pair = roadElements.First();
                            road = pair.First;
                            roadElement = pair.Second;
                        }
                    }
                }

                // Set as centerline
                if (road != null)
                {
                    rootMenuItem.Children.AddIfNotNull(GetSetAsCenterlineContextMenu(
                        Resources.ContextMenu_SetAsCenterline,
                        "SetAsCenterline",
                        alignment,
                        road,
                        roadElement));

                    // Toggle SurfaceElement flag ExcludeFromSurface
                    var component = roadElement?.Components.FirstOrDefault(c => Equals(c.Feature, alignment));

                    // Stays null when the alignment is neither a component locator nor the
                    // element's LocatedBy, or when there is no road element; in that case no
                    // surface-use item is offered.
                    bool? exclude = null;
                    if (component != null)
                    {
                        exclude = component.ExcludeFromSurface();
                    }
                    else if (roadElement != null && roadElement.LocatedBy.IsIdentical(alignment))
                    {
                        exclude = roadElement.ExcludeLocatedByFromSurface();
                    }

                    if (exclude.HasValue)
                    {
                        // The item toggles the current state. For example, if exclude is true, the
                        // item reads "Use" and runs "IncludeInSurface".
                        rootMenuItem.Children.AddIfNotNull(GetExcludeFromMaterialSurfaceContextMenu(
                            exclude.Value ? Resources.ContextMenu_Use : Resources.ContextMenu_DoNotUse,
                            exclude.Value ? "IncludeInSurface" : "ExcludeFromSurface",
                            alignment,
                            road,
                            roadElement,
                            exclude.Value));
                    }
                }

                // reverse alignment
                rootMenuItem.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                        Resources.ContextMenu_ReverseAlignmentDirection,
                        "ReverseDirection",
                        "ReverseDirection16",
                        ApplicationCommand.Create("ReverseAlignmentDirection", false),
                        new InfrastructureParameters(this.documentContext, ObjectProvider<IAlignment>.TryCreate(entity)))));

                // add points from alignment to material surface
                if (LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Infrastructure))
                {
                    // The material-surface submenu is offered only if some road component is
                    // located by this exact alignment instance, which is a reference comparison.
#if OTHER_DOMAIN_VERSION
                    if (this.documentContext.QueryCache.Roads.Any(r => r.Element.Any(e => e.Component.Any(c => c.Locator.Locatable == alignment))))
                    {
                        var menuItem = this.GetAddToMaterialSurfaceContextMenu(alignment);
                        // An empty submenu is dropped, so no dead "add to surface" entry appears.
                        if (menuItem.Children.Count > 0)
                        {
                            rootMenuItem.Children.Add(menuItem);
                        }
                    }
#endif
                }

                // Delete and select always come last, after a separator, for every alignment that
                // is an entity.
                AddSeparator(rootMenuItem.Children);
                rootMenuItem.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, entity)));
                AddSelectItemContextMenu(rootMenuItem, entity);
            }

            return rootMenuItem;
        }
    }
}
