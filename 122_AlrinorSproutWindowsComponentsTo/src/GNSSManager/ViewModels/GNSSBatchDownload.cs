namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;

    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using NLog;
    using SevenZip;
    using Alrinor.Sprout.Service.Clients.SmartNet;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.ExceptionServices;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Threading.Tasks;

    internal sealed class GNSSBatchDownload
    {
        private static readonly Logger Logger;

        private static readonly Regex NavFileRegEx;

        private readonly List<DownloadItemBaseViewModel> downloadItems;

        private readonly IDocumentContext importContext;

        private readonly IEnumerable<Lazy<IDataImport>> importers;

        private readonly Object syncLock;

        static GNSSBatchDownload()
        {
            Logger = LogManager.GetCurrentClassLogger();
            NavFileRegEx = new Regex(
                @"\.\d{2}[nglp]$",
                RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        }

        internal GNSSBatchDownload(IEnumerable<DownloadItemBaseViewModel> downloadItems, IDocumentContext importContext)
        {
            this.downloadItems = new List<DownloadItemBaseViewModel>();
            importers = ServiceProvider.Current.GetExports<IDataImport>();
            syncLock = new object();
            this.importContext = importContext;
            this.downloadItems.AddRange(downloadItems);
        }

        public async Task StartAsync(CancellationToken token)
        {
            var itemsToImport = new List<ImportableItem>();
            Exception exception = null;

            try
            {
                try
                {
                    Logger.Info(string.Format("Starting the download of {0} items.", downloadItems.Count));

                    foreach (DownloadItemBaseViewModel downloadItem in downloadItems)
                    {
                        await downloadItem.DownloadAsync(token);
                        // The download may return normally after cancellation, so the token is
                        // checked again before decompressing.
                        token.ThrowIfCancellationRequested();

                        if (!downloadItem.IsDownloaded)
                        {
                            downloadItem.SetStatus(
                                Resources.GNSSDownloadManager_Status_NoData_Available,
                                Resources.GNSSDownloadManager_Status_NoData_Available);
                            continue;
                        }

                        try
                        {
                            List<string> files = await DecompressItem(downloadItem, token);

                            // An empty list means every archive was missing, empty or held only
                            // navigation files. This is reported as an error, not as "no data".
                            if (files == null || files.Count == 0)
                            {
                                downloadItem.SetStatus(
                                    Resources.GNSSDownloadManager_Status_Error,
                                    Resources.GNSSDownloadManager_Status_Error);
                                continue;
                            }

                            itemsToImport.Add(new ImportableItem(downloadItem, files));
                            // Leaves the last 10 percent of progress for the import step.
                            // SetStatusFromImportResult sets progress to 100.
                            downloadItem.DownloadProgress = 90;
                            downloadItem.SetStatus(Resources.Download_Status_WaitingForImport, string.Empty);
                        }
                        catch (Exception ex)
                        {
                            downloadItem.SetStatus(
                                Resources.GNSSDownloadManager_Status_Error_Decompressing,
                                Resources.GNSSDownloadManager_Status_Error_Decompressing);
                            Logger.Error(ex);
                        }
                    }

                    Logger.Info("Downloads completed, starting the import.");
                    token.ThrowIfCancellationRequested();

                    var manager = BusyManager.Instance;
                    using (BusyTicket busyTicket = manager.GetTicket(GetType(), "Start import"))
                    {
                        itemsToImport.ForEach(x => x.Item.SetStatus(Resources.Download_Status_Importing, string.Empty));
                        // Import runs off the UI thread while the busy ticket is held. The ticket
                        // is released once the import finishes or fails.
                        await Task.Run(() => this.ImportFiles(itemsToImport), token);
                    }
                }
                catch (OperationCanceledException)
                {
                    downloadItems.ForEach(item => item.SetStatus(Resources.RegionalData_Cancelled, string.Empty));
                }
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            // Deletes every downloaded archive except those from virtual RINEX items, plus any
            // ".tmp" file that came out of decompression. Any path that is itself one of an
            // importable item's decompressed files is kept, because after import it can be the
            // data source in the project.
            IEnumerable<string> filesToDelete = downloadItems
                .WhereNot(IsVirtualRinexDownloadItem)
                .SelectMany(x => x.DownloadedFilePaths)
                .Union(itemsToImport.SelectMany(x => x.DecompressedFilePaths.Where(f => f.EndsWith(".tmp"))))
                .WhereNot(p => itemsToImport.Exists(i => i.DecompressedFilePaths.Contains(p)));

            await Task.Run(
                () =>
                    {
                        foreach (string file in filesToDelete)
                        {
                            DeleteFile(file);
                        }
                    });

            if (exception != null)
            {
                ExceptionDispatchInfo.Capture(exception).Throw();
            }
        }

        private async Task<List<string>> DecompressItem(DownloadItemBaseViewModel item, CancellationToken token)
        {
            item.SetStatus(Resources.Download_Status_Decompressing, string.Empty);
            List<string> paths = new List<string>();

            Logger.Info($"The following files was downloaded : { item.DownloadPath }");
            Logger.Info($"The following files was downloaded : { item.DownloadedFilePaths.Count }");
            foreach (string file in item.DownloadedFilePaths)
            {
                List<string> unzippedFiles = await Task.Run(
                                                 () => UnzipFile(Path.Combine(item.DownloadPath, file)),
                                                 token);
                // A null result from UnzipFile means the file was missing or the archive was
                // empty. That file is skipped and the others are still added.
                if (unzippedFiles != null)
                {
                    paths.AddRange(unzippedFiles);
                }
            }

            return paths;
        }

        private void DeleteFile(string filePath)
        {
            try
            {
                File.Delete(filePath);
            }
            catch (Exception ex)
            {
                // A file that cannot be deleted is only logged, so one locked file does not stop
                // the rest of the cleanup or hide an import error.
                Logger.Error("Unable to delete the file {0}: {1}", filePath, ex.Message);
            }
        }

        private void FinalizeImport(List<ImportResult> importResults, bool assignControlPoints = false)
        {
            // The catalog is only completed in a project perspective, so the GNSS mode and control
            // point steps never run in a global perspective.
            if (importContext.Perspective is ProjectPerspective)
            {
                // Update the state of the catalog and alert any listeners
                ImportResult.CompleteImport(
                    importContext.Catalog,
                    null,
                    op =>
                        {
                            // The processing mode is set before the control points are assigned.
                            // Both steps run inside the completion callback, once the catalog
                            // state has been updated.
                            this.TryUpdateResultsState(importResults);
                            if (assignControlPoints)
                            {
                                this.FindAndAssignControlPoints(importResults);
                            }
                        },
                    OperationNotificationOptions.ShowChanges);
            }
        }

        private void TryUpdateResultsState(List<ImportResult> importResults)
        {
            var projectPerspective = importContext.Perspective as ProjectPerspective;
            if (projectPerspective == null || importResults == null || importResults.Count == 0)
            {
                return;
            }

            var gnssIntervals = new List<IObjectReference>();
            foreach (var result in importResults)
            {
                // Transient data sources are skipped because the query cache is looked up only for
                // sources that were persisted.
                if (result.DataSource != null && !result.DataSource.IsTransient())
                {
                    gnssIntervals.AddRange(
                        projectPerspective
                            .QueryCache.DataSourceToGNSSIntervals[result.DataSource].Where(
                                i => i.OccupationKind == OccupationKind.Static
                                     && projectPerspective.QueryCache.GNSSIntervalToGNSSInstrumentSetups[i].Any(s => s.VRSInfo != null))
                            .Select(ObjectReference.Create));
                }
            }

            if (gnssIntervals.Count > 0)
            {
                var parameter = new SetGNSSModeCommandParameter(
                    this.importContext,
                    ProcessingTool.GrafDown,
                    gnssIntervals.ToArray());
#if OTHER_DOMAIN_VERSION
                var command = ApplicationCommand.Create(CommandStrings.SetGNSSMode, true);
#endif
#if OTHER_DOMAIN_VERSION
                if (command.CanExecute(parameter))
                {
                    command.Execute(parameter);
                }
#endif
            }
        }

        private void FindAndAssignControlPoints(List<ImportResult> importResults)
        {
            var projectPerspective = this.importContext.Perspective as ProjectPerspective;
            var controlPointIntervals = new IdentitySet<GNSSInterval>();
            if (projectPerspective == null || importResults == null || importResults.Count <= 0)
            {
                return;
            }

            // Transient data sources are excluded. Every static interval from the remaining
            // sources is gathered, with each interval counted once.
            foreach (var importResult in importResults.Where(ir => !ir.DataSource.IsTransientNoThrow()))
            {
                var gnssIntervals = projectPerspective.QueryCache.DataSourceToGNSSIntervals[importResult.DataSource]?.Where(
                                        i => i.OccupationKind == OccupationKind.Static)
                                        .ToList();

                if (gnssIntervals != null && gnssIntervals.Count > 0)
                {
                    controlPointIntervals.AddRange(gnssIntervals);
                }
            }

            if (controlPointIntervals.Count == 0)
            {
                return;
            }

            var parameter = new GNSSIntervalParameters(
                this.importContext,
                controlPointIntervals.Select(ObjectProvider<IGNSSInterval>.TryCreate).WhereNotNull());
#if OTHER_DOMAIN_VERSION
            CommandProvider.Instance.ExecuteCommand(CommandStrings.FindMatchingMarksAndAssignControlPoints, parameter);
#endif
        }

        private IDataImport GetImporter(string dataFileName)
        {
            Lazy<IDataImport> importer;
            bool lockTaken = false;
            try
            {
                // Lookups can come from the import worker, and evaluating a Lazy importer for the
                // first time happens under this lock.
                Monitor.Enter(this.syncLock, ref lockTaken);

                importer = importers.FirstOrDefault(
                    im => im.Value.SupportedFileTypes.Any(ft => ft.IsMatch(dataFileName) && !ft.IsAllFilesFilter));
                if (importer?.Value != null)
                {
                    return importer.Value;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this.syncLock);
                }
            }

            Logger.Info($"Found the file for import : {Path.GetFileName(dataFileName)}");
            return null;
        }

        private IDataOptions GetOptions(IDataImport dataImporter)
        {
            string dataImporterName = dataImporter.Name;

            // These importer names get general options. Every other importer, including unknown
            // ones, gets RINEX options with interval merging.
            if (dataImporterName == "DBX" || dataImporterName == "SBF" || dataImporterName == "Alrinor Unicore")
            {
                return new GeneralImportOptions();
            }

            if (dataImporterName == "MDB")
            {
                return new MdbImportOptions { MergeIntervals = true };
            }

            if (dataImporterName == "Rinex")
            {
                return new RinexImportOptions { MergeIntervals = true };
            }

            return new RinexImportOptions { MergeIntervals = true };
        }

        private void ImportFiles(IEnumerable<ImportableItem> items)
        {
            if (this.importContext == null)
            {
                return;
            }

            var projectPerspective = this.importContext.Perspective as ProjectPerspective;
            var dataContext = projectPerspective != null
                                  ? DataContextFactory.FromProject(projectPerspective)
                                  : DataContextFactory.FromGlobal(this.importContext.Perspective as GlobalPerspective);

            var itemsToImport = new List<ImportableItem>();
            foreach (var item in items)
            {
                if (item.Item == null)
                {
                    item.SetStatusFromImportResult(null);
                    continue;
                }

                var itemKind = item.Item.Kind;
                // RINEX and Unicore downloads need a project. In a global perspective they are
                // reported as having no data imported.
                if (projectPerspective == null && (string.Equals(itemKind, "RinexDatafile") || string.Equals(itemKind, "UnicoreDatafile")))
                {
                    item.SetStatusFromImportResult(null);
                    continue;
                }

                itemsToImport.Add(item);
            }

            var importResults = this.ImportFiles(itemsToImport.SelectMany(i => i.DecompressedFilePaths), dataContext, projectPerspective != null)
                .ToList();

            // Update the state of the downloaded items
            for (int i = 0; i < itemsToImport.Count; i++)
            {
                var item = itemsToImport[i];
                // Results are collected per extension group and per file, not per item, so each
                // item is matched to a result by the filename of its data source. An item with
                // no matching result is shown as "no data imported".
                item.SetStatusFromImportResults(importResults.Where(r => r?.DataSource != null));
            }
        }

        private IEnumerable<ImportResult> ImportFiles(IEnumerable<string> fileList, DataContext dataContext,
            bool assignControlPoints = false)
        {
            // Files are grouped by extension and the importer is chosen from the first file of
            // each group. The other files in that group are assumed to use the same importer.
            var fileGroups = fileList.GroupBy(Path.GetExtension);

            var resultsToReturn = new List<ImportResult>();
            foreach (var fileGroup in fileGroups)
            {
                var dataFileName = fileGroup.FirstOrDefault();
                var importer = this.GetImporter(dataFileName);
                // A group that no importer supports is skipped without a result.
                if (importer == null)
                {
                    continue;
                }

                dataContext.Options = this.GetOptions(importer);
                // Batch importers take the whole group in one call. Other importers are called
                // once per file, and because this is evaluated lazily by AddRange, each call
                // happens here.
                resultsToReturn.AddRange(importer is IBatchDataImport ? ((IBatchDataImport)importer).Import(fileGroup, dataContext) : fileGroup.Select(file => (ImportResult)importer.Import(file, dataContext)));
            }

            this.FinalizeImport(resultsToReturn, assignControlPoints);
            return resultsToReturn;
        }

        private bool IsVirtualRinexDownloadItem(DownloadItemBaseViewModel itemBaseViewModel)
        {
            // Downloaded files of virtual RINEX items are kept out of cleanup.
            return (itemBaseViewModel as DownloadItemSmartNetViewModel)?.FileDetails.OfType<SmartNetVRinexResult>().Any() == true;
        }

        private List<string> UnzipFile(string filePath)
        {
            Logger.Info("Extracting datafiles from " + filePath + " ...");

            if (!File.Exists(filePath))
            {
                return null;
            }

            List<string> filePaths = new List<string>();
            try
            {
                using (SevenZipExtractor extractor = new SevenZipExtractor(filePath))
                {
                    string firstFileName = extractor.ArchiveFileNames.FirstOrDefault();
                    if (string.IsNullOrEmpty(firstFileName))
                    {
                        Logger.Error("There are no files in the archive");
                        return null;
                    }

                    string directory = Path.GetDirectoryName(filePath);

                    foreach (ArchiveFileInfo entry in extractor.ArchiveFileData)
                    {
                        // Entries that look like navigation files are skipped, e.g. "site1230.24n"
                        // or "site1230.24g": a dot, two digits, then n, g, l or p at the end, in
                        // any case.
                        if (entry.FileName != null && NavFileRegEx.IsMatch(entry.FileName))
                        {
                            continue;
                        }

                        // Entries with no name, and the lookup results text file, are written
                        // under the archive's own name without its extension, e.g. "abc.zip"
                        // becomes "abc".
                        string filenameToUse = !string.IsNullOrEmpty(entry.FileName) && !string.Equals("PreciseLookupResults.txt", entry.FileName, StringComparison.OrdinalIgnoreCase) ? entry.FileName : Path.GetFileNameWithoutExtension(filePath);
                        string outputFilePath = string.IsNullOrEmpty(directory)
                                                    ? filenameToUse
                                                    : Path.Combine(directory, filenameToUse);
                        // Only entries that resolve inside the archive's folder are written, so a
                        // name such as "..\x.obs" cannot place a file elsewhere.
                        if (!IsInsideDirectory(outputFilePath, directory))
                        {
                            Logger.Error("Skipping archive entry outside of the extraction folder: " + entry.FileName);
                            continue;
                        }

                        using (FileStream fileStream = new FileStream(outputFilePath, FileMode.Create))
                        {
#if OTHER_DOMAIN_VERSION
                            extractor.ExtractFile(entry.Index, fileStream);
#endif
                        }

                        Logger.Info("Completed extracting " + outputFilePath + " ...");

                        if (File.Exists(outputFilePath))
                        {
                            filePaths.Add(outputFilePath);
                        }
                    }
                }
            }
            catch (SevenZipException)
            {
                // Archive errors are rethrown unchanged so DecompressItem fails and StartAsync
                // marks the item with the decompression error status.
                throw;
            }
            catch (Exception)
            {
                try
                {
#if OTHER_DOMAIN_VERSION
                    SevenZip.Formats.FormatByFileName(filePath, false);
#endif
                }
                catch (System.Collections.Generic.KeyNotFoundException)
                {
                    // The file is not an archive format that SevenZip knows, so it is returned
                    // as-is for import. The outer catch only reaches this when extraction failed
                    // for a reason other than a SevenZipException.
                    filePaths.Add(filePath);
                    return new List<string>() { filePath };
                }

                throw;
            }

            return filePaths;
        }

        private static bool IsInsideDirectory(string path, string directory)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(directory) ? Directory.GetCurrentDirectory() : directory);
            // The trailing separator stops a sibling folder with a longer name, e.g. "C:\data2",
            // from matching the base "C:\data".
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private class ImportableItem
        {
            private readonly IEnumerable<string> decompressedFilePaths;

            private readonly DownloadItemBaseViewModel item;

            public ImportableItem(DownloadItemBaseViewModel item, IEnumerable<string> filePaths)
            {
                this.item = item;
                this.decompressedFilePaths = filePaths;
            }

            public IEnumerable<string> DecompressedFilePaths => this.decompressedFilePaths;

            public DownloadItemBaseViewModel Item => this.item;

            public void SetStatusFromImportResult(ImportResult result)
            {
                Item.DownloadProgress = 100;
                // The "no data" status is set first, so a null result leaves it as the final
                // status.
                Item.SetStatus(Resources.GNSSDownloadManager_Status_NoDataImported, Resources.GNSSDownloadManager_Status_NoDataImported);
                if (result == null)
                {
                    return;
                }

                string status = result.HasDataImported ? Resources.GNSSDownloadManager_Status_Imported : Resources.GNSSDownloadManager_Status_NoDataImported;
                Item.SetStatus(status, string.Empty);
            }

            public void SetStatusFromImportResults(IEnumerable<ImportResult> results)
            {
                this.Item.DownloadProgress = 100;
                // An item is matched to a result by the original filename of its data source,
                // ignoring case.
                var result = results?.FirstOrDefault(x => this.DecompressedFilePaths.Contains(x.DataSource.OriginalFilename, StringComparer.OrdinalIgnoreCase));
                if (result == null)
                {
                    Item.SetStatus(Resources.GNSSDownloadManager_Status_NoDataImported, Resources.GNSSDownloadManager_Status_NoDataImported);
                    return;
                }

                var status = result.HasDataImported ? Resources.GNSSDownloadManager_Status_Imported : Resources.GNSSDownloadManager_Status_NoDataImported;
                var details = result.HasDataImported ? string.Empty : Resources.GNSSDownloadManager_Status_NoDataImported;
                Item.SetStatus(status, details);
            }
        }
    }
}
