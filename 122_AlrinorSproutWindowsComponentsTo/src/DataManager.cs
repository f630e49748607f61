/*
 * Shows an open-file picker for data imports, remembers the last chosen file per cache key,
 * matches the chosen file or files to an importer, and reports import audit results in task
 * dialogs. Import and TryImportMultiple build picker filters from the importers' supported file
 * types. They preselect the cached file if it still exists on disk. Once the dialog succeeds and
 * every check passes, they store the path back into UserFileSystemCache and run the caller's
 * import callback. TryImport follows the same flow with caller-supplied filters and no importer
 * matching. ShowDataAuditInfo turns an ImportResult into a message and dialog kind and returns
 * whether the caller should proceed.
 */
namespace Alrinor.Sprout.Windows.Components.Tools
{
    using Application = System.Windows.Application;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using Caliburn.Micro;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Utility.Caching;
    using Alrinor.Sprout.Windows.Controls.Telerik;
    using Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree;
    using Alrinor.Sprout.Windows.UserControls.TaskDialog;
    using ExtensionFilter = Alrinor.Sprout.Windows.Controls.Telerik.ExtensionFilter;

    /// <summary>
    /// Holds only static members, so callers use it directly without creating an instance.
    /// </summary>
    internal abstract class DataManager
    {
        #region Methods

        /// <summary>
        /// Returns null when the dialog is cancelled, the file no longer exists, no importer
        /// matches, or the path has no extension; otherwise returns whatever importAction produces.
        /// selectedFileName is filled as soon as the chosen file is confirmed to exist, so it can
        /// be set even when null is returned afterwards.
        /// </summary>
        internal static ImportResult Import(
            ICollection<IDataImport> dataImporters, 
            Func<string, IDataImport, ImportResult> importAction, 
            string fileSystemTreeCustomizerKey, 
            string displayNameAllFileTypes, 
            string userCacheKey, 
            out string selectedFileName, 
            object viewModel = null, 
            DependencyObject view = null)
        {
            // The out parameter must be assigned before any early return; an empty string tells
            // the caller no file was accepted.
            selectedFileName = string.Empty;

            var filePicker = new OpenFileLocationPicker
            {
                FileSystemTreeCustomizer =
                    new FileSystemTreeCustomizer(fileSystemTreeCustomizerKey),
                ActionButtonText =
                    Properties.Resources.Import,
                ShowHiddenFolders = true
            };

            // The combined filter accepts a file if any supported type of any importer matches it.
            // With a single importer it is skipped because it would only duplicate that importer's
            // own filters.
            if (dataImporters.Count > 1)
            {
                filePicker.ExtensionFilters.Add(new ExtensionFilter(displayNameAllFileTypes, f => dataImporters.SelectMany(i => i.SupportedFileTypes).Any(s => s.IsMatch(f)), null));
            }

            foreach (var dataImporter in dataImporters)
            {
                foreach (var supportedExtension in dataImporter.SupportedFileTypes)
                {
                    // Each supported file type gets its own filter, and its extensions become
                    // wildcard patterns, e.g. ".csv" becomes "*.csv".
                    filePicker.ExtensionFilters.Add(new ExtensionFilter(supportedExtension.DisplayName, ft => supportedExtension.IsMatch(ft), supportedExtension.Extensions.Select(e => "*" + e).ToArray()));
                }
            }

            var cache = UserFileSystemCache.Default;
            var value = cache.Get(userCacheKey) as string;

            // A remembered path whose file has since been deleted is ignored, so the picker never
            // starts on a missing file.
            if (value != null && System.IO.File.Exists(value))
            {
                filePicker.SelectedFile = value;
            }

            // The optional view is bound to the view model through Caliburn.Micro and shown inside
            // the picker, but only when it is a Control; any other view is dropped.
            if (viewModel != null)
            {
                if (view is System.Windows.Controls.Control)
                {
                    ViewModelBinder.Bind(viewModel, view, null);
                    filePicker.SpecialAreaControl = (System.Windows.Controls.Control)view;
                }
            }

            FeedbackProvider.AttachFeedback(filePicker);

            // ShowDialog returns a nullable bool, so both false and null count as cancel. The view
            // model is passed as a feedback provider only when it implements
            // IUserFeedbackResultProvider; otherwise the cast yields null.
            if (filePicker.ShowDialog(Application.Current.MainWindow, viewModel as IUserFeedbackResultProvider) != true)
            {
                return null;
            }

            if (!System.IO.File.Exists(filePicker.SelectedFile))
            {
                return null;
            }
            else
            {
                selectedFileName = filePicker.SelectedFile;
            }

            var extension = System.IO.Path.GetExtension(filePicker.SelectedFile);
            if (extension == null)
            {
                return null;
            }

            // Matching uses only the file name. When several importers match, the first one in
            // collection order wins.
            var dataImport = dataImporters.FirstOrDefault(i => i.SupportedFileTypes.Any(ft => ft.IsMatch(System.IO.Path.GetFileName(filePicker.SelectedFile))));

            if (dataImport == null)
            {
                return null;
            }

            // The path is remembered only after an importer matched, so a rejected pick does not
            // overwrite the previous entry.
            cache.Set(userCacheKey, filePicker.SelectedFile, UserFileSystemCache.InfiniteAbsoluteExpiration);

            return importAction(filePicker.SelectedFile, dataImport);
        }

        internal static void NotifyEmptyImport(string file)
        {
            TaskDialog.ShowInfo(string.Format(CultureInfo.CurrentCulture, Properties.Resources.Data_Import_NoDataInfo_0, file));
        }

        /// <summary>
        /// Returns true when there is nothing to show or the user confirms the dialog. Returns
        /// false when the dialog kind is Error or the user picks another result.
        /// </summary>
        internal static bool ShowDataAuditInfo(ImportResult importResult)
        {
            if (importResult == null)
            {
                throw new ArgumentNullException("importResult");
            }

            string noDataMessage = null;
            if (!importResult.HasDataImported)
            {
                noDataMessage = string.Format(CultureInfo.CurrentCulture, Properties.Resources.Data_Import_NoDataInfo_0, importResult.DataSource?.OriginalFilename);
            }

            string failedMessage = null;
            if (importResult.Exception != null)
            {
                failedMessage = string.Format(CultureInfo.CurrentCulture, Properties.Resources.Data_Import_NoDataInfo_0, importResult.DataSource?.OriginalFilename);
            }

            var content = string.Empty;
            var dataAuditInfoLevel = DataAuditInfoLevel.Success;
            StringBuilder details = null;
            // The set collapses repeated descriptions, so each text appears once. The level rises
            // to the most severe value seen, e.g. Info followed by Warning gives Warning.
            var diagnosticMessages = new HashSet<string>();
            if (importResult.DataAuditInfos != null && importResult.DataAuditInfos.Count > 0)
            {
                foreach (var dataAuditInfo in importResult.DataAuditInfos)
                {
                    diagnosticMessages.Add(dataAuditInfo.Description);
                    if (dataAuditInfo.Level > dataAuditInfoLevel)
                    {
                        dataAuditInfoLevel = dataAuditInfo.Level;
                    }
                }

                foreach (var diagnosticMessage in diagnosticMessages)
                {
                    if (details == null)
                    {
                        details = new StringBuilder();
                    }

                    // A null description becomes an empty line instead of failing.
                    details.AppendLine(diagnosticMessage ?? string.Empty);
                }
            }

            var kind = ToTaskDialogKind(dataAuditInfoLevel);
            // A failure message takes precedence over the no-data message and forces the Error
            // kind. A no-data message alone keeps the kind derived from the audit level.
            if (!string.IsNullOrEmpty(noDataMessage) || !string.IsNullOrEmpty(failedMessage))
            {
                content = string.IsNullOrEmpty(failedMessage) ? noDataMessage : failedMessage;
                if (!string.IsNullOrEmpty(failedMessage))
                {
                    kind = TaskDialogKind.Error;
                }
            }

            // When there is no headline message, the collected details become the main message and
            // are cleared so they are not shown twice.
            if (string.IsNullOrEmpty(content) && details != null)
            {
                content = details.ToString();
                details = null;
            }

            // Nothing to report, so the import counts as accepted without showing a dialog.
            if (string.IsNullOrEmpty(content))
            {
                return true;
            }

            var parms = new TaskDialogParameters { Message = content, Details = details != null ? details.ToString() : null, Kind = kind };
            var result = TaskDialog.Show(parms);
            // An error dialog always yields false, whatever button closed it.
            if (kind == TaskDialogKind.Error)
            {
                return false;
            }

            if (result == TaskDialogResult.Ok)
            {
                return true;
            }

            if (result == TaskDialogResult.Yes)
            {
                return true;
            }

            // Ok, Yes and Close count as acceptance; any other result yields false.
            return result == TaskDialogResult.Close;
        }

        /// <summary>
        /// Returns false when the dialog is cancelled or the chosen file is gone; otherwise returns
        /// the result of importAction.
        /// </summary>
        internal static bool TryImport(
            Func<string, bool> importAction, 
            IList<ExtensionFilter> extensionFilters, 
            string fileSystemTreeCustomizerKey, 
            string userCacheKey)
        {
            var filePicker = new OpenFileLocationPicker
            {
                FileSystemTreeCustomizer =
                    new FileSystemTreeCustomizer(fileSystemTreeCustomizerKey),
                ActionButtonText =
                    Properties.Resources.Import
            };

            filePicker.ExtensionFilters.AddRange(extensionFilters);

            var cache = UserFileSystemCache.Default;
            var value = cache.Get(userCacheKey) as string;

            if (value != null && System.IO.File.Exists(value))
            {
                filePicker.SelectedFile = value;
            }

            FeedbackProvider.AttachFeedback(filePicker);

            if (filePicker.ShowDialog(Application.Current.MainWindow) != true)
            {
                return false;
            }

            if (!System.IO.File.Exists(filePicker.SelectedFile))
            {
                return false;
            }

            cache.Set(userCacheKey, filePicker.SelectedFile, UserFileSystemCache.InfiniteAbsoluteExpiration);

            return importAction(filePicker.SelectedFile);
        }

        /// <summary>
        /// Each importer is wrapped so its ImportAction calls importAction with that importer. All
        /// selected files are checked and matched first, and a single failure returns false before
        /// any import runs.
        /// </summary>
        internal static bool TryImportMultiple(ICollection<IDataImport> dataImporters, Action<string, IDataImport> importAction, string fileSystemTreeCustomizerKey, string displayNameAllFileTypes, string userCacheKey, out string[] selectedFileNames)
        {
            selectedFileNames = null;

            var importers = dataImporters
                .Select(i => new ImporterViewModel(i.DisplayName, i.Name, i.SupportedFileTypes, f => importAction(f, i)))
                .ToList();

            var filePicker = new OpenFileLocationPicker
            {
                FileSystemTreeCustomizer = new FileSystemTreeCustomizer(fileSystemTreeCustomizerKey),
                ActionButtonText = Properties.Resources.Import,
                MultiSelection = true
            };

            // Collects wildcard patterns across all importers, e.g. importers for ".csv" and
            // ".xlsx" give "*.csv" and "*.xlsx".
            var allFilters = dataImporters.SelectMany(i => i.SupportedFileTypes).SelectMany(s => s.Extensions).Select(e => "*" + e).ToArray();
            if (dataImporters.Count > 1)
            {
                filePicker.ExtensionFilters.Add(new ExtensionFilter(displayNameAllFileTypes, allFilters));
            }

            // Per-type filters follow OrderIndex. OrderBy is stable, so importers with equal
            // indexes keep their collection order.
            foreach (var dataImporter in dataImporters.OrderBy(d => d.OrderIndex))
            {
                foreach (var supportedExtension in dataImporter.SupportedFileTypes)
                {
                    filePicker.ExtensionFilters.Add(new ExtensionFilter(supportedExtension.DisplayName, supportedExtension.Extensions.Select(e => "*" + e).ToArray()));
                }
            }

            var cache = UserFileSystemCache.Default;
            var value = cache.Get(userCacheKey) as string;

            if (value != null && System.IO.File.Exists(value))
            {
                filePicker.SelectedFile = value;
            }

            FeedbackProvider.AttachFeedback(filePicker);

            if (filePicker.ShowDialog(Application.Current.MainWindow) != true)
            {
                return false;
            }

            // Falls back to the single SelectedFile when the multi-selection list is empty.
            selectedFileNames = filePicker.SelectedFiles.Any() ? filePicker.SelectedFiles.ToArray() : new[] { filePicker.SelectedFile };

            if (selectedFileNames.Length == 0)
            {
                return false;
            }

            var toBeImported = new List<Tuple<string, ImporterViewModel>>();
            foreach (var selectedFileName in selectedFileNames)
            {
                if (!System.IO.File.Exists(selectedFileName))
                {
                    return false;
                }

                var extension = System.IO.Path.GetExtension(selectedFileName);
                if (extension == null)
                {
                    return false;
                }

                // Tries a match on the extension first. It then falls back to the file-type
                // matchers, which here receive the full path rather than just the file name.
                var importer =
                    importers.FirstOrDefault(i => i.SupportsFileExtension(extension)) ??
                    importers.FirstOrDefault(i => i.SupportedFileTypes.Any(ft => ft.IsMatch(selectedFileName)));

                if (importer == null)
                {
                    return false;
                }

                toBeImported.Add(new Tuple<string, ImporterViewModel>(selectedFileName, importer));
            }

            // Only the picker's single SelectedFile is remembered, not the whole selection.
            cache.Set(userCacheKey, filePicker.SelectedFile, UserFileSystemCache.InfiniteAbsoluteExpiration);

            // Imports run in selection order after every file has been validated. An exception
            // from one import ends the loop and skips the rest.
            foreach (var it in toBeImported)
            {
                it.Item2.ImportAction(it.Item1);
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Success and Info both map to an info dialog, and unknown levels fall back to Info.
        /// </summary>
        private static TaskDialogKind ToTaskDialogKind(DataAuditInfoLevel dataAuditInfoLevel)
        {
            switch (dataAuditInfoLevel)
            {
                case DataAuditInfoLevel.Success:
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
    }
}
