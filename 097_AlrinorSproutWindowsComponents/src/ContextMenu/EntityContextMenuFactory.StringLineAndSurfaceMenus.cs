using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

using CommandParameters = Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Icons = Alrinor.Sprout.Windows.Components.Properties.Resources.Images.ContextMenu;
using Resources = Alrinor.Sprout.Windows.Components.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        /// Builds the menu for a road string line. Road-specific items need both a road and a road
        /// element; when several roads are loaded and either is missing, they are looked up from
        /// the query cache.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetStringLineContextMenu(IAlignment stringLine, IRoad road, IRoadElement roadElement, Boolean multipleRoads)
        {
            var contextMenu
                = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Current Design String Line"));

            contextMenu.Children.AddRange(GetMetadataProviderContextMenu(stringLine).Children);

            AddSeparator(contextMenu.Children);

            // Everything past the metadata items needs an IEntity; a string line that is not one
            // gets only the header, the metadata items and a separator.
            if (stringLine is IEntity entity)
            {
                if (multipleRoads)
                {
                    // A caller-supplied road and element are kept as given; the cache lookup only
                    // fills them in when one is missing.
                    if (road is null || roadElement is null)
                    {
                        var roadElements = documentContext.QueryCache.StringLineToRoadElement[stringLine];

                        if (roadElements.Count > 0)
                        {
                            // With several road elements there is no single pair to act on, so a
                            // submenu per element is offered and road and roadElement stay null,
                            // which skips the centerline and material-surface items below.
                            if (roadElements.Count > 1)
                            {
                                contextMenu.Children.AddRange(GetRoadElementsContextMenu(roadElements, stringLine));
                            }
                            else
                            {
                                // Exactly one match fixes the pair, so the items below can act on
                                // it directly.
                                var pair = roadElements.First();

                                road = pair.First;
                                roadElement = pair.Second;
                            }
                        }
                    }
                }

                if (road is not null && roadElement is not null)
                {
                    contextMenu.Children.AddIfNotNull(GetSetAsCenterlineContextMenu(Properties.Resources.ContextMenu_SetAsCenterline, "SetAsCenterlineContextMenu", stringLine, road, roadElement));

                    // Only elements that carry an IExcludeFromMaterialSurface component get the
                    // use / do-not-use toggle.
#if OTHER_DOMAIN_VERSION
                    var excludeFromMaterialSurfaceContextMenu = roadElement.Components.FirstOrDefault(component => component is IExcludeFromMaterialSurface);
#else
                    var excludeFromMaterialSurfaceContextMenu = roadElement.Components.FirstOrDefault(component => Equals(component.Feature, stringLine));
#endif

                    if (excludeFromMaterialSurfaceContextMenu is not null)
                    {
                        // The label, the item name and the flag passed on all come from the
                        // current ExcludeFromSurface state, so the item offers the opposite of
                        // what is set: an excluded line shows "Use", an included one "Do not use".
                        contextMenu.Children.AddIfNotNull(GetExcludeFromMaterialSurfaceContextMenu(excludeFromMaterialSurfaceContextMenu.ExcludeFromSurface()
                                                                                                                ? Properties.Resources.ContextMenu_Use
                                                                                                                : Properties.Resources.ContextMenu_DoNotUse,
                                                                                                          excludeFromMaterialSurfaceContextMenu.ExcludeFromSurface()
                                                                                                                ? "UseSurfaceContextMenu"
                                                                                                                : "NotUseSurfaceContextMenu",
                                                                                                          stringLine,
                                                                                                          road,
                                                                                                          roadElement,
                                                                                                          excludeFromMaterialSurfaceContextMenu.ExcludeFromSurface()));
                    }
                }

                // Material-surface items need the Infrastructure license feature and are offered
                // only for a line that is some road's horizontal alignment.
                if (LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Infrastructure))
                {
                    if (documentContext.QueryCache.Roads.Any(road => road.Centerline == stringLine))
                    {
                        var addToMaterialSurfaceContextMenu = GetAddToMaterialSurfaceContextMenu(stringLine);

                        // An empty submenu is left out rather than shown as a dead entry.
                        if (addToMaterialSurfaceContextMenu.Children.Count > 0)
                        {
                            contextMenu.Children.Add(addToMaterialSurfaceContextMenu);
                        }
                    }
                }

                AddSeparator(contextMenu.Children);

                contextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entity)));

                AddSelectItemContextMenu(contextMenu, entity);
            }

            return contextMenu;
        }

        /// <summary>
        /// Builds the menu for a single surface. A non-null ray3 adds the triangle trim and vertex
        /// removal items; the list overload passes null, so those never appear from it.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetSurfaceContextMenu(Surface surface, Ray3? ray3)
        {
            var contextMenu
                = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Current Design Surface"));

            var isLibraryObject = surface.IsLibraryObject();

            // Copy-to-library items are offered only for surfaces that are not already library
            // objects.
            if (!isLibraryObject)
            {
                var copySurfaceContextMenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_CopyFromCad, "ToLibrary", KnownIcons.LibraryIcon));

                copySurfaceContextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_CopyToLibrary, "CopyCommand", Icons.CopyCommand, (ICommand)ApplicationCommand.Create("CopyFeatureToLibrary", false), new CommandParameters.CopyFeatureToLibraryParameters(documentContext, surface))));
                copySurfaceContextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_CopyPointsToLibrary, "CopyPointsCommand", Icons.CopyCommand, (ICommand)ApplicationCommand.Create("CopyFeaturePointsToLibrary", false), new CommandParameters.CopyFeaturePointsToLibraryParameters(documentContext, surface))));
                copySurfaceContextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_CopyAllFromLayerToLibrary, "CopyAllCommand", Icons.CopyAllCommand, (ICommand)ApplicationCommand.Create("CopyAllFromLayerToLibrary", false), new CommandParameters.CopyAllFromLayerToLibraryParameters(documentContext, surface))));
                copySurfaceContextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_CopyAllPointsFromLayerToLibrary, "CopyAllPointsFromLayerToLibraryCommand", Icons.CopyAllCommand, (ICommand)ApplicationCommand.Create("CopyAllPointsFromLayerToLibrary", false), new CommandParameters.CopyAllPointsFromLayerToLibraryParameters(documentContext, surface))));

                contextMenu.Children.Add(copySurfaceContextMenu);

                AddSeparator(contextMenu.Children);
            }

            contextMenu.Children.AddRange(GetMetadataProviderContextMenu(surface).Children);

            AddSeparator(contextMenu.Children);

            // All volume-related items need the SurfaceVolumes license feature; without it the
            // whole group and its separator are left out.
            if (LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.SurfaceVolumes))
            {
                // Contour, cut/fill map and comparison map items are added only for library
                // surfaces.
                if (isLibraryObject)
                {
                    contextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewContourMenuItem(documentContext, ObjectReference.Create(surface))));
                    contextMenu.Children.Add(NewCreateCutFillMapMenuItem(documentContext, surface, null));
                    contextMenu.Children.Add(NewCreateComparisonMapMenuItem(documentContext, surface, null));
                }

                if (ray3 is not null)
                {
                    contextMenu.Children.Add(NewTrimTrianglesMenuItem(documentContext));
                    contextMenu.Children.Add(NewRemoveVerticesMenuItem(documentContext));
                }

                contextMenu.Children.AddIfNotNull(NewComputeVolumeMenuItem(documentContext));

                AddSeparator(contextMenu.Children);
            }

            // The surface report is offered only for library surfaces and does not depend on the
            // volumes license.
            if (isLibraryObject)
            {
                contextMenu.Children.AddIfNotNull(NewSurfaceReportMenuItem(documentContext, new[] { surface }));
            }

            contextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, surface)));

            AddSelectItemContextMenu(contextMenu, surface);

            return contextMenu;
        }

        /// <summary>
        /// Builds the menu for a multi-item selection. Items whose feature is not a Surface are
        /// dropped before any counting.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetSurfaceContextMenu(IEnumerable<MenuItem> arg)
        {
            var contextMenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Current Design Surface"));

            var surfaces = arg.Select(n => n.Feature as Surface).WhereNotNull().ToList();

            // Exactly one surface uses the single-surface menu, with no ray, so copy, delete and
            // select items appear for it too.
            if (surfaces.Count == 1)
            {
                // This return discards the menu created above; a multi-surface menu never gets
                // delete or select items.
                return GetSurfaceContextMenu(surfaces.First(), null);
            }

            var librarySurfaces = surfaces.Where(surface => surface.IsLibraryObject()).ToList();

            if (librarySurfaces.Count > 0)
            {
                // The two-surface cut/fill and comparison items need exactly two library surfaces;
                // with three or more, only the report is offered.
                if (librarySurfaces.Count == 2)
                {
                    if (LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.SurfaceVolumes))
                    {
                        contextMenu.Children.AddIfNotNull(NewCreateCutFillMapMenuItem(documentContext, librarySurfaces[0], librarySurfaces[1]));
                        contextMenu.Children.AddIfNotNull(NewCreateComparisonMapMenuItem(documentContext, librarySurfaces[0], librarySurfaces[1]));

                        AddSeparator(contextMenu.Children);
                    }
                }

                // The report covers only the library surfaces in the selection; when there are
                // none, the menu holds just the metadata items.
                contextMenu.Children.AddIfNotNull(NewSurfaceReportMenuItem(documentContext, librarySurfaces));
            }

            contextMenu.Children.AddRange(GetMetadataProviderContextMenu(surfaces).Children);

            return contextMenu;
        }
    }
}
