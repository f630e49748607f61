/*
 * Builds the right-click menus for three kinds of selection: areas, a block reference, and a code.
 * Each builder starts from a root node with an empty label and appends child nodes. Each child
 * pairs a label and icons with an application command looked up by name and a parameters object
 * bound to this.documentContext. Entries that depend on command state are added only when
 * CanExecute accepts their parameters, and submenus are attached only if they end up with
 * children. The helpers AddSeparator, AddSelectItemContextMenu, GetMetadataProviderContextMenu and
 * ContextMenuItemFactory.NewDeleteMenuItem supply the shared tail entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    /// <summary>
    /// Handles the entity context menu for an entity.
    /// </summary>
    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        /// Returns a root node whose children are the entries for a mixed selection. Providers that
        /// are not areas only contribute to the final Delete entry, which covers every IEntity in
        /// the selection. With no areas selected, the menu can hold only the line-area report entry
        /// and Delete, or nothing at all.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetAreasContextMenu(IEnumerable<IMetadataProvider> metadataProviders)
        {
            var areasContextMenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(string.Empty));

            var selectedAreas = metadataProviders.OfType<Area>().ToList();
            if (selectedAreas.Any())
            {
                // Library surfaces are sorted by FeatureId before conversion, so the Add to
                // entries contributed by each area come in FeatureId order.
                var librarySurfaces = Alrinor.Sprout.Dom.DomExtensions.ToEntitySet(this.documentContext.QueryCache.LibrarySurfaces.OrderBy(surface => surface.FeatureId));

                // surfaces
                if (librarySurfaces != null && librarySurfaces.Any() && LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes))
                {
                    // Collect the surfaces the selected areas can be added to or removed from.
                    var commonSurfacesToAdd = new EntitySet<Surface>();
                    var commonSurfacesToRemove = new EntitySet<Surface>();
                    // The two sets are gathered across all selected areas rather than intersected.
                    // A surface lands in the add set if at least one area lies outside it, and in
                    // the remove set if at least one area lies on it. Example: area A on S1 and
                    // area B on S2, with library surfaces S1, S2 and S3, give an add set covering
                    // S1, S2 and S3 and a remove set covering S1 and S2, so one surface can appear
                    // in both submenus.
                    foreach (var area in selectedAreas)
                    {
                        var surfacesForArea = this.documentContext.QueryCache.AreaToSurface[area].ToList();
                        // Except uses EntityIdComparer<Surface>.Instance for equality instead of
                        // the default Surface equality.
                        var surfacesExcludedForArea = librarySurfaces.Except(surfacesForArea, EntityIdComparer<Surface>.Instance).ToList();
                        if (surfacesForArea.Any())
                        {
                            // The area can be removed from the surfaces it belongs to
                            commonSurfacesToRemove.AddRange(surfacesForArea); 
                        }

                        if (surfacesExcludedForArea.Any())
                        {
                            // The area can be added to the surfaces it does not belong to
                            commonSurfacesToAdd.AddRange(surfacesExcludedForArea); 
                        }
                    }

                    // Auto add context menu items: Add to ...
                    if (commonSurfacesToAdd.Any())
                    {
                        var surfaceSubmenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetAreaContextMenu_Add_to_surface, KnownIcons.AreaIcon, KnownIcons.SurfaceIcon));

                        // One command instance is shared by every Add to entry. Each entry differs
                        // only by its parameters, which name the target surface and carry all
                        // selected areas as features.
                        var modifySurfaceBoundaries = ApplicationCommand.Create("ModifySurfaceBoundariesCommand");
                        foreach (var surface in commonSurfacesToAdd)
                        {
                            var representation = this.documentContext.Perspective.RepresentationProvider.GetRepresentation(surface);
                            var parameters = new ModifySurfaceBoundariesParameters(this.documentContext, ObjectReference.Create(surface));
                            parameters.Features.AddRange(selectedAreas);
                            // Surfaces whose parameters the command rejects are skipped without
                            // notice, so the submenu may end up shorter than the add set, or
                            // empty.
                            if (modifySurfaceBoundaries.CanExecute(parameters))
                            {
                                surfaceSubmenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(representation.Label, representation.Label, representation.ImageKey, modifySurfaceBoundaries, parameters)));
                            }
                        }

                        // An empty submenu is dropped rather than shown as an entry with nothing
                        // under it.
                        if (surfaceSubmenu.Children.Any())
                        {
                            areasContextMenu.Children.Add(surfaceSubmenu);
                        }
                    }

                    // Auto remove context menu items: Remove from ...
                    if (commonSurfacesToRemove.Any())
                    {
                        var surfaceSubmenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Remove_from, KnownIcons.AreaIcon, KnownIcons.SurfaceIcon));

                        foreach (var surface in commonSurfacesToRemove)
                        {
                            var representation = this.documentContext.Perspective.RepresentationProvider.GetRepresentation(surface);
                            // Here a command is created per surface, and the parameters carry only
                            // the surface reference.
                            var modifySurfaceBoundaries = ApplicationCommand.Create("Remove_from_Surface");
                            var parameters = new RemoveFromSurfaceParameters(this.documentContext, ObjectReference.Create(surface));
                            if (modifySurfaceBoundaries.CanExecute(parameters))
                            {
                                var contextMenuItem = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(representation.Label, representation.Label, representation.ImageKey, modifySurfaceBoundaries, parameters));
                                surfaceSubmenu.Children.Add(contextMenuItem);
                            }
                        }

                        if (surfaceSubmenu.Children.Any())
                        {
                            areasContextMenu.Children.Add(surfaceSubmenu);
                        }
                    }
                }
                // Rename is added whenever any area is selected, independently of the license
                // check and the surface lookups above, and it renames all selected areas together.
                areasContextMenu.Children.Add(
                                              new NodeViewModel<ContextMenuItemViewModel>(
                                                                                          new ContextMenuItemViewModel(
                                                                                                                       Properties.Resources.Ribbon_Rename,
                                                                                                                       KnownIcons.RenameIcon,
                                                                                                                       KnownIcons.RenameIcon,
                                                                                                                       ApplicationCommand.Create("RenameToolCommand", false),
                                                                                                                       new RenameToolParameters(this.documentContext, selectedAreas.Select(a => new SelectedItem(a))))));
            }

            // The library areas are materialized into a list now, so the Edit code action acts on
            // the areas selected when the menu was built, not on the selection at click time.
            var libraryAreas = selectedAreas.Where(a => a.IsLibraryObject()).ToList();
            if (libraryAreas.Count > 0)
            {
                // The delegate ignores its command argument; everything it needs is captured from
                // this call.
                areasContextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenu_Edit_code, KnownIcons.EditCode, KnownIcons.EditCode,new DelegateCommand(_ =>
                {
                    MultiEdits.MultiEditProvider.Instance.EditCode(this.documentContext, libraryAreas, CodeViewModelProvider.Instance.AreaCodes);
                }))));

                areasContextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Ribbon_Rename, KnownIcons.RenameIcon, KnownIcons.RenameIcon, ApplicationCommand.Create("RenameToolCommand", false), new RenameToolParameters(this.documentContext, libraryAreas.Select(a => new SelectedItem(a))))));
            }

            // AddIfNotNull lets NewLineAreaReportMenuItem return null when it has no entry for the
            // selection, and nothing is added in that case.
            areasContextMenu.Children.AddIfNotNull(NewLineAreaReportMenuItem(this.documentContext, selectedAreas));

            // Delete is built from every IEntity in the selection, not only the areas, and it is
            // always the last entry.
            var entities = metadataProviders.OfType<IEntity>().ToList();
            if (entities.Any())
            {
                // Delete
                areasContextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, entities)));
            }
            return areasContextMenu;
        }

        /// <summary>
        /// Builds the menu for a single block reference in a fixed order: the copy-to-library
        /// submenu, a separator, the metadata entries, a separator, Delete, then the Show Item in
        /// entries.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetBlockReferenceContextMenu(BlockReferenceEntity blockReference)
        {
            var contextMenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(string.Empty));

            // All four copy entries wrap the same block reference through
            // ObjectProvider<IFeature>.TryCreate and differ only in command name and parameter
            // type.
            var submenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_CopyFromCad, KnownIcons.CopyIcon, KnownIcons.LibraryIcon));
            submenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_CopyToLibrary,
                                                                                                          KnownIcons.Symbol, KnownIcons.LibraryIcon,
                                                                                                          ApplicationCommand.Create("CopyFeatureToLibrary", false),
                                                                                                          new CopyFeatureToLibraryParameters(this.documentContext, ObjectProvider<IFeature>.TryCreate(blockReference)))));

            submenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_CopyPointsToLibrary,
                                                                                                                       KnownIcons.Symbol,
                                                                                                                       KnownIcons.LibraryIcon,
                                                                                                                       ApplicationCommand.Create("CopyFeaturePointsToLibrary", false),
                                                                                                                       new CopyFeaturePointsToLibraryParameters(this.documentContext, ObjectProvider<IFeature>.TryCreate(blockReference)))));
            submenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_CopyAllFromLayerToLibrary,
                                                                                                     KnownIcons.LayerIcon,
                                                                                                     KnownIcons.LibraryIcon,
                                                                                                     ApplicationCommand.Create("CopyAllFromLayerToLibrary", false),
                                                                                                     new CopyAllFromLayerToLibraryParameters(this.documentContext, ObjectProvider<IFeature>.TryCreate(blockReference)))));

            // This entry copies only the points: the points command, with points-only
            // parameters.
            submenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_CopyAllPointsFromLayerToLibrary,
                                                                                                          KnownIcons.LayerIcon,
                                                                                                          KnownIcons.LibraryIcon,
                                                                                                          ApplicationCommand.Create("CopyAllPointsFromLayerToLibrary", false),
                                                                                                          new CopyAllPointsFromLayerToLibraryParameters(this.documentContext, ObjectProvider<IFeature>.TryCreate(blockReference)))));
            contextMenu.Children.Add(submenu);

            // Separators fence the metadata entries. Those entries are taken as the children of
            // the root returned by GetMetadataProviderContextMenu, so they sit flat in this menu
            // instead of under an extra submenu.
            AddSeparator(contextMenu.Children);

            // ------------ Tags ----------------
            contextMenu.Children.AddRange(GetMetadataProviderContextMenu((IMetadataProvider)blockReference).Children);

            AddSeparator(contextMenu.Children);

            // ------------ Delete ----------------
            contextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, blockReference)));

            // ----- Show Item in ... --------------------
            AddSelectItemContextMenu(contextMenu, blockReference);

            return contextMenu;
        }

        /// <summary>
        /// Builds the menu for a code. When the menu item's metadata provider is not an ICode, the
        /// empty root is returned without even the Show Item entries.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetCodeContextMenu(MenuItem menuItem)
        {
            var contextMenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(string.Empty));

            if (!(menuItem.MetadataProvider is ICode code))
            {
                return contextMenu;
            }

            // The attribute table is offered only for a named code with more than one attribute,
            // of one of the four listed kinds, that is actually used by some entity in the
            // document.
            if (!string.IsNullOrEmpty(code.Name) && code.Attributes.Count > 1)
            {
                if (code.CodeKind == CodeKind.Line || code.CodeKind == CodeKind.Point || code.CodeKind == CodeKind.Area || code.CodeKind == CodeKind.Feature)
                {
                    var propertyValidatorExists = false;
                    // Each kind scans its own QueryCache collection for a code instance whose
                    // CodeId equals the code name, ignoring case. For example, a code named TREE
                    // matches a line whose instance has CodeId tree. Points are reached through
                    // their AbstractPoint, and any null along the chain yields null, which the ==
                    // true comparison turns into false.
                    switch (code.CodeKind)
                    {
                        case CodeKind.Feature:
                            propertyValidatorExists = documentContext.QueryCache.Features.Any(f => f.CodeInstances?.Any(ci => string.Equals(ci.CodeId, code.Name, StringComparison.OrdinalIgnoreCase)) == true);
                            break;
                        case CodeKind.Point:
                            propertyValidatorExists = documentContext.QueryCache.TechnicalPoints.Any(p => p.AbstractPoint?.CodeInstances?.Any(ci => string.Equals(ci.CodeId, code.Name, StringComparison.OrdinalIgnoreCase)) == true);
                            break;
                        case CodeKind.Line:
                            propertyValidatorExists = documentContext.QueryCache.Lines.Any(l => l.CodeInstances?.Any(ci => string.Equals(ci.CodeId, code.Name, StringComparison.OrdinalIgnoreCase)) == true);
                            break;
                        case CodeKind.Area:
                            propertyValidatorExists = documentContext.QueryCache.Areas.Any(a => a.CodeInstances?.Any(ci => string.Equals(ci.CodeId, code.Name, StringComparison.OrdinalIgnoreCase)) == true);
                            break;
                    }

                    // The flag records whether the code is in use, and the table is opened for the
                    // code's name and kind.
                    if (propertyValidatorExists)
                    {
                        contextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_OpenAttributeTable, KnownIcons.Table, KnownIcons.Table,
                                                                                                                          ApplicationCommand.Create("DataAttributeTableCommand", false), new DataAttributeTableParameters(this.documentContext, code.Name, code.CodeKind))));
                    }
                }
            }

            // Show Item entries are added for every ICode, whether or not the attribute table
            // entry was added.
            AddSelectItemContextMenu(contextMenu, code);
            
            return contextMenu;
        }
    }
}
