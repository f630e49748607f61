namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Scanning;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.Components.Properties;
    using Alrinor.Sprout.Windows.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        /// Builds the context menu for one scan. The ray is taken but not read in this method.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetScanContextMenu(
            Scan scan, Ray3? ray3)
        {
            var node =
                new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel("Scan", "Nav_OBJ_SCAN"));
            // In the single-scan menu the metadata items come first; the multi-scan menu appends
            // them last.
            node.Children.AddRange(GetMetadataProviderContextMenu(scan).Children);

            // Group, surface, reduce and comparison-map items all need the scanning licence.
            // Rename, shift/rotate, delete and select stay available without it.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Scanning))
            {
                // Only groups that do not yet contain the scan are offered for adding, so the add
                // submenu never lists a group the scan is already in.
                var scanGroups =
                    documentContext.QueryCache.ScanGroups
                        .WhereNot(sg => sg.Scans.Contains(scan))
                        .ToList();

                // Separates the metadata items from the licensed scan commands that follow.
                AddSeparator(node.Children);

                // Offered only for surfaces whose setup still exists and whose sensors do not
                // already hold this scan. They are sorted by name so the submenu order is stable.
                var surfaces =
                    documentContext
                        .QueryCache
                        .Surfaces
#if OTHER_DOMAIN_VERSION
                        .WhereNot(x => x.Setup.HasBeenRemoved || x.Sensors.Any(ss => ss.Features.Contains(scan)))
#endif
                        .OrderBy(x => x.FeatureId)
                        .ToList();

                var addToScanGroup =
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(Resources.EntityContextMenuFactory_GetScanContextMenu_Add_to_scangroup, "Nav_OBJ_SCAN_GROUP_ADD_MENU", "ADD"));

                foreach (var scanGroup in scanGroups)
                {
                    addToScanGroup.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewAddToScanGroupMenuItem(
                            documentContext,
                            scanGroup,
                            scan)));
                }
                // "New scan group" is always added, so the add submenu is never empty, even when
                // every group already holds the scan.
                addToScanGroup.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                                Resources.EntityContextMenuFactory_GetScanContextMenu_New_Scan_Group,
                                "Nav_OBJ_SCAN_GROUP_NEW",
                                "ADD_NEW_SCANGROUP",
                                ApplicationCommand.Create(
                                    ApplicationCommands.AddItemsToNewScanGroup,
                                    false),
                                new AddItemsToNewScanGroupParameters(
                                    documentContext,
                                    new[] { scan }))));

                node.Children.Add(addToScanGroup);

                // The surface submenu is added only when at least one surface can take the scan.
                if (surfaces.Any())
                {
                    var addToSurfaceMenuItem =
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(Resources.EntityContextMenuFactory_Add_to_surface, "Nav_OBJ_SURFACE_ADD_MENU", "ADD"));
                    foreach (var surface in surfaces)
                    {
                        addToSurfaceMenuItem.Children.Add(
                            new NodeViewModel<ContextMenuItemViewModel>(
                                ContextMenuItemFactory.NewAddToSurfaceMenuItem(
                                    documentContext, surface)));
                    }
                    node.Children.Add(addToSurfaceMenuItem);
                }

                // Reverse lookup from scan to the groups that contain it. An empty result hides
                // the remove submenu rather than showing an empty one.
                var scanScanGroup = documentContext.QueryCache.ScanToScanGroup[scan];

                if (scanScanGroup.Any())
                {
                    var scanRemoveFromScanGroup =
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                            Resources.EntityContextMenuFactory_GetScanContextMenu_Remove_from_scangroup, "Nav_OBJ_SCAN_GROUP_REMOVE_MENU", "REMOVE"));

                    foreach (var scanGroup in scanScanGroup)
                    {
                        scanRemoveFromScanGroup.Children.Add(
                            new NodeViewModel<ContextMenuItemViewModel>(
                            ContextMenuItemFactory.NewRemoveFromScanGroupMenuItem(
                                documentContext,
                                scanGroup,
                                new IScan[] { scan })));
                    }
                    node.Children.Add(scanRemoveFromScanGroup);
                }

                // The complement of the add list: surfaces that are not removed and already hold
                // this scan in a sensor, because "surfaces" kept only those without it. Both lists
                // skip removed setups, so such surfaces appear in neither menu.
                var scanSurfaces =
                    documentContext
                        .QueryCache
                        .Surfaces
#if OTHER_DOMAIN_VERSION
                        .WhereNot(s => s.Setup.HasBeenRemoved || surfaces.Contains(s))
#else
                        .WhereNot(s => surfaces.Contains(s))
#endif
                        .OrderBy(s => s.FeatureId)
                        .ToList();

                if (scanSurfaces.Any())
                {
                    var surfaceRemoveMenuItem =
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(Resources.EntityContextMenuFactory_Remove_from_surface, "Nav_OBJ_SURFACE_REMOVE_MENU", "REMOVE"));
                    foreach (var scanSurface in scanSurfaces)
                    {
                        surfaceRemoveMenuItem.Children.Add(
                            new NodeViewModel<ContextMenuItemViewModel>(
                                ContextMenuItemFactory.NewRemoveFromSurfaceMenuItem(
                                    documentContext,
                                    scanSurface)));
                    }
                    node.Children.Add(surfaceRemoveMenuItem);
                }
                node.Children.Add(GetReduceScansContextMenu());
                node.Children.Add(
                    NewCreateComparisonMapMenuItem(documentContext, new[] { scan }));

                // Closes the licensed block so that rename and the items after it form their own
                // section.
                AddSeparator(node.Children);
            }

            // rename tool
            node.Children.Add(
                new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                            Resources.Ribbon_Rename,
                            "Nav_OBJ_RENAME_SCAN_OR_GROUP",
                            "RENAME_SCAN_GROUP",
                            ApplicationCommand.Create(ApplicationCommands.Rename, false),
                            new RenameToolParameters(
                                                documentContext,
                                                new SelectedItem(scan)))));

            // Shift/rotate/scale is offered only for scans with neither a setup nor an MVS
            // processing result. A scan with either one is left out.
            if (scan.Setup is null && scan.MvsProcessingResult is null)
            {
                node.Children.Add(
                    NewCogoShiftRotateScaleMenuItem(documentContext, new IEntity[] { scan }));
            }

            node.Children.Add(
                new NodeViewModel<ContextMenuItemViewModel>(
                    ContextMenuItemFactory.NewDeleteMenuItem(documentContext, scan)));

            AddSelectItemContextMenu(node, scan);

            return node;
        }

        /// <summary>
        /// Builds the context menu for a multi-selection. Group entries are split into add and
        /// remove by whether each group overlaps the selection.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetScanContextMenu(
            IEnumerable<IMetadataProvider> scans)
        {
            // Items that are not Scan are dropped. Every later command acts on this filtered list,
            // which may be empty.
            var scanList = scans.OfType<Scan>().ToList();
            var node =
                new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel("Scan", "Nav_OBJ_SCAN"));
            // Same licence gate as the single-scan menu. Without it the menu holds only rename,
            // shift/rotate and metadata items.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Scanning))
            {
                var scanGroups = documentContext.QueryCache.ScanGroups.ToList();
                var addScanGroup =
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(Resources.EntityContextMenuFactory_GetScanContextMenu_Add_to_scangroup, "Nav_OBJ_SCAN_GROUP_ADD_MENU", "ADD"));
                var removeScanGroup =
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Resources.EntityContextMenuFactory_GetScanContextMenu_Remove_from_scangroup, "Nav_OBJ_SCAN_GROUP_REMOVE_MENU", "REMOVE"));
                foreach (var scanGroup in scanGroups)
                {
                    // Any overlap counts as membership. A group holding one of three selected
                    // scans is offered only for removal, never for adding the other two.
                    if (!scanGroup.Scans.Intersect(scanList).Any())
                    {
                        addScanGroup.Children.Add(
                            new NodeViewModel<ContextMenuItemViewModel>(
                                ContextMenuItemFactory.NewAddToScanGroupMenuItem(
                                    documentContext, scanGroup, scanList)));
                    }
                    else
                    {
                        removeScanGroup.Children.Add(
                            new NodeViewModel<ContextMenuItemViewModel>(
                                ContextMenuItemFactory.NewRemoveFromScanGroupMenuItem(
                                    documentContext, scanGroup, scanList)));
                    }
                }

                addScanGroup.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                                    Resources.EntityContextMenuFactory_GetScanContextMenu_New_Scan_Group,
                                    "Nav_OBJ_SCAN_GROUP_NEW",
                                    "ADD_NEW_SCANGROUP",
                                    ApplicationCommand.Create(
                                        ApplicationCommands.AddItemsToNewScanGroup,
                                        false),
                                    new AddItemsToNewScanGroupParameters(
                                        documentContext,
                                        scanList))));
                node.Children.Add(addScanGroup);
                // The add submenu always has at least the "new group" entry, but the remove
                // submenu is shown only when some group overlaps the selection.
                if (removeScanGroup.Children.Count > 0)
                {
                    node.Children.Add(removeScanGroup);
                }

                node.Children.Add(GetReduceScansContextMenu());
                node.Children.Add(
                    NewCreateComparisonMapMenuItem(documentContext, scanList));

                AddSeparator(node.Children);
            }

            // rename tool
            node.Children.Add(
                new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                            Resources.Ribbon_Rename,
                            "Nav_OBJ_RENAME_SCAN_OR_GROUP",
                            "RENAME_SCAN_GROUP",
                            ApplicationCommand.Create(ApplicationCommands.Rename, false),
                            new RenameToolParameters(
                                                documentContext,
                                                scanList.Select(scan => new SelectedItem(scan))))));

            // Only scans with neither a setup nor an MVS processing result are passed on. The
            // command is offered if at least one selected
            // scan qualifies. Because the query is deferred, it is evaluated again by Any and
            // again when the command reads it.
            var scansWithNoSetup = scanList.Where(scan => scan.Setup is null && scan.MvsProcessingResult is null);
            if (scansWithNoSetup.Any())
            {
                // AddIfNotNull is used here, so a null menu item adds nothing.
                node.Children.AddIfNotNull(NewCogoShiftRotateScaleMenuItem(documentContext, scansWithNoSetup.OfType<IEntity>()));
            }

            // Metadata items go at the end here, unlike the single-scan menu, which places them
            // first.
            node.Children.AddRange(GetMetadataProviderContextMenu(scanList).Children);

            return node;
        }
    }
}
