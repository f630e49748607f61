using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Workspace;
using System.Windows;
using System.Windows.Input;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using System.IO;
using Microsoft.Win32;
using Alrinor.Sprout.Windows.Controls;


namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {
        #region Methods

        private NodeViewModel<ContextMenuItemViewModel> GetLinesContextMenu(IEnumerable<IMetadataProvider> metadataProviders)
        {
            var linesContextMenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Lines, ViewResources.Line16, (ICommand)null));

            var lines = metadataProviders.OfType<Line>().ToList();

            if (lines.Any())
            {
                // One provider per selected line, passed as a single parameter so the join command
                // sees the whole selection.
                var commandParameters = lines.Select(ObjectProvider<FeatureEntity>.TryCreate).ToList();
                linesContextMenu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.ContextMenuItem_Join,
                            ViewResources.JoinFeaturesMenu16,
                            StandardTreeCommands.JoinTrees,
                            ApplicationCommand.Create(ApplicationCommandKeys.JoinFeatures, false),
                            new JoinFeaturesParameters(commandParameters))));

                // Separates joining from the surface entries below it.
                AddSeparator(linesContextMenu.Children);

                // Library surfaces sorted by name, so the add and remove submenus list surfaces
                // alphabetically.
                var faceSurfaces = documentContext.QueryCache.LibrarySurfaces.OrderBy(x => x.FeatureId).ToEntitySet();

                // The surface add, boundary and remove menus appear only when there is at least
                // one library surface and a SurfaceVolumes licence can be checked out. Checking
                // the licence last means it is never requested when there are no surfaces.
                if (faceSurfaces != null
                    && faceSurfaces.Any()
                    && LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes))
                {
                    // Both sets gather across all selected lines, so one surface shows up once in
                    // each menu, however many lines share it.
                    var surfacesToRemove = new EntitySet<Surface>();
                    var surfacesToAdd = new EntitySet<Surface>();

                    foreach (var line in lines)
                    {
                        // Set of surfaces offered for removal for this line: the surfaces the
                        // query cache ties it to. The cast selects the dictionary indexer, so a
                        // line with no entry in LineToSurface is not handled here.
                        var tiedSurfaces = ((IDictionary<ILine, ISet<Surface>>)documentContext.QueryCache.LineToSurface)[line].ToList();

                        // Whatever is left after the set above (by entity id, not reference) is
                        // offered under the add menus: the library surfaces not tied to the line.
                        var surfacesWithoutMatchingFeature = faceSurfaces
                            .Except(tiedSurfaces, EntityIdComparer<Surface>.Instance).ToList();

                        if (tiedSurfaces.Any())
                        {
                            surfacesToRemove.AddRange(tiedSurfaces);
                        }

                        if (surfacesWithoutMatchingFeature.Any())
                        {
                            surfacesToAdd.AddRange(surfacesWithoutMatchingFeature);
                        }
                    }

                    if (surfacesToAdd.Any())
                    {
                        var surfaceMenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetLineContextMenu_Add_to_Surface_as_Breakline, ViewResources.Surface16, StandardTreeCommands.AddToFace));
                        var featureMenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetAreaContextMenu_Add_to_surface, ViewResources.FaceFeature16, StandardTreeCommands.AddToFace));

                        foreach (var surface in surfacesToAdd)
                        {
                            var surfaceRepresentation = documentContext.Perspective.RepresentationProvider.GetRepresentation(surface);
                            var reference = ObjectReference.Create(surface);
                            var parameters = new AddToSurfaceParameters(documentContext, reference);
                            // A fresh command per surface, since each entry is tested and bound
                            // with its own parameters.
                            var command = ApplicationCommand.Create(ApplicationCommandKeys.AddToSurface, true);

                            // Only surfaces the command accepts get an entry, so the submenu can
                            // end up empty.
                            if (command.CanExecute(parameters))
                            {
                                var node = new NodeViewModel<ContextMenuItemViewModel>(
                                new ContextMenuItemViewModel(surfaceRepresentation.Label,
                                    surfaceRepresentation.Label,
                                    surfaceRepresentation.ImageKey,
                                    command,
                                    parameters));
                                surfaceMenu.Children.Add(node);
                            }

                            // The boundary change carries every selected line, not just the one
                            // that brought this surface into the set.
                            var modifyParameters = new ModifySurfaceBoundariesParameters(documentContext, reference);
                            modifyParameters.Features.AddRange(lines);
                            // The same variable now holds the boundary command, so the add entry
                            // above keeps its own command instance.
                            command = ApplicationCommand.Create(ApplicationCommandKeys.AddBoundaryToSurface, true);

                            if (command.CanExecute(modifyParameters))
                            {
                                featureMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                                new ContextMenuItemViewModel(surfaceRepresentation.Label,
                                    surfaceRepresentation.Label,
                                    surfaceRepresentation.ImageKey,
                                    command,
                                    modifyParameters)));
                            }
                        }

                        // Empty submenus are left out rather than shown with no children.
                        if (surfaceMenu.Children.Any())
                        {
                            linesContextMenu.Children.Add(surfaceMenu);
                        }

                        if (featureMenu.Children.Any())
                        {
                            linesContextMenu.Children.Add(featureMenu);
                        }
                    }

                    if (surfacesToRemove.Any())
                    {
                        var menuItemGroup =
                            new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Remove_from, ViewResources.RemoveFace16,
                                StandardTreeCommands.RemoveFromFace));

                        foreach (var surface in surfacesToRemove)
                        {
                            var surfaceRepresentation = documentContext.Perspective.RepresentationProvider.GetRepresentation(surface);
                            var command = ApplicationCommand.Create(ApplicationCommandKeys.RemoveFromSurface, true);
                            var parameters = new RemoveFromSurfaceParameters(documentContext, ObjectReference.Create(surface));
                            if (command.CanExecute(parameters))
                            {
                                var node = new NodeViewModel<ContextMenuItemViewModel>(
                                new ContextMenuItemViewModel(surfaceRepresentation.Label,
                                    surfaceRepresentation.Label,
                                    surfaceRepresentation.ImageKey,
                                    command,
                                    parameters));
                                menuItemGroup.Children.Add(node);
                            }
                        }

                        if (menuItemGroup.Children.Any())
                        {
                            linesContextMenu.Children.Add(menuItemGroup);
                        }
                    }
                }
            }

            // Lines that belong to a library. Only these can have their code edited or be renamed.
            var libraryLines = lines.Where(x => Alrinor.Sprout.Dom.FeatureExtensions.IsLibraryObject(x)).ToList();

            if (libraryLines.Count > 0)
            {
                linesContextMenu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(Properties.Resources.ContextMenu_Edit_code,
                            ViewResources.EditTrimbleCode16,
                            StandardTreeCommands.EditTrimbleCode,
                            new DelegateCommand(_ =>
                                {
                                    // The dialog gets the list captured when the menu was built,
                                    // not the selection at click time.
#if OTHER_DOMAIN_VERSION
                                    var surfaceCodeDialog = new LineCodeDialog(libraryLines);

                                    const WindowStartupLocation windowStartupLocation = WindowStartupLocation.CenterScreen;

                                    if (windowStartupLocation != WindowStartupLocation.Manual)
                                    {
                                        surfaceCodeDialog.WindowStartupLocation = windowStartupLocation;
                                    }

                                    surfaceCodeDialog.ShowDialog();
#else
                                    MultiEdits.MultiEditProvider.Instance.EditCode(documentContext, libraryLines, CodeViewModelProvider.Instance.LineCodes);
#endif
                                }))));

                // Evaluated lazily, so representations are looked up when the rename parameters
                // enumerate the sequence.
#if OTHER_DOMAIN_VERSION
                var selectedLibraryLines = libraryLines.Select(x => new SelectedItem(documentContext.Perspective.RepresentationProvider.GetRepresentation(x), new[] { x.ObjectProvider }));
#else
                var selectedLibraryLines = libraryLines.Select(x => new SelectedItem(x));
#endif

                linesContextMenu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(Properties.Resources.Ribbon_Rename, ViewResources.RenameCode16,
                            StandardTreeCommands.Rename,
                            ApplicationCommand.Create(ApplicationCommands.Rename, false),
                            new RenameToolParameters(documentContext, selectedLibraryLines))));
            }

            // The tunnel material entry needs at least one tunnel road and an Infrastructure
            // licence. The road test comes first, so the licence is only checked out when a tunnel
            // exists.
#if OTHER_DOMAIN_VERSION
            if (documentContext.QueryCache.Roads.Any(road => road.Type == RoadType.Tunnel) && LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure))
            {
                var addToMaterialSurfaceContextMenu = GetAddToMaterialSurfaceContextMenu(lines);

                // An empty material surface submenu is not added.
                if (addToMaterialSurfaceContextMenu.Children.Count > 0)
                {
                    linesContextMenu.Children.Add(addToMaterialSurfaceContextMenu);
                }
            }
#endif

            // The report item may be null when it does not apply to these lines.
            linesContextMenu.Children.AddIfNotNull(NewLineAreaReportMenuItem(documentContext, lines));

            // Delete works on every selected entity that reaches this menu, not only the lines.
            var entities = metadataProviders.OfType<IEntity>().ToList();
            if (entities.Any())
            {
                linesContextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entities)));
            }

            // The root node has no command of its own and serves only as the parent of the entries
            // above. It is returned even when it has no children.
            return linesContextMenu;
        }

        #endregion
    }
}
