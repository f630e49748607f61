using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using static Alrinor.Sprout.Branding.Product;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Operations.Gnss;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Behaviors;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Components.Data.Views;
using Alrinor.Sprout.Windows.Components.Tools;
using Alrinor.Sprout.Workspace.Project;
using NLog;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Operations.Contracts;

namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// Import export manager
    /// </summary>
    public sealed partial class ImportExportManager : IImportExportManager
    {
        #region Fields

        private static readonly Lazy<ImportExportManager> InstanceField = new Lazy<ImportExportManager>(() => new ImportExportManager());
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly ISproutWindowManager windowsManager;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Constructor of the <see cref="ImportExportManager" />
        /// </summary>
        public ImportExportManager()
        {
            this.windowsManager = ServiceProvider.Current.GetExport<ISproutWindowManager>().Value;
        }

        private sealed partial class ImportItem
        {
            private readonly List<string> filenames;
            private readonly List<ProgressFileViewModel> progressFileViewModels;
            private readonly IDataImport dataImport;

            internal IDataImport DataImport
            {
                get
                {
                    return this.dataImport;
                }
            }

            internal IEnumerable<string> Filenames
            {
                get
                {
                    return this.filenames;
                }
            }

            internal IEnumerable<ProgressFileViewModel> ProgressFileViewModels
            {
                get
                {
                    return this.progressFileViewModels;
                }
            }

            internal void Add(string filename, ProgressFileViewModel progressFileViewModel)
            {
                this.filenames.Add(filename);
                this.progressFileViewModels.Add(progressFileViewModel);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the DefaultInstance
        /// </summary>
        public static ImportExportManager DefaultInstance
        {
            get
            {
                return ImportExportManager.InstanceField.Value;
            }
        }

        #endregion

        #region Public Methods and Operators

        public static async Task ImportFile(IEnumerable<string> files, ProgressViewModel progressViewModel)
        {
            var selectedFiles = new List<FileSystemItemViewModel>();
            var dependencyFiles = new HashSet<string>();

            var supportedImporters = ImporterDictionary.Instance.DataImporters.OfType<IDataImportFileFilter>();
            foreach (var supportedImporter in supportedImporters)
            {
                // Files that an importer claims as dependencies of another file are removed first,
                // so they are imported only through the file that owns them.
                dependencyFiles.AddRange(supportedImporter.FilterDependencyFiles(files));
            }

            foreach (var file in files.Where(f => !dependencyFiles.Contains(f)))
            {
                // Check if the file is actually a directory and not a file.
                if (File.GetAttributes(file).HasFlag(FileAttributes.Directory))
                {
                    continue;
                }

                var importer = ImporterDictionary.Instance.GetImporter(file);
                // The first importer registered for the path whose CheckFile reports support is
                // used. Files with no supporting importer, and directories, are skipped silently.
                var matches = importer?.FirstOrDefault(i => i.CheckFile(file).IsSupported);

                if (matches == null)
                {
                    continue;
                }

                var fileViewModel = new FileViewModel(new FileInfo(file), null, string.Empty, ImporterDictionary.Instance) { Import = true };
                fileViewModel.ImporterName = matches.Name;
                selectedFiles.Add(fileViewModel);
            }

            if (selectedFiles.Any())
            {
                // No options object is passed, so each item builds default options from its
                // importer. The default general options object decides whether a data source
                // report is shown.
                await ImportExportManager.ImportFiles(selectedFiles, null, progressViewModel, new GeneralImportOptionsViewModel());
            }
        }

        /// <summary>
        /// Checks if the dat is supported by sprout
        /// </summary>
        /// <param name="fullPath">
        /// The full path.
        /// </param>
        /// <returns>
        /// True if supported otherwise false
        /// </returns>
        public bool CanImport(string fullPath)
        {
            var importer = ImporterDictionary.Instance.GetImporter(fullPath);
            // A null importer lookup and an empty one both mean the path cannot be imported.
            return importer != null && importer.Any();
        }

        /// <summary>
        /// One entry point for all import paths into Sprout.
        /// </summary>
        /// <param name="importOrder">
        /// The import Order.
        /// </param>
        public void Import(IImportOrder importOrder)
        {
            if (importOrder == null)
            {
                throw new ArgumentNullException("importOrder");
            }

            var invalidImportResults = new ConcurrentBag<ImportResult>();
            var emptyImportResults = new ConcurrentBag<ImportResult>();
            var validImportResults = new ConcurrentBag<ImportResult>();
            var importerSource = new ImporterSource(importOrder.DataImporter);

            var vm = new ImportViewModel(
                importerSource,
                async (files, option, progressVm, generalImportOptionsViewModel) =>
                    {
                        Alrinor.Sprout.Windows.BusyTicket busyTicket = null;
                        try
                        {
                            busyTicket = BusyManager.Instance.GetTicket(typeof(ImportExportManager), "Import.Order", importOrder.BusyMessage);

                            foreach (var file in files.OfType<FileViewModel>())
                            {
                                IDataImport dataImport;

                                if (importerSource.TryGetImporterByName(file.ImporterName, out dataImport) == false)
                                {
                                    continue;
                                }

                                progressVm.Files.Add(new ProgressFileViewModel(file));

                                // Files are imported one after another in this dialog, and each
                                // result is sorted before the next file starts. A file whose
                                // importer name is not found is skipped and gets no progress row.
                                var importResult = await importOrder.DoImport(dataImport, file.FullName);

                                if (importResult.Exception != null)
                                {
                                    ImportExportManager.Logger.Error(importResult.Exception, "Data source import failed.");
                                    invalidImportResults.Add(importResult);
                                }
                                else if (importResult.HasDataImported)
                                {
                                    validImportResults.Add(importResult);
                                }
                                else
                                {
                                    emptyImportResults.Add(importResult);
                                }
                            }
                        }
                        finally
                        {
                            if (busyTicket != null)
                            {
                                busyTicket.Dispose();
                            }
                        }

                        var dataImportResult = new DataImportResult()
                        {
                            EmptyImportResults = emptyImportResults.ToList(),
                            InvalidImportResults = invalidImportResults.ToList(),
                            ValidImportResults = validImportResults.ToList()
                        };

                        var onImportedAction = importOrder.OnImportedAction;
                        if (onImportedAction != null)
                        {
                            // The callback is posted to the UI thread without awaiting, so it may
                            // run after the result has been returned to the dialog.
                            Execute.BeginOnUIThread(onImportedAction);
                        }

                        return dataImportResult;
                    });
            vm.DisplayName = importOrder.Title;
            vm.ShowOptions = false;

            if (!string.IsNullOrEmpty(importOrder.AllTypeDisplayName))
            {
                vm.AllTypeDisplayName = importOrder.AllTypeDisplayName;
            }

            Dictionary<string, object> settings;
            if (WindowPersistenceBehavior.TryGetSettings<ImportView>(out settings))
            {
                this.windowsManager.ShowRadWindow(vm, settings);
            }
            else
            {
                this.windowsManager.ShowRadWindow(vm);                
            }            
        }

        /// <summary>
        /// One entry point to export sprout projects.
        /// </summary>
        /// <param name="dataContext">Sprout model</param>
        /// <param name="references">Selected references</param>
        /// <param name="dataDialogOptions">Data dialog options</param>
        public void Export(DataContext dataContext, ICollection<IObjectReference> references, DataDialogOptions dataDialogOptions)
        {
            if (dataContext == null)
            {
                throw new ArgumentNullException("dataContext");
            }

            if (dataDialogOptions == null)
            {
                throw new ArgumentNullException("dataDialogOptions");
            }

            var exportViewModel = new ExportViewModel(dataContext, references, dataDialogOptions);

            Dictionary<string, object> settings;
            if (WindowPersistenceBehavior.TryGetSettings<ExportView>(out settings))
            {
                this.windowsManager.ShowRadWindow(exportViewModel, settings);
            }
            else
            {
                this.windowsManager.ShowRadWindow(exportViewModel);                
            }            
        }

        /// <summary>
        /// Opens the export dialog with given parameters.
        /// </summary>
        /// <param name="dataContext">Sprout model</param>
        /// <param name="references">Selected references</param>
        /// <param name="selectedDirectoryKey">SelectedDirectoryKey</param>
        public void OpenExport(DataContext dataContext, ICollection<IObjectReference> references, string selectedDirectoryKey)
        {
            if (dataContext == null)
            {
                throw new ArgumentNullException("dataContext");
            }

            var exportViewModel = new ExportViewModel(dataContext, references, selectedDirectoryKey);

            Dictionary<string, object> settings;
            if (WindowPersistenceBehavior.TryGetSettings<ExportView>(out settings))
            {
                this.windowsManager.ShowRadWindow(exportViewModel, settings);
            }
            else
            {
                this.windowsManager.ShowRadWindow(exportViewModel);                
            }            
        }

        /// <summary>
        /// One entry point to import sprout projects.
        /// </summary>
        public void OpenImport()
        {
            var vm = new ImportViewModel(
                ImporterDictionary.Instance,
                (files, option, progressVm, generalImportOptionsViewModel) =>
                ImportExportManager.ImportFiles(files, option, progressVm, generalImportOptionsViewModel));

            Dictionary<string, object> settings;
            if (WindowPersistenceBehavior.TryGetSettings<ImportView>(out settings))
            {
                this.windowsManager.ShowRadWindow(vm, settings);
            }
            else
            {
                this.windowsManager.ShowRadWindow(vm);                
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// None and any value not listed map to Informational, so the dialog is never left without
        /// a kind.
        /// </summary>
        internal static TaskDialogKind ToTaskDialogKind(DataAuditInfoLevel dataAuditInfoLevel)
        {
            switch (dataAuditInfoLevel)
            {
                case DataAuditInfoLevel.Undefined:
                case DataAuditInfoLevel.Info:
                    return TaskDialogKind.Info;
                case DataAuditInfoLevel.Warning:
                    return TaskDialogKind.Warning;
                case DataAuditInfoLevel.Error:
                    return TaskDialogKind.Error;
                default:
                    return TaskDialogKind.Info;
            }
        }

        private static void ApplyPostImportSettings(object documentContext, IEnumerable<IDataSource> dataSources)
        {
            var context = (IDocumentContext)documentContext;
            // Only the three GNSS data formats listed here take part. For any other import, or an
            // empty or null source list, the method does nothing.
            var gnssDataSources = dataSources?.Where(ds => ds.DataFormat == DataFormatNames.Alrinor_SwissPro_DataSource ||
                    ds.DataFormat == DataFormatNames.RTCM_Data_Source || ds.DataFormat == DataFormatNames.Alrinor_GSI_GNSS_Observations).ToList();

            if (gnssDataSources?.Count > 0)
            {
                // Dual processing is tried first and single processing second. When neither
                // feature can be checked out, both post-processing and the automatic solutions are
                // skipped.
                if (!LicenseMonitor.Instance.TryCheckOut(Features.Processing_GNSS_Dual) &&
                 !LicenseMonitor.Instance.TryCheckOut(Features.Processing_GNSS_Single))
                {
                    return;
                }

                var settings = context.GNSSSettings.Current;

                // Post Processing
                if (settings.ProcessNavigatedTracksAfterImport)
                {
                    // The settings are cloned so that overriding the store and switch flags for
                    // this single run never changes the project's current GNSS settings.
                    settings = settings.Clone();
                    settings.StoreFixedResultsImmediately = true;
                    settings.SwitchToResultsAfterProcessing = false;
                    settings.StoreResultFilter = StoreProcessingResultFilter.Fixed | StoreProcessingResultFilter.Kinematic | StoreProcessingResultFilter.Undefined;

                    var solutions = new GNSSProcessingConfiguration();
                    foreach (var gnssDataSource in gnssDataSources)
                    {
                        // A track qualifies only if it has observations, belongs to one of the
                        // imported sources, and has at least one interval with an undefined
                        // occupation kind.
                        foreach (var track in context.QueryCache.GNSSTracks.Where(t => t.Observations != null &&
                            t.DataSource.IsIdentical(gnssDataSource) &&
                            context.QueryCache.GNSSTrackToGNSSIntervals[t].Any(i => i.OccupationKind == OccupationKind.Unknown)))
                        {
                            solutions.ProcessingSelection.Add(track.Id, ProcessingTool.PostProcessing);
                        }
                    }

                    // The processing operation is queued only when at least one track was
                    // selected.
                    if (solutions.ProcessingSelection.Count > 0)
                    {
                        settings.ProcessingConfiguration = solutions;
                        var operationsCatalog = context.Catalog.History;
                        var op = new ProcessGNSSBaselineOperation(settings, new Lazy<ITransformationSetProvider>(() => context.Perspective.TransformationSetProvider));
                        // Feedback is suppressed so that the automatic processing after import
                        // runs without user notification, and the operation goes through the
                        // history catalog.
                        op.SuppressFeedback = true;
                        operationsCatalog.Do(op);
                    }
                }

                // Automatic solutions
                var evaluatedGNSSSettings = context.GNSSSettings.GetWritableSettings();
                if (evaluatedGNSSSettings.SetAsAutomaticAfterImport)
                {
                    if (evaluatedGNSSSettings.ProcessingConfiguration == null)
                    {
                        evaluatedGNSSSettings.ProcessingConfiguration = new GNSSProcessingConfiguration();
                    }

                    var processingSelection = evaluatedGNSSSettings.ProcessingConfiguration.ProcessingSelection;

                    var isModified = false;
                    foreach (var gnssDataSource in gnssDataSources)
                    {
                        // Tracks already in the selection are excluded, and so are intervals
                        // already in it. TryAdd also leaves any existing entry unchanged, so
                        // running this again on the same data adds nothing. Note that the keys are
                        // interval ids, while the earlier filter checks track ids.
                        foreach (var interval in context.QueryCache.GNSSTracks.Where(t => t.Observations != null && t.DataSource.IsIdentical(gnssDataSource) && !processingSelection.ContainsKey(t.Id)).SelectMany(t => context.QueryCache.GNSSTrackToGNSSIntervals[t].Where(i => !processingSelection.ContainsKey(i.Id))))
                        {
                            processingSelection.TryAdd(interval.Id, ProcessingTool.Kinematic);
                            isModified = true;
                        }
                    }

                    // The settings are written back only when at least one interval was added, so
                    // a repeated import does not create a redundant update.
                    if (isModified)
                    {
                        context.GNSSSettings.Update(evaluatedGNSSSettings);
                    }
                }
            }
        }

        /// <summary>
        /// The two parameters are typed as object and cast straight back, so passing anything other
        /// than an ImportItem and an IDataOptions or null throws InvalidCastException. When no
        /// options are given, default options are built from the importer and the first file name
        /// only.
        /// </summary>
        private static IEnumerable<ImportResult> DoImport(object importItem, object options)
        {
            // Convert generic arguments
            var importTaskItem = (ImportItem)importItem;
            var importResults = new ConcurrentBag<ImportResult>();

            // Create the Import Context
            var importContext = DataContextFactory.FromProject((ProjectPerspective)ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.GetProjectDocumentContext().Perspective);
            importContext.Options = (IDataOptions)options ?? OptionViewModelFactory.NewImportDataOptions(importTaskItem.DataImport, importTaskItem.Filenames.FirstOrDefault());

            var batchDataImport = importTaskItem.DataImport as IBatchDataImport;
            // The batch path is taken only when there are at least two files. A batch importer
            // with a single file goes through the per-file loop.
            if (batchDataImport != null && importTaskItem.Filenames.Count() > 1)
            {
                try
                {
                    if (importTaskItem.DataImport.SupportsMultithreading)
                    {
                        foreach (var importResult in batchDataImport.Import(importTaskItem.Filenames, importContext))
                        {
                            importResults.Add(importResult);
                        }
                    }
                    else
                    {
                        // An importer that cannot run concurrently is serialised through a lock
                        // object obtained from its name. Two items of the same non-thread-safe
                        // connector, possibly in different imports, therefore never run at the
                        // same time.
                        var syncRoot = DataConnectorSyncRoots.GetSyncRootForConnector(importTaskItem.DataImport.Name);
                        lock (syncRoot)
                        {
                            foreach (var importResult in batchDataImport.Import(importTaskItem.Filenames, importContext))
                            {
                                importResults.Add(importResult);
                            }
                        }
                    }
                }
                catch (OutOfMemoryException ex)
                {
                    // Since a batch import takes the union of all files, it is sometimes difficult to determine which file caused the exception.
                    Logger.Error(ex, "Resource problem in data source import. Some files are corrupted or not supported.", string.Join(",", importTaskItem.Filenames));
                 }
            }
            else
            {
                foreach (var filename in importTaskItem.Filenames)
                {
                    try
                    {
                        if (importTaskItem.DataImport.SupportsMultithreading)
                        {
                            importResults.Add(importTaskItem.DataImport.Import(filename, importContext));
                        }
                        else
                        {
                            var syncRoot = DataConnectorSyncRoots.GetSyncRootForConnector(importTaskItem.DataImport.Name);
                            lock (syncRoot)
                            {
                                importResults.Add(importTaskItem.DataImport.Import(filename, importContext));
                            }
                        }
                    }
                    catch (OutOfMemoryException ex)
                    {
                        Logger.Error(ex, "Resource problem in data source import. Some files are corrupted or not supported.", filename);
                    }
                }
            }

            // The files are marked completed on the UI thread without awaiting, so the progress
            // rows may update after the results are returned. The method marks them even for files
            // whose import threw an OutOfMemoryException.
            Execute.OnUIThreadAsync(() => importTaskItem.ProgressFileViewModels.ToList().ForEach(progressFileViewModel => progressFileViewModel.MarkCompleted()));

            return importResults;
        }

        private static string GetCustomizedErrorMessage(object importResult)
        {
            var importer = ((ImportResult)importResult).DataSource?.DataFormat;
            if (string.IsNullOrEmpty(importer))
            {
                return string.Empty;
            }

            // These formats are all read through the LAS reader type, so the customised message is
            // produced only when the exception was thrown by a method of that reader or of a type
            // it derives from.
            if (importer == "ASPRS User-Defined" || importer == "OBJ" || importer == "PLY" || importer == "POD")
            {
#if OTHER_DOMAIN_VERSION
                return GetCustomizedErrorMessage(importResult, typeof(Pcv.LasReader));
#endif
            }

            if (importer == "ASPRS LAS")
            {
                // For ASPRS LAS, only a NotSupportedException adds the hardware message. Any other
                // LAS failure falls back to showing just the file name.
                if (((ImportResult)importResult).Exception is NotSupportedException)
                {
                    return Resources.Data_Import_LAS_Hardware_Message + ((ImportResult)importResult).Exception.Message;
                }

                return string.Empty;
            }

            if (importer == "E57")
            {
                if (((ImportResult)importResult).Exception is ApplicationException)
                {
                    return string.Concat(Resources.E57_Corrupted_Exception, ((ImportResult)importResult).Exception.Message);
                }

                return string.Empty;
            }

            return string.Empty;
        }

        private static string GetCustomizedErrorMessage(object importResult, Type declaringType)
        {
            var exception = ((ImportResult)importResult).Exception;
            // TargetSite is null for exceptions that were never thrown, so such an exception gets
            // no customised message.
            if (exception?.TargetSite != null && exception.TargetSite.DeclaringType.IsAssignableFrom(declaringType))
            {
                return String.Format(CultureInfo.CurrentCulture, Resources.Data_Import_CustomizedErrorMessage, exception.Message, exception.InnerException?.Message ?? string.Empty);
            }

            return string.Empty;
        }

        private static async Task<DataImportResult> ImportFiles(List<FileSystemItemViewModel> selectedFiles, object importOptions, object progressViewModel, object generalImportOptionsViewModel)
        {
            var options = (IDataOptions)importOptions;
            var invalidImportResults = new ConcurrentBag<ImportResult>();
            var emptyImportResults = new ConcurrentBag<ImportResult>();
            var validImportResults = new ConcurrentBag<ImportResult>();

            Alrinor.Sprout.Windows.BusyTicket busyTicket = null;
            try
            {
                busyTicket = BusyManager.Instance.GetTicket(typeof(ImportExportManager), "Import.Selected.Files", Resources.BusyIndicator_ImportingData);

                var importItems = new List<ImportItem>();

                var list = new List<ProgressFileViewModel>(selectedFiles.Count);

                foreach (var file in selectedFiles.OfType<FileViewModel>())
                {
                    IDataImport dataImport;
                    
                    // The cast assumes the shared dictionary instance is an ImporterSource; if it
                    // is not, the cast throws here and the busy ticket is released by the finally
                    // block. A file whose importer name is unknown is logged and skipped, so it
                    // never appears in the progress list or in any result bucket.
                    if (((Alrinor.Sprout.Data.ImporterSource)ImporterDictionary.Instance).TryGetImporterByName(
                            file.ImporterName,
                            out dataImport) == false)
                    {
                        ImportExportManager.Logger.Error(
                            CultureInfo.InvariantCulture,
                            Resources.ImporterNotFound,
                            file.ImporterName);

                        continue;
                    }

                    var progressFileViewModel = new ProgressFileViewModel(file);
                    list.Add(progressFileViewModel);

                    // if this data connector is a special "batch" connector, batch all items together
                    if (importItems.Count > 0)
                    {
                        var batchDataImport = dataImport as IBatchDataImport;
                        if (batchDataImport != null)
                        {
                            var importItem = importItems.FirstOrDefault(i => i.DataImport == batchDataImport);

                            if (importItem != null)
                            {
                                importItem.Add(file.FullName, progressFileViewModel);
                                continue;
                            }
                        }
                    }

                    // A new item is created for the first file of each importer, and for every
                    // file of a non-batch importer, so the number of tasks equals the number of
                    // items, not the number of files.
                    importItems.Add(new ImportItem(dataImport, file.FullName, progressFileViewModel));
                }

                // The progress view model is optional; when it is null, the progress entries are
                // still created but never shown.
                if (progressViewModel != null)
                {
                    ((ProgressViewModel)progressViewModel).Files.AddRange(list);
                }

                var tasks = new List<Task>();

                foreach (var importTaskItem in importItems)
                {
                    var task = new Task(() =>
                    {
                        // Each import item runs as its own task on the thread pool, so the results
                        // of different items arrive concurrently; the concurrent bags let them be
                        // sorted without a lock. An exception wins over an empty result, so a
                        // failed import is always reported as failed even if it also imported
                        // nothing.
                        foreach (var dataImportResult in DoImport(importTaskItem, options))
                        {
                            if (dataImportResult.Exception != null)
                            {
                                invalidImportResults.Add(dataImportResult);
                            }
                            else if (!dataImportResult.HasDataImported)
                            {
                                emptyImportResults.Add(dataImportResult);
                            }
                            else
                            {
                                validImportResults.Add(dataImportResult);
                            }
                        }
                    });
                    // The error logging continuation is attached before the task is started, so an
                    // exception thrown by DoImport is logged. The same exception also surfaces
                    // through Task.WhenAll below, where it leaves this method after the finally
                    // block.
                    task.ContinueWithErrorLogging();
                    tasks.Add(task);
                    task.Start(TaskScheduler.Default);
                }

                // The busy ticket stays held until every task has finished or faulted. The finally
                // block releases it even when WhenAll throws.
                await Task.WhenAll(tasks);
            }
            finally
            {
                if (busyTicket != null)
                {
                    busyTicket.Dispose();
                }
            }

            var result = new DataImportResult()
                             {
                                 EmptyImportResults = emptyImportResults.ToList(),
                                 InvalidImportResults = invalidImportResults.ToList(),
                                 ValidImportResults = validImportResults.ToList()
                             };

            // The dialog and the telemetry always see the full result, including empty and invalid
            // entries, before any data is committed to the project.
            ShowDataAuditInfo(result);
            TrackTelemetry(result);

            if (validImportResults.Any())
            {
                // Data sources are gathered from the top-level results and from their aggregated
                // child results, and null sources are dropped. If nothing is left, CompleteImport
                // is not called and no post-processing or report runs.
                var dataSources = new List<IDataSource>();
                foreach (var validImportResult in validImportResults)
                {
                    dataSources.AddIfNotNull(validImportResult.DataSource);

                    if (validImportResult.AggregatedImportResults != null)
                    {
                        foreach (var aggregatedImportResult in validImportResult.AggregatedImportResults)
                        {
                            dataSources.AddIfNotNull(aggregatedImportResult.DataSource);
                        }
                    }
                }

                if (dataSources.Count > 0)
                {
                    var documentContext = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.GetProjectDocumentContext();
                    ImportResult.CompleteImport(
                        documentContext.Catalog,
                        dataSources,
                        op =>
                            {
                                // The post-import settings and the report run in the completion
                                // callback, after the catalog operation that adds the sources.
                                // This order matters because ApplyPostImportSettings queries the
                                // tracks of those sources through the query cache.
                                ImportExportManager.ApplyPostImportSettings(documentContext, dataSources);
                                ImportExportManager.ShowDataSourceReport(generalImportOptionsViewModel, documentContext, validImportResults);
                            },
                        OperationNotificationOptions.None);
                }
            }

            return result;
        }

        private static void ShowDataAuditInfo(object dataImportResult)
        {
            var importResults = (DataImportResult)dataImportResult;

            // Each empty or invalid result contributes one formatted file-name line, whose format
            // is taken from the resources. A null data source still adds a line, formatted with a
            // null name.
            var emptyMessage = importResults.EmptyImportResults.Aggregate(
                string.Empty,
                (current, r) => current
                                + string.Format(
                                    CultureInfo.CurrentCulture,
                                    Resources.Data_Import_Wizard_ErrorList_FileName,
                                    r.DataSource?.OriginalFilename));

            var invalidMessage = importResults.InvalidImportResults.Aggregate(
                string.Empty,
                (current, r) => current
                                + string.Format(
                                    CultureInfo.CurrentCulture,
                                    Resources.Data_Import_Wizard_ErrorList_FileName,
                                    r.DataSource?.OriginalFilename)
                                + GetCustomizedErrorMessage(r));

            var message = string.Empty;
            var dataAuditInfoLevel = DataAuditInfoLevel.Undefined;
            StringBuilder sb = null;

            foreach (var result in importResults.EmptyImportResults.Concat(
                importResults.InvalidImportResults).Concat(
                    importResults.ValidImportResults))
            {
                if (result.DataAuditInfos == null || result.DataAuditInfos.Count == 0)
                {
                    continue;
                }

                // Identical audit descriptions within a single result are shown once. Duplicates
                // across different results are still repeated.
                var auditMessages = new HashSet<string>();
                foreach (var dataAuditInfo in result.DataAuditInfos)
                {
                    auditMessages.Add(dataAuditInfo.Description);

                    // The dialog kind follows the most severe audit level found across all
                    // results, including the valid ones.
                    if (dataAuditInfo.Level > dataAuditInfoLevel)
                    {
                        dataAuditInfoLevel = dataAuditInfo.Level;
                    }
                }

                foreach (var auditMessage in auditMessages)
                {
                    if (sb == null)
                    {
                        sb = new StringBuilder();
                    }

                    sb.AppendLine(auditMessage ?? "");
                }
            }

            var kind = ToTaskDialogKind(dataAuditInfoLevel);

            if (!string.IsNullOrEmpty(emptyMessage)
                || !string.IsNullOrEmpty(invalidMessage))
            {
                message = string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.Data_Import_Wizard_CustomizedErrorMessage,
                    !string.IsNullOrEmpty(emptyMessage) ? Resources.Data_Import_NoDataInfo : string.Empty,
                    !string.IsNullOrEmpty(emptyMessage) ? emptyMessage : string.Empty,
                    !string.IsNullOrEmpty(emptyMessage) && !string.IsNullOrEmpty(invalidMessage)
                        ? Environment.NewLine + Environment.NewLine
                        : string.Empty,
                    !string.IsNullOrEmpty(invalidMessage) ? Resources.Data_Import_ExceptionDataInfo : string.Empty,
                    !string.IsNullOrEmpty(invalidMessage) ? invalidMessage : string.Empty);

                // Any failed file forces an Error dialog, whatever the audit levels were.
                if (!string.IsNullOrEmpty(invalidMessage))
                {
                    kind = TaskDialogKind.Error;
                }
            }

            // When there are file lines, the audit text moves into the dialog details. Otherwise
            // the audit text itself becomes the message and the details stay empty. If both are
            // empty, no dialog is shown.
            if (string.IsNullOrEmpty(message) && sb != null)
            {
                message = sb.ToString();
                sb = null;
            }

            if (!string.IsNullOrEmpty(message))
            {
                var parameters = new TaskDialogParameters
                {
                    Message = message,
                    Kind = kind,
                    Details = sb != null ? sb.ToString() : null
                };

                TaskDialog.Show(parameters);
            }
        }

        private static void ShowDataSourceReport(object generalImportOptionsViewModel, object documentContext, IEnumerable<ImportResult> importedResults)
        {
            var generalImportOptionsViewModelValue = (GeneralImportOptionsViewModel)generalImportOptionsViewModel;
            if (generalImportOptionsViewModelValue != null)
            {
                if (generalImportOptionsViewModelValue.ShowDataSourceReport)
                {
                    Execute.OnUIThreadAsync(() =>
                        {
                            var context = (IDocumentContext)documentContext;

                            // The report command is executed on the UI thread and only if
                            // CanExecute accepts the parameter. A null options view model, or one
                            // with the report option turned off, shows nothing.
                            ICommand command = ApplicationCommand.Create("OpenDataSourceReport", true);
                            var commandParameter =
                                CommandParametersFactory.NewDataSourceReportCommandParameter(
                                    context,
                                    generalImportOptionsViewModelValue.SelectedReportDescription.Name,
                                    importedResults.Select(ir => ir.DataSource));
                            if (command.CanExecute(commandParameter))
                            {
                                command.Execute(commandParameter);
                            }
                        });
                }
            }
        }

        private static void TrackTelemetry(object result)
        {
            var dataImportResult = (DataImportResult)result;

            // Invalid results are logged, and an AggregateException is also logged per inner
            // exception and sent flattened to telemetry. The feature is tracked under the same
            // "EmptyImport" name that the empty results use below.
            foreach (var importResult in dataImportResult.InvalidImportResults)
            {
                ImportExportManager.Logger.Error(importResult.Exception, "dataImportResult.Exception");

                var aggregateException = importResult.Exception as AggregateException;
                if (aggregateException != null)
                {
                    foreach (var exception in aggregateException.InnerExceptions)
                    {
                        ImportExportManager.Logger.Error(exception, "dataImportResult.Exception");
                    }

                    TelemetryClient.Instance.TrackException(aggregateException.Flatten());
                }

                TelemetryClient.Instance.TrackFeature(
                    "DataSourceImport",
                    "EmptyImport",
                    new Dictionary<string, string>
                    {
                        {
                            "FileExtension",
                            importResult == null || importResult.DataSource == null ? null : importResult.DataSource.DataFormat
                        },
                        {
                            "Plugin version",
                            importResult == null || importResult.DataSource == null ? null : importResult.DataSource.Version.VersionText
                        }
                    });
            }

            foreach (var importResult in dataImportResult.EmptyImportResults)
            {
                TelemetryClient.Instance.TrackFeature(
                    "DataSourceImport",
                    "EmptyImport",
                    new Dictionary<string, string>
                    {
                        {
                            "FileExtension",
                            importResult == null || importResult.DataSource == null ? null : importResult.DataSource.DataFormat
                        },
                        {
                            "Plugin version",
                            importResult == null || importResult.DataSource == null ? null : importResult.DataSource.Version.VersionText
                        }
                    });
            }
        }

        #endregion
    }
}
