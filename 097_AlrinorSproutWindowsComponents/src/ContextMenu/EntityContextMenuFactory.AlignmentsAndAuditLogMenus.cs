using Caliburn.Micro;
using static Alrinor.Sprout.Branding.Product;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Adjustment;
using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.ContextMenu {
    public sealed partial class EntityContextMenuFactory {
        private NodeViewModel<ContextMenuItemViewModel> GetAlignmentsContextMenu(IEnumerable<MenuItem> menuItems) {
            var alignments = new List<IAlignment>();

            var appliedMaterialSurfaces =
                new List<Tuple<IAlignment, IRoadElement, IRoad>>();

            var excludedMaterialSurfaces =
                new List<Tuple<IAlignment, IRoadElement, IRoad>>();

            foreach (var menuItem in menuItems) {
                var alignment = menuItem.MetadataProvider as IAlignment;
                // Every alignment is collected before the road checks, so the add-to-surface and
                // metadata submenus still see alignments that have no road.
                alignments.AddIfNotNull(alignment);

                if (alignment == null) {
                    continue;
                }

                // The road may sit one or two levels above the alignment: directly under the road,
                // or under a road element that is itself under the road.
                var parentEntity =
                    menuItem?.Parent?.MetadataProvider as IRoad ??
                    menuItem?.Parent?.Parent?.MetadataProvider as IRoad;

                var road = parentEntity;

                // The element is taken only from the immediate parent; when the alignment hangs
                // directly under the road this stays null and the tuple carries a null element.
                var roadElement =
                    menuItem?.Parent?.MetadataProvider as IRoadElement;

                // Without a road there is no material-surface context, so such alignments get no
                // use or do-not-use entries.
                if (road == null) {
                    continue;
                }

                // Matched by reference, not by value, so only the exact alignment instance under
                // the menu item counts as the component's locating alignment.
                var roadElementComponent =
                    roadElement?.Components.FirstOrDefault(component => ReferenceEquals(component.Feature, alignment));

                // Null means the alignment is neither a component's locating alignment nor the
                // element's own LocatedBy, so it has no surface-use state and adds no entry to
                // either list.
                var excludeFromSurface = default(bool?);
                // A component match wins; the element's own LocatedBy is consulted only when no
                // component is located by this alignment.
                if (roadElementComponent != null) {
                    excludeFromSurface =
                        RoadElementComponentExtensions.ExcludeFromSurface(roadElementComponent);
                } else if (roadElement != null && roadElement.LocatedBy.IsIdentical(alignment)) {
                    excludeFromSurface =
                        roadElement.ExcludeLocatedByFromSurface();
                }

                if (!excludeFromSurface.HasValue) {
                    continue;
                }

                if (excludeFromSurface.Value) {
                    excludedMaterialSurfaces.Add(new Tuple<IAlignment, IRoadElement, IRoad>(alignment, roadElement, road));
                } else {
                    // Only alignments that are currently used land in this list, so the "Do not use"
                    // entry covers just those; the two lists do not overlap.
                    appliedMaterialSurfaces.Add(new Tuple<IAlignment, IRoadElement, IRoad>(alignment, roadElement, road));
                }
            }

            NodeViewModel<ContextMenuItemViewModel> doNotUseMenuItem = null;
            NodeViewModel<ContextMenuItemViewModel> useMenuItem = null;

            if (appliedMaterialSurfaces.Count > 0) {
                doNotUseMenuItem = new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                        Properties.Resources.ContextMenu_DoNotUse,
                        "SkinIconExcludeFromMaterial16",
                        "AppBar_ExcludeFromMaterial_CommandLabel",
                        ApplicationCommand.Create(InterfaceNames.ExcludeFromMaterialSurfaceIName, false),
                        new ExcludeFromMaterialSurfaceParameters(
                            documentContext,
                            true,
                            appliedMaterialSurfaces
                                .Select(tuple => tuple.Item1)
                                .Select(ObjectProvider<IAlignment>.TryCreate)
                                .ToArray(),
                            appliedMaterialSurfaces
                                .Select(tuple => tuple.Item2)
                                .Select(ObjectProvider<IRoadElement>.TryCreate)
                                .ToArray(),
                            appliedMaterialSurfaces
                                .Select(tuple => tuple.Item3)
                                .Select(ObjectProvider<IRoad>.TryCreate)
                                .ToArray()
                        )
                    )
                );
            }

            if (excludedMaterialSurfaces.Count > 0) {
                useMenuItem = new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                        Properties.Resources.ContextMenu_Use,
                        "SkinIconIncludeInMaterial16",
                        "AppBar_IncludeInMaterial_CommandLabel",
                        ApplicationCommand.Create(InterfaceNames.ExcludeFromMaterialSurfaceIName, false),
                        new ExcludeFromMaterialSurfaceParameters(
                            documentContext,
                            false,
                            excludedMaterialSurfaces
                                .Select(tuple => tuple.Item1)
                                .Select(ObjectProvider<IAlignment>.TryCreate)
                                .ToArray(),
                            excludedMaterialSurfaces
                                .Select(tuple => tuple.Item2)
                                .Select(ObjectProvider<IRoadElement>.TryCreate)
                                .ToArray(),
                            excludedMaterialSurfaces
                                .Select(tuple => tuple.Item3)
                                .Select(ObjectProvider<IRoad>.TryCreate)
                                .ToArray()
                        )
                    )
                );
            }

            var root = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenu_PositionCalculated,
                    "SkinIconOption16",
                    (string)null
                )
            );
            
            root.Children.AddIfNotNull(doNotUseMenuItem);
            root.Children.AddIfNotNull(useMenuItem);

            var hasItems = (doNotUseMenuItem != null) || (useMenuItem != null);

            // Offered only when at least one road is not a road cut and the Infrastructure feature
            // license can be checked out; the check-out happens only after the road test passes.
#if OTHER_DOMAIN_VERSION
            if (documentContext.QueryCache.Roads.Any(road => !(road is IRoadCut)) && LicenseMonitor.Instance.TryCheckOut(Features.Infrastructure)) {
                var addAlignmentAsMaterialSurfaceMenu = GetAddToMaterialSurfaceContextMenu(alignments);

                // An empty submenu is left out so the menu never shows a branch with nothing to
                // pick.
                if (addAlignmentAsMaterialSurfaceMenu.Children.Count > 0) {
                    root.Children.Add(addAlignmentAsMaterialSurfaceMenu);
                    hasItems = true;
                }
            }
#endif

            // The separator is added only when something precedes it, so the metadata entries
            // never start with a stray separator.
            if (hasItems) {
                root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSeparatorMenuItem));
            }

            // Only the children are merged, so the metadata entries appear flat under this root
            // rather than as a nested submenu.
            var metadataProviderRootMenu = GetMetadataProviderContextMenu(alignments);
            root.Children.AddRange(metadataProviderRootMenu.Children);

            return root;
        }

        /// <summary>
        /// Builds the menu for one archived audit log entry; which entries appear depends on its
        /// kind and on what still exists on disk.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetArchiveAuditLogEntryContextMenu(IArchiveAuditLogEntry archiveAuditLogEntry)
        {
            var root = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenu_ShowReport,
                    "SkinIconOption16",
                    (string)null
                )
            );

            string path = null;

            // An export result may be missing, in which case the path stays null and no folder
            // entry is offered.
            if (archiveAuditLogEntry.AuditLogEntryKind == Constants.AuditLogEntryKinds.ProjectExport)
            {
                var exportResult = ExportResult.FromAuditLogEntry(archiveAuditLogEntry);

                path = exportResult?.Path;
            }
            else if (archiveAuditLogEntry.AuditLogEntryKind == Constants.AuditLogEntryKinds.ProjectReporting)
            {
                var reportResult = ReportResult.FromAuditLogEntry(archiveAuditLogEntry);

                path = reportResult.Path;

                // Open and Save As are offered only while the report file itself still exists in
                // its folder.
                if (File.Exists(Path.Combine(path, reportResult.FileName)))
                {
                    root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewOpenAuditLogEntryMenuItem(archiveAuditLogEntry)));

                    root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSaveReportAsMenuItem(new IArchiveAuditLogEntry[] { archiveAuditLogEntry}, documentContext)));
                }
            }

            // The folder entry is checked separately from the file, so a report whose file is gone
            // but whose folder remains still offers "open containing folder".
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
            {
                root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewOpenContainingFolderMenuItem(archiveAuditLogEntry)));
            }

            // Remove is always offered, even when nothing on disk remains.
            root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewRemoveMenuItem(documentContext, (IEntity)archiveAuditLogEntry)));

            AddSelectItemContextMenu(root, archiveAuditLogEntry);

            return root;
        }

        /// <summary>
        /// Returns null when no archived audit log entries are among the providers; callers must
        /// handle that.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetArchiveAuditLogEntryContextMenu(IEnumerable<IMetadataProvider> metadataProviders)
        {
            // Filters on the concrete ArchiveAuditLogEntry type, so other implementations of the
            // interface are ignored here.
            var archiveAuditLogEntries = metadataProviders.OfType<ArchiveAuditLogEntry>().ToList();

            if (archiveAuditLogEntries.Count == 0)
            {
                return null;
            }

            // A single entry gets the full per-entry menu; only several entries fall back to the
            // reduced batch menu.
            if (archiveAuditLogEntries.Count == 1)
            {
                return GetArchiveAuditLogEntryContextMenu(archiveAuditLogEntries[0]);
            }

            // The batch menu offers only Remove and Save As, since opening a file or folder
            // applies to one entry at a time.
            return new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                        Properties.Resources.ContextMenu_ShowReport,
                        "SkinIconOption16",
                        (string)null))
            {
                Children =
                {
                    new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewRemoveMenuItem(documentContext, archiveAuditLogEntries)),
                    new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSaveReportAsMenuItem(archiveAuditLogEntries, documentContext))
                }
            };
        }
    }
}
