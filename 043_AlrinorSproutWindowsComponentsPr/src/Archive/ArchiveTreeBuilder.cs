namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Archive
{
    using System.IO;
    using System.Linq;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels;
    using Alrinor.Sprout.Windows.Components.ProjectNavigator.Properties;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Reporting;

    /// <summary>
    /// Creates a tree of audit log entries grouped by their archive role.
    /// </summary>
    internal sealed class ArchiveTreeBuilder
    {
        private readonly RootContainerViewModel archiveRoot;

        private readonly NodeViewModel<Sprout.ComponentModel.ViewModels.BaseViewModel> archiveNode;
        private readonly object archiveRootSync;
        private readonly NodeViewModel<Sprout.ComponentModel.ViewModels.BaseViewModel> exportsNode;
        private readonly NodeViewModel<Sprout.ComponentModel.ViewModels.BaseViewModel> reportsNode;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArchiveTreeBuilder"/> class.
        /// </summary>
        public ArchiveTreeBuilder()
        {
            this.archiveRootSync = new object();

            this.archiveNode = new NodeViewModel<Sprout.ComponentModel.ViewModels.BaseViewModel>(
                new Sprout.ComponentModel.ViewModels.BaseViewModel(Resources.Navigator_Header_Archive),
                SortKind.Name,
                "ArchiveRoot");
            this.archiveRoot = new RootContainerViewModel(this.archiveNode, "NodesTreeViewLevel1");

            this.exportsNode = new NodeViewModel<Sprout.ComponentModel.ViewModels.BaseViewModel>(
                new Sprout.ComponentModel.ViewModels.BaseViewModel(
                    Resources.ArchiveDataViewModel_ExportedFiles,
                    string.Empty,
                    "ExportFiles"),
                SortKind.Name);
            this.reportsNode = new NodeViewModel<Sprout.ComponentModel.ViewModels.BaseViewModel>(
                new Sprout.ComponentModel.ViewModels.BaseViewModel(
                    Resources.ArchiveDataViewModel_Reports,
                    string.Empty,
                    "Reports"),
                SortKind.Name);
        }

        /// <summary>
        /// Gets the root container containing the archive role trees.
        /// </summary>
        public RootContainerViewModel ArchiveRoot
        {
            get { return this.archiveRoot; }
        }

        /// <summary>
        /// Releases all trees.
        /// </summary>
        public void Clear()
        {
            // The same lock as CreateOrUpdateTrees keeps a clear from interleaving with a rebuild.
            lock (this.archiveRootSync)
            {
                this.exportsNode.Children.Clear(true, true);
                this.reportsNode.Children.Clear(true, true);
            }
        }

        /// <summary>
        /// Creates or updates the trees based on the specified model change.
        /// </summary>
        /// <param name="modelChangedEventArgs">The event arguments describing the change to the model.</param>
        /// <param name="documentContext">The current document.</param>
        public void CreateOrUpdateTrees(ModelChangedEventArgs modelChangedEventArgs, IDocumentContext documentContext)
        {
            lock (this.archiveRootSync)
            {
                // The context is fetched inside the lock, so a build and an update never run
                // against it at the same time.
                var vmContext = DomainItemViewModelContextProvider.Instance.GetViewModelContext(documentContext);
                // A null event is treated like a reload, so the first call builds the section from
                // scratch.
                if (modelChangedEventArgs == null || modelChangedEventArgs.Reload)
                {
                    this.CreateTrees(vmContext);
                    return;
                }

                this.UpdateTrees(vmContext, modelChangedEventArgs);
            }
        }

        /// <summary>
        /// Creates a <see cref="NodeViewModel"/> for the specified audit log entry.
        /// </summary>
        /// <param name="context">The context the new node ViewModel should be associated with.</param>
        /// <param name="auditLogEntry">The audit log entry for which to create the node.</param>
        /// <returns>The newly created node.</returns>
        private static NodeViewModel CreateExportNode(
            DomainItemViewModelContext context,
            IAuditLogEntry auditLogEntry)
        {
            ExportResult archivedFilesInfo = ExportResult.FromAuditLogEntry(auditLogEntry);
            var archivedFiles = archivedFilesInfo.AggregatedExportResults;
            // An export without aggregated results becomes a single file leaf named with its file
            // name including the extension. An export with aggregated results becomes a folder
            // with one leaf per file.
            if (archivedFiles == null || !archivedFiles.Any())
            {
                return new NodeViewModel<FileBasedNavigatorItemViewModel>(
                    auditLogEntry.Id(),
                    new FileBasedNavigatorItemViewModel(
                        context,
                        auditLogEntry,
                        Path.GetFileName(archivedFilesInfo.FileName),
                        string.Empty,
                        archivedFilesInfo,
                        ((AuditLogEntry)auditLogEntry).Created));
            }

            // The folder label combines the data format label with the quoted creation time, for
            // example: Label - "formatted date". It uses the entry id, so UpdateExports can find
            // it later by id.
            var filesNode = new NodeViewModel<NavigatorItemViewModel>(
                auditLogEntry.Id(),
                new NavigatorItemViewModel(
                    context,
                    (IDomainObject)auditLogEntry,
                    EntityRepresentationProvider.GetDataFormatLabel(archivedFilesInfo.DataFormat) + " - " + "\"" +
                    DateTimeFormatter.Default.ToString(((AuditLogEntry)auditLogEntry).Created) + "\"",
                    string.Empty,
                    "Folder",
                    ((AuditLogEntry)auditLogEntry).Created));
            foreach (var file in archivedFiles)
            {
                filesNode.Children.Add(
                    new NodeViewModel<FileBasedNavigatorItemViewModel>(
                    Math.FastConvert.ToString(System.Guid.NewGuid()),
                        new FileBasedNavigatorItemViewModel(
                            context,
                            auditLogEntry,
                            Path.GetFileNameWithoutExtension(file.FileName),
                            string.Empty,
                            file,
                            ((AuditLogEntry)auditLogEntry).Created)));
            }

            return filesNode;
        }

        /// <summary>
        /// Creates a <see cref="NodeViewModel"/> for the specified archived report.
        /// </summary>
        /// <param name="context">The context the new node ViewModel should be associated with.</param>
        /// <param name="auditLogEntry">The audit log entry for which to create the node.</param>
        /// <returns>The newly created node.</returns>
        private static NodeViewModel CreateReportNode(
            DomainItemViewModelContext context,
            IAuditLogEntry auditLogEntry)
        {
            ReportResult archivedFilesInfo = ReportResult.FromAuditLogEntry(auditLogEntry);
            // The report node is a leaf that uses the "Reports" image key and carries the name
            // from the stored report result.
            return new NodeViewModel<NavigatorItemViewModel>(
               auditLogEntry.Id(),
               new NavigatorItemViewModel(
               context,
               (IDomainObject)auditLogEntry,
               archivedFilesInfo.Name,
               string.Empty,
               "Reports",
               ((AuditLogEntry)auditLogEntry).Created));
        }

        /// <summary>
        /// Updates an existing node belonging to an exported file.
        /// </summary>
        /// <param name="vm">The view model to update.</param>
        /// <param name="auditLogEntry">The representing audit log entry.</param>
        private static void UpdateExportNode(object vm, object auditLogEntry)
        {
            // This always rewrites the name as a single file name, even when the node is a folder
            // for several files. It also sets ImageKey from the data format, which
            // CreateExportNode does not set.
            var archivedFilesInfo = ExportResult.FromAuditLogEntry((IAuditLogEntry)auditLogEntry);
            ((NavigatorItemViewModel)((NodeViewModel)vm).ValueViewModel).UpdateDomainObject((IDomainObject)auditLogEntry);
            ((NodeViewModel)vm).ValueViewModel.Name = Path.GetFileName(archivedFilesInfo.FileName);
            ((NodeViewModel)vm).ValueViewModel.ImageKey = EntityRepresentationProvider.GetImageKeyForDataFormat(archivedFilesInfo.DataFormat);
        }

        /// <summary>
        /// Updates an existing node belonging to an archived report.
        /// </summary>
        /// <param name="vm">The view model to update.</param>
        /// <param name="auditLogEntry">The representing audit log entry.</param>
        private static void UpdateReportNode(object vm, object auditLogEntry)
        {
            ((NavigatorItemViewModel)((NodeViewModel)vm).ValueViewModel).UpdateDomainObject((IDomainObject)auditLogEntry);
            var archivedFilesInfo = Reporting.ReportResult.FromAuditLogEntry((IAuditLogEntry)auditLogEntry);
            ((NodeViewModel)vm).ValueViewModel.Name = archivedFilesInfo.Name;
        }

        /// <summary>
        /// Adds or removes the specified root node depending on whether it has children.
        /// </summary>
        /// <param name="rootNode">The node to add or remove.</param>
        private void AddOrRemoveRootNode(NodeViewModel<Sprout.ComponentModel.ViewModels.BaseViewModel> rootNode)
        {
            // A group node is only shown under the archive node while it has children. This means
            // an empty Exported Files or Reports entry is never displayed.
            if (rootNode.Children.Count > 0)
            {
                // This runs on every rebuild and update, even when the node is already present, so
                // the shown code relies on Add tolerating a node that is already a child.
                this.archiveNode.Children.Add(rootNode);
            }
            else
            {
                this.archiveNode.Children.Remove(rootNode);
            }
        }

        /// <summary>
        /// Creates the tree from scratch.
        /// </summary>
        /// <param name="context">The context.</param>
        private void CreateTrees(DomainItemViewModelContext context)
        {
            this.CreateAllExportNodes(context);
            this.CreateAllReportNode(context);

            // Reports are added before exports, which may affect the order of the children if the
            // archive node's Alphanumeric sort does not reorder them.
            this.AddOrRemoveRootNode(this.reportsNode);
            this.AddOrRemoveRootNode(this.exportsNode);
        }

        /// <summary>
        /// Updates audit log entries of kind export.
        /// </summary>
        /// <param name="context">The associated context.</param>
        /// <param name="modelChangedEventArgs">The event arguments describing the change to the model.</param>
        private void UpdateExports(DomainItemViewModelContext context, ModelChangedEventArgs modelChangedEventArgs)
        {
            // Removals are not filtered by kind. Removing an id that does not exist in this group
            // is expected to be harmless.
            foreach (var auditLogEntry in ((PersistenceCatalogEventArgs)modelChangedEventArgs).RemovedEntitiesOfType<ArchiveAuditLogEntry>())
            {
                this.exportsNode.Children.RemoveById(auditLogEntry.Id);
            }

            // New entries are filtered to the Export kind, but modified entries below are not;
            // they are matched by id instead, so only ids already in this group are updated.
            foreach (var auditLogEntry in ((PersistenceCatalogEventArgs)modelChangedEventArgs).NewEntitiesOfType<ArchiveAuditLogEntry>().Where(
                auditLogEntry => auditLogEntry.AuditLogEntryKind == AuditLogEntryMetadata.ArchiveAuditLogEntryKind.Export))
            {
                this.exportsNode.Children.Add(CreateExportNode(context, auditLogEntry));
            }

            NodeViewModel value;
            foreach (var auditLogEntry in ((PersistenceCatalogEventArgs)modelChangedEventArgs).ModifiedEntitiesOfType<ArchiveAuditLogEntry>())
            {
                // Modified entries that have no node in this group, such as report entries, are
                // skipped.
                if (!this.exportsNode.Children.TryGetValue(auditLogEntry.Id, out value))
                {
                    continue;
                }

                UpdateExportNode(value, auditLogEntry);
            }
        }

        /// <summary>
        /// Creates all nodes representing exported files.
        /// </summary>
        /// <param name="vmContext">The view model context context.</param>
        private void CreateAllExportNodes(DomainItemViewModelContext vmContext)
        {
            // The second argument here is false, while Clear() passes true twice; the two calls
            // use different clearing modes.
            this.exportsNode.Children.Clear(true, false);

            var auditLogEntries = vmContext.DocumentContext.QueryCache.ArchiveAuditLogEntries.Where(
                auditLogEntry => auditLogEntry.AuditLogEntryKind == AuditLogEntryMetadata.ArchiveAuditLogEntryKind.Export);
            foreach (var auditLogEntry in auditLogEntries)
            {
                this.exportsNode.Children.Add(CreateExportNode(vmContext, auditLogEntry));
            }
        }

        /// <summary>
        /// Updates audit log entries of kind report.
        /// </summary>
        /// <param name="context">The associated context.</param>
        /// <param name="modelChangedEventArgs">The event arguments describing the change to the model.</param>
        private void UpdateReports(DomainItemViewModelContext context, ModelChangedEventArgs modelChangedEventArgs)
        {
            foreach (var auditLogEntry in ((PersistenceCatalogEventArgs)modelChangedEventArgs).RemovedEntitiesOfType<ArchiveAuditLogEntry>())
            {
                this.reportsNode.Children.RemoveById(auditLogEntry.Id);
            }

            // This is the same scheme as UpdateExports, restricted to the Report kind.
            foreach (var auditLogEntry in ((PersistenceCatalogEventArgs)modelChangedEventArgs).NewEntitiesOfType<ArchiveAuditLogEntry>().Where(
                auditLogEntry => auditLogEntry.AuditLogEntryKind == AuditLogEntryMetadata.ArchiveAuditLogEntryKind.Report))
            {
                this.reportsNode.Children.Add(CreateReportNode(context, auditLogEntry));
            }

            NodeViewModel value;
            foreach (var auditLogEntry in ((PersistenceCatalogEventArgs)modelChangedEventArgs).ModifiedEntitiesOfType<ArchiveAuditLogEntry>())
            {
                if (!this.reportsNode.Children.TryGetValue(auditLogEntry.Id, out value))
                {
                    continue;
                }

                UpdateReportNode(value, auditLogEntry);
            }
        }

        /// <summary>
        /// Creates all nodes representing archived reports.
        /// </summary>
        /// <param name="context">The context.</param>
        private void CreateAllReportNode(DomainItemViewModelContext context)
        {
            this.reportsNode.Children.Clear(true, false);

            var auditLogEntries = context.DocumentContext.QueryCache.ArchiveAuditLogEntries.Where(
                auditLogEntry => auditLogEntry.AuditLogEntryKind == AuditLogEntryMetadata.ArchiveAuditLogEntryKind.Report);
            foreach (var auditLogEntry in auditLogEntries)
            {
                this.reportsNode.Children.Add(CreateReportNode(context, auditLogEntry));
            }
        }

        /// <summary>
        /// Updates the tree based on the specified model change.
        /// </summary>
        /// <param name="context">The view model context.</param>
        /// <param name="modelChangedEventArgs">The event arguments describing the change to the model.</param>
        private void UpdateTrees(DomainItemViewModelContext context, ModelChangedEventArgs modelChangedEventArgs)
        {
            // Events that touch no ArchiveAuditLogEntry are skipped, which avoids a full rebuild
            // on every model change. Reload is always false here, because CreateOrUpdateTrees
            // handles reloads before it calls this method.
            if (!modelChangedEventArgs.Reload
                && !((PersistenceCatalogEventArgs)modelChangedEventArgs).AnyChangesOfType<ArchiveAuditLogEntry>())
            {
                return;
            }

            // Instead of applying the removed, new and modified entries one by one, the whole
            // section is rebuilt into a throwaway builder and merged back in. That is why
            // UpdateExports and UpdateReports are not called from here. The live nodes are then
            // changed by the merger instead of being replaced, so the existing tree items stay
            // attached.
            var newTrees = new ArchiveTreeBuilder();
            // The context is wrapped in a new DomainItemViewModelContext, so the throwaway nodes
            // are built against their own context rather than the live one.
            newTrees.CreateTrees(new DomainItemViewModelContext(context));

            // The reports node is merged before the exports node, matching the order used in
            // CreateTrees.
            NavigatorTreeMerger.UpdateFrom(this.reportsNode, newTrees.reportsNode);
            NavigatorTreeMerger.UpdateFrom(this.exportsNode, newTrees.exportsNode);
            // Whether a group node is shown is checked again after the merge, because the merge
            // can empty a group or fill one that was empty.
            this.AddOrRemoveRootNode(this.reportsNode);
            this.AddOrRemoveRootNode(this.exportsNode);
        }
    }
}
