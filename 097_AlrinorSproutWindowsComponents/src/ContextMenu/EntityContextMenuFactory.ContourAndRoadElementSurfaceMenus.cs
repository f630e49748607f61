/*
 * Builds right-click menu trees of ContextMenuItemViewModel nodes for contours, for creating road
 * element surfaces and for cross-section construction points. Each builder makes a header node
 * with a localized title and an entity icon. It then adds children such as zoom, center, delete,
 * select and command items bound to documentContext. Overloads that take a MenuItem sequence
 * reduce it to object references and hand off to the single-item builder when exactly one item
 * qualifies; otherwise they offer only batch actions. Contour references are resolved through
 * documentContext.QueryCache, and cross-section point commands depend on licence and tool-state
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    /// <summary>
    ///     This factory is responsible for creating context menus for entities.
    /// </summary>
    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        /// Resolves an object reference for the contour through the query cache, choosing the
        /// lookup by contour kind. Navigation, delete and select items are added only when a
        /// reference resolves; otherwise the header comes back with no children.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetContourContextMenu(IContour contour,
            Ray3? ray3)
        {
            var menu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(UIStrings.Graphics_Contour, ImageResourceFunctions.GetUriToEntityResourcePath(EntityType.Contour)));
            IObjectReference objRef = null;

            switch (contour.ContourKind)
            {
                case ContourKind.CutContour:
                case ContourKind.FillContour:

                    // For cut and fill contours the cut/fill map is tried first. The comparison
                    // map is consulted only when no cut/fill map is found, not when a cut/fill map
                    // exists but does not hold this contour.
                    var cutFillMap = documentContext.QueryCache.ContourToCutFillMap[contour];
                    if (cutFillMap != null)
                    {
                        // FindIndex returns -1 when the contour is not in the list, so a reference
                        // is created only for a real position.
                        var index = cutFillMap.Contours.FindIndex(crl => crl == contour);
                        if (index >= 0)
                        {
                            objRef = cutFillMap.CreateObjectReference(index);
                        }
                    }
                    else
                    {
                        var comparisonMap = documentContext.QueryCache.ContourToComparisonMap[contour];
                        if (comparisonMap != null)
                        {
                            var index = comparisonMap.Contours.FindIndex(crm => crm == contour);
                            if (index >= 0)
                            {
                                objRef = comparisonMap.CreateObjectReference(index);
                            }
                        }
                    }

                    break;
                default:
                    // Every other kind looks up the owning surface. The Count check keeps
                    // Contours[index] in range for the fallback below.
                    var surface = documentContext.QueryCache.ContourToSurface[contour];
                    if ((surface != null) && (surface.Contours.Count > 0))
                    {
                        var index = surface.Contours.FindIndex(crl => crl == contour);
                        if (index < 0)
                        {
                            // A contour missing from the surface list falls back to the first
                            // contour (-1 becomes 0), so the menu still targets the surface
                            // instead of offering no actions.
                            index = 0;
                        }
                        // The reference is built from a selector on the surface that reads the
                        // contour at the captured index.
                        objRef = ObjectReference.Create(surface, p => p.Contours[index]);
                    }
                    break;
            }

            if (objRef != null)
            {
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewZoomToMenuItem(objRef)));
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCenterToMenuItem(objRef)));

                // The separator splits the view actions above from delete and select below.
                AddSeparator(menu.Children);
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                    ContextMenuItemFactory.NewDeleteMenuItem(documentContext, objRef)));
                AddSelectItemContextMenu(menu, objRef);
            }

            return menu;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetContourContextMenu(IEnumerable<MenuItem> arg)
        {
            var menu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(UIStrings.Graphics_Contour, ImageResourceFunctions.GetUriToEntityResourcePath(EntityType.Contour)));

            // Only items whose domain object is an IContour are kept. Other selected items drop
            // out of both the count and the reference list.
            var menuItems = arg.Where(item => (item.DomainItemViewModel?.DomainObject as IContour) != null).ToList();
            var contours = menuItems.Select(menuItem =>
                    menuItem.DomainItemViewModel?.DomainObject).Cast<IContour>()
                .ToList();

            // With exactly one contour the single-item builder takes over and is passed no ray.
            // The reference then comes from the query cache, not from the menu item.
            if (contours.Count == 1)
            {
                return GetContourContextMenu(contours.First(), null);
            }

            // An explicit ObjectReference wins over the domain item's ERef, as in the single-item
            // path.
            var orefs = menuItems.Select(p => p.ObjectReference ?? p.DomainItemViewModel?.ERef)
                .WhereNotNull()
                .ToList();

            // With zero or several contours, only a batch delete is offered, and only when some
            // reference exists. For example, three contours where one has no reference give a
            // delete over two references.
            if (orefs.Count > 0)
            {
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                    ContextMenuItemFactory.NewDeleteMenuItem(documentContext, orefs)));
            }

            return menu;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetCreateRoadElementSurfaceContextMenu(IRoad road)
        {
            // An empty list means the command parameters carry only the road and no road elements.
            return GetCreateRoadElementSurfaceContextMenu(road, new List<IRoadElement>());
        }

        private NodeViewModel<ContextMenuItemViewModel> GetCreateRoadElementSurfaceContextMenu(IRoad road, IRoadElement roadElement)
        {
            return GetCreateRoadElementSurfaceContextMenu(road, new[] {roadElement});
        }

        /// <summary>
        /// The road elements are wrapped through a lazy LINQ Select, so TryCreate runs when the
        /// parameters enumerate that sequence, not here. The node carries the command and its
        /// parameters and has no children.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetCreateRoadElementSurfaceContextMenu(IRoad road, IEnumerable<IRoadElement> roadElements)
        {
            return new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                Properties.Resources.ContextMenu_NewMaterialLayerSurface, ImageResourceFunctions.GetUriToEntityResourcePath(EntityType.MaterialLayer),
                ImageResourceFunctions.GetUriToApplicationResourcePath(ApplicationResourceType.CompositeLayer),
                ApplicationCommand.Create(CommandKey.CreateRoadElementSurfaceLayerKey, false),
                new CreateRoadElementSurfaceParameters(documentContext, roadElements.Select(ObjectProvider<IRoadElement>.TryCreate), ObjectProvider<IRoad>.TryCreate(road))));
        }

        private NodeViewModel<ContextMenuItemViewModel> GetCrossSectionConstructionPointContextMenu(MenuItem menuItem)
        {
            var menu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(UIStrings.Graphics_CrossSectionPoint, ImageResourceFunctions.GetUriToEntityResourcePath(EntityType.CrossSectionPoint)));

            // An explicit reference wins over the domain item's ERef. If neither exists, the
            // header is returned with no children.
            var objRef = menuItem.ObjectReference ?? menuItem.DomainItemViewModel?.ERef;
            if (objRef == null)
            {
                return menu;
            }

            // Virtual defaults to false, so an item with no selection extension, or with no point
            // data, is treated as a real point.
            bool isVirtual = false;
            var selectionExtension = (menuItem.DomainItemViewModel as ISelectionExtensionProvider)
                ?.GetSelectionExtension() as CrossSectionConstructionPointSelectionExtension;
            if (selectionExtension?.CrossSectionConstructionPointData != null)
            {
                isVirtual = selectionExtension.CrossSectionConstructionPointData.IsVirtual;
            }

            // Center and zoom, with their separator, are offered only for non-virtual points.
            if (!isVirtual)
            {
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCenterToMenuItem(objRef)));
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewZoomToMenuItem(objRef)));
                AddSeparator(menu.Children);
            }

            // The comparisons with true below mean only a true result enables the tool-dependent
            // items.
            var infrastructureToolsAreAvailable = IsInfrastructureToolActive();

            // The licence check is the left operand, so TryCheckOut runs even when tools are
            // inactive. Add above, add below, link and unlink need both conditions.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure) &&
                infrastructureToolsAreAvailable == true)
            {
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Add_Above,
                    ImageResourceFunctions.GetUriToApplicationResourcePath(ApplicationResourceType.AddPoint),
                    ImageResourceFunctions.GetUriToApplicationResourcePath(ApplicationResourceType.AlignmentPointAddLeft),
                    ApplicationCommand.Create(CommandKey.AlignmentPointAddLeftKey, false),
                    new GenericCommandParameters(documentContext))));
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Add_Below,
                    ImageResourceFunctions.GetUriToApplicationResourcePath(ApplicationResourceType.AddPoint),
                    ImageResourceFunctions.GetUriToApplicationResourcePath(ApplicationResourceType.AlignmentPointAddRight),
                    ApplicationCommand.Create(CommandKey.AlignmentPointAddRightKey, false),
                    new GenericCommandParameters(documentContext))));

                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenu_Link,
                    ImageResourceFunctions.GetUriToApplicationResourcePath(ApplicationResourceType.LinkPoints),
                    ImageResourceFunctions.GetUriToApplicationResourcePath(ApplicationResourceType.LinkPoints),
                    ApplicationCommand.Create(CommandKey.LinkAlignmentPointsKey, false),
                    new CrossSectionPointConnectionsParameters(documentContext))));
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenu_Unlink,
                    ImageResourceFunctions.GetUriToApplicationResourcePath(ApplicationResourceType.UnlinkPoints),
                    ImageResourceFunctions.GetUriToApplicationResourcePath(ApplicationResourceType.UnlinkPoints),
                    ApplicationCommand.Create(CommandKey.UnlinkAlignmentPointsKey, false),
                    new CrossSectionPointConnectionsParameters(documentContext))));
            }
            // Delete depends only on the tool state, not on the licence.
            if (infrastructureToolsAreAvailable == true)
            {
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(
                    documentContext,
                    objRef)));
            }

            // The casts to object let ?? pick between two unrelated types. The select item
            // receives the explicit reference or else the view model itself, not the ERef used
            // above.
            AddSelectItemContextMenu(menu,
                (object)menuItem.ObjectReference ?? (object)menuItem.DomainItemViewModel);

            return menu;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetCrossSectionConstructionPointContextMenu(
            IEnumerable<MenuItem> arg)
        {
            // The sequence is materialized once, so the count and the later enumeration see the
            // same items.
            var menuItems = arg.ToList();
            // A single item goes through the full single-point menu, including the virtual-point
            // handling and center/zoom.
            if (menuItems.Count == 1)
            {
                return GetCrossSectionConstructionPointContextMenu(menuItems[0]);
            }

            var menu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(UIStrings.Graphics_CrossSectionPoint, ImageResourceFunctions.GetUriToEntityResourcePath(EntityType.CrossSectionPoint)));

            // Unlike the contour overload, items are not filtered by type here. The multi-point
            // menu also has no tool-state check and no center/zoom items.
            var orefs = menuItems.Select(p => p.ObjectReference ?? p.DomainItemViewModel?.ERef)
                .WhereNotNull()
                .ToList();

            // For several points, link, unlink and delete appear only when at least one item has
            // a reference. Link and unlink also need the licence.
            if (orefs.Count > 0)
            {
                if ((LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure)))
                {
                    menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenu_Link,
                    ImageResourceFunctions.GetUriToApplicationResourcePath(ApplicationResourceType.LinkPoints),
                    ImageResourceFunctions.GetUriToApplicationResourcePath(ApplicationResourceType.LinkPoints),
                    ApplicationCommand.Create(CommandKey.LinkAlignmentPointsKey, false),
                    new CrossSectionPointConnectionsParameters(documentContext))));
                    menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenu_Unlink,
                        ImageResourceFunctions.GetUriToApplicationResourcePath(ApplicationResourceType.UnlinkPoints),
                        ImageResourceFunctions.GetUriToApplicationResourcePath(ApplicationResourceType.UnlinkPoints),
                        ApplicationCommand.Create(CommandKey.UnlinkAlignmentPointsKey, false),
                        new CrossSectionPointConnectionsParameters(documentContext))));
                }

                // Delete covers all collected references and is added whether or not the licence
                // check succeeded.
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                    ContextMenuItemFactory.NewDeleteMenuItem(documentContext, orefs)));
            }

            return menu;
        }
    }
}
