using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {
        private NodeViewModel<ContextMenuItemViewModel> GetRemoveFromSurfaceNode(IList<TechnicalPoint> technicalPoints)
        {
            var projectPerspective = (ProjectPerspective)documentContext.Perspective;
            var surfaceMenu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Remove_from, "Resources:Image:ContextMenu/Surface.png",
                                             "Resources:Image:Dark/ContextMenu/Surface.png"));
            // Every surface that locates any of the points gets one entry. The names are sorted
            // before ToEntitySet, so a surface reached through several points appears once.
#if OTHER_DOMAIN_VERSION
            foreach (var surface in technicalPoints.SelectMany(tp => tp.LocatedBy.Select(l => l.Surface))
                                                   .OrderBy(s => s.Name).ToEntitySet())
            {
                var representation = projectPerspective.RepresentationProvider.GetRepresentation(surface);

                var parameters = new RemovePointsFromSurfaceParameters(documentContext, ObjectReference.Create(surface),
                                                                       technicalPoints);
                var contextMenu = ApplicationCommand.Create(ApplicationCommands.RemovePointsFromSurface, true);
                // Surfaces the command cannot act on for these points are skipped, so the submenu
                // can end up with no children.
                if (!contextMenu.CanExecute(parameters))
                    continue;

                var surfaceItem = new ContextMenuItemViewModel(representation.Label, representation.Label, representation.ImageKey,
                                                               contextMenu, parameters);
                surfaceMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(surfaceItem));
            }
#endif

            return surfaceMenu;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetRoadContextMenu(IRoad road)
        {
            var result = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(TypeAliasNames.RoadCollection, "Resources:Image:Dark/Infrastructure.png"));

            result.Children.AddRange(GetMetadataProviderContextMenu(road).Children);
            AddSeparator(result.Children);

            // Roads that are not entities get only the metadata entries and a separator, because
            // delete and select need an entity.
            var entityRoad = road as IEntity;
            if (entityRoad != null)
            {
                // Edit, new cross-section template, new material layer and create element surface
                // are shown only if the infrastructure feature can be checked out.
                if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure))
                {
                    result.Children.AddIfNotNull(NewEditRoadMenuItem(documentContext, Properties.Resources.ContextMenu_Edit,
                                                                     "Resources:Image:Dark/Edit.png", road));

                    result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                        Properties.Resources.ContextMenuItem_New_CrossSectionTemplate, "Resources:Image:Dark/CreateNew.png",
                        "Resources:Image:Dark/CreateNew.png", ApplicationCommand.Create(ApplicationCommands.NewCrossSectionTemplate, false),
                        new CrossSectionTemplateParameters(documentContext, ObjectProvider<IRoad>.TryCreate(entityRoad)))));

                    result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                        Properties.Resources.ContextMenuItem_New_MaterialLayer, "Resources:Image:Dark/MaterialLayer.png",
                        "Resources:Image:Dark/MaterialLayer.png", ApplicationCommand.Create(ApplicationCommands.NewMaterialLayer, false),
                        new InfrastructureParameters(documentContext, ObjectProvider<IRoad>.TryCreate(entityRoad)))));

                    result.Children.AddIfNotNull(GetCreateRoadElementSurfaceContextMenu(road));
                }
                // Delete sits outside the licence check, so it is offered to every entity road.
                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext,
                                                                                                                          entityRoad)));

                AddSelectItemContextMenu(result, entityRoad);
            }

            return result;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetRoadElementContextMenu(MenuItem menuItem)
        {
            var result = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(TypeAliasNames.RoadElementAndSurface, "Resources:Image:Dark/Infrastructure.png"));

            var roadElement = menuItem.MetadataProvider as IRoadElement;
            // An explicit object reference takes precedence over the view model's ERef. Without
            // either, only the bare header is returned, with no delete or select entry.
            var roadElementReference = menuItem.ObjectReference ?? menuItem.DomainItemViewModel?.ERef;
            if (roadElementReference == null)
                return result;

            // Road is looked up through the reference's RootId and may be null. The entries that
            // need a road are then left out, but delete and select remain.
            var road = this.documentContext.QueryCache.Roads.Find(roadElementReference.RootId);
            // The element's own LocatedBy metadata is preferred over the road's, and only one of
            // the two groups is added.
            if (roadElement?.LocatedBy != null)
            {
                result.Children.AddRange(GetMetadataProviderContextMenu(roadElement.LocatedBy).Children);
                AddSeparator(result.Children);
            }
            else if (road != null)
            {
                result.Children.AddRange(GetMetadataProviderContextMenu(road).Children);
                AddSeparator(result.Children);
            }

            // Creating element surfaces needs a resolved road and the infrastructure licence.
            // Delete and select are offered regardless.
            if (road != null && LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure))
            {
                result.Children.AddIfNotNull(GetCreateRoadElementSurfaceContextMenu(road, roadElement));
            }

            result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext,
                                                                                                                      roadElementReference)));

            AddSelectItemContextMenu(result, roadElementReference);

            return result;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetRoadElementContextMenu(IEnumerable<MenuItem> arg)
        {
            // Only items backed by an infrastructure view model count, so other selected items do
            // not change the menu.
#if OTHER_DOMAIN_VERSION
            var menuItems = arg.Where(x => x.DomainItemViewModel is IInfrastructureViewModel).ToList();
#else
            var menuItems = arg.Where(x => x.MetadataProvider is IRoadElement).ToList();
#endif
            var result = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(TypeAliasNames.RoadElementAndSurface, "Resources:Image:Dark/Infrastructure.png"));
            // No infrastructure items gives the bare header, and exactly one falls back to the
            // single-element menu, whose entries differ (metadata, separator, select item).
            switch (menuItems.Count)
            {
                case 0:
                    return result;
                case 1:
                    return GetRoadElementContextMenu(menuItems[0]);
            }

            bool hasInfrastructure = LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure);
            IRoad road = null;
            bool mixedRoads = false;
            var roadElements = new List<IRoadElement>();
            var roadElementReferences = new List<IObjectReference>();
            foreach (var menuItem in menuItems)
            {
                var roadElementReference = menuItem.ObjectReference ?? menuItem.DomainItemViewModel?.ERef;
                if (roadElementReference == null)
                {
                    continue;
                }

                roadElementReferences.Add(roadElementReference);
                // References are collected before the licence check, so the delete entry still
                // appears when the infrastructure feature is not checked out.
                if (!hasInfrastructure)
                {
                    continue;
                }

                var actRoad = this.documentContext.QueryCache.Roads.Find(roadElementReference.RootId);
                if (road == null && !mixedRoads)
                {
                    road = actRoad;
                }
                else if (road != null && !road.IsIdentical(actRoad))
                {
                    // Elements from different roads share no single road, so the element-surface
                    // entry is dropped and the elements gathered so far are cleared. Road stays
                    // null, so later elements never start a new road.
                    road = null;
                    mixedRoads = true;
                    roadElements.Clear();
                }

                var roadElement = menuItem.MetadataProvider as IRoadElement;
                roadElements.AddIfNotNull(roadElement);
            }

            // The element-surface entry needs every referenced element on one road, at least one
            // element given as IRoadElement, and the licence.
            if (hasInfrastructure && road != null && roadElements.Count > 0)
            {
                result.Children.AddIfNotNull(GetCreateRoadElementSurfaceContextMenu(road, roadElements));
            }

            if (roadElementReferences.Count > 0)
            {
                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext,
                                                                                                                          roadElementReferences)));
            }

            return result;
        }

        private IEnumerable<NodeViewModel<ContextMenuItemViewModel>> GetRoadElementsContextMenu(
            IEnumerable<Pair<Road, IRoadElement>> roadElements, IAlignment alignment)
        {
            // The pairs are materialised once, and only the second element of each pair is used.
            var list = roadElements.ToList();
            // Feature surfaces shared by several surface elements appear once, ordered by the
            // StationStart2D value.
#if OTHER_DOMAIN_VERSION
            foreach (var surface in list.Select(x => x.SecondElement)
                                        .OfType<ISurfaceElement>().SelectMany(x => x.FeatureSurfaces).Distinct()
                                        .ToFilterSorted("StationStart2D"))
            {
                DomainItemViewModel itemViewModel;
                // Horizontally sectional surfaces are cached under a different view model type
                // than the others. The else branch casts to Surface, so every other feature
                // surface here must be a Surface.
                var sectional = surface as IHorizontallySectional;
                if (sectional != null)
                {
                    itemViewModel =
                        DataObjectCache.Instance.TryGet(new EntityList(HorizontallySectionalSurfaceViewModel.CreateType),
                                                        ObjectReference.Create(sectional));
                }
                else
                {
                    itemViewModel =
                        DataObjectCache.Instance.TryGet(new EntityList(ModelingSurfaceViewModel.CreateType),
                                                        ObjectReference.Create((Surface)surface));
                }

                // Surfaces with no cached view model or no ERef get no menu.
                if (itemViewModel?.ERef == null)
                {
                    continue;
                }

                // Anything that is not a Surface is taken to be a Link and its Surface is used.
                yield return this.GetSurfaceContextMenu(alignment, surface as Surface ?? ((Link)surface).Surface);
            }
#else
            yield break;
#endif
        }
    }
}
