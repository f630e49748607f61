/*
 * Presents a portable device as a tree node that can both pull data from the device into the open
 * document and receive catalog exports. The constructor fixes a unique temporary folder and a
 * fallback export root, and wires the download command to the base class's Download, using
 * StartNavigateTo as its navigation callback. An export is written into the temporary folder that
 * GetExportPath returns. OnExportCompleted then hands that folder to the base Upload, copies it to
 * a lasting location and repoints the export results there. Cleanup removes the temporary folder.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Components.Tools.PortableDevice.ViewModels;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree.Wpd;
using NLog;
using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    internal class PortableDeviceNodeViewModel : PortableDeviceViewModel, INavigateToPathEmitter, ISpecialImportAction, ISpecialExportDestination
    {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly IDocumentContext documentContext;

        /// <summary>
        /// Unique GUID-named folder under the system temp path for this instance; exports land here
        /// and Cleanup deletes it.
        /// </summary>
        private readonly string instancePath;
        /// <summary>
        /// Fallback export root, used only when no Exports folder exists beside the catalog's local
        /// database.
        /// </summary>
        private readonly string outfolder;

        private string downloadText;

        public PortableDeviceNodeViewModel(IDocumentContext documentContext, PortableDeviceWrapper device) : base(device)
        {
            bool isMissing = documentContext == null;
            if (isMissing)
            {
                throw new ArgumentNullException("documentContext");
            }
            this.documentContext = documentContext;
            downloadText = Resources.AlrinorExchangeNodeViewModel_SelectedMessage_Download;
            instancePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            outfolder = Path.Combine(Branding.Product.Folders.DefaultDocumentPath, "PortableDevice", "Exports");
            // The command passes StartNavigateTo into the base Download, so a download can end
            // with a navigation request raised on the UI thread; CanDownload decides whether the
            // command is enabled.
            DownloadCommand = new DelegateCommand(
                delegate (object o)
                {
                    Download(documentContext, StartNavigateTo);
                },
                CanDownload
                );
        }

        public event EventHandler<NavigateToPathEventArgs> NavigateToPathRequested;

        public bool CanCreateSubDirectory(string directoryName)
        {
            return true;
        }

        public bool CanCreateArchive
        {
            get
            {
                return false;
            }
        }

        public bool CanExport
        {
            get
            {
                return base.CanUpload;
            }
        }

        public DelegateCommand DownloadCommand { get; }

        public string DownloadText
        {
            get
            {
                return downloadText;
            }
            private set
            {
                // Unchanged text raises no change notifications; a new value also refreshes
                // IsDownloadCommandEnabled.
                if (value == downloadText)
                {
                    return;
                }
                downloadText = value;
                NotifyOfPropertyChange("DownloadText");
                base.NotifyOfPropertyChange("IsDownloadCommandEnabled");
            }
        }

        public string ExclusiveExporterDisplayName
        {
            get
            {
                return string.Empty;
            }
        }

        public bool HasExclusiveExporter
        {
            get
            {
                return false;
            }
        }

        public string PreferredExporter
        {
            get
            {
                return string.Empty;
            }
        }

        public string ProgressText
        {
            get
            {
                return Resources.PortableDevice_UploadingData;
            }
        }

        ICommand ISpecialImportAction.Command
        {
            get
            {
                return DownloadCommand;
            }
        }

        string ISpecialImportAction.Text
        {
            get
            {
                return DownloadText;
            }
        }

        /// <summary>
        /// Deletes the folder recursively; any failure is only logged as a warning, so a locked
        /// file can leave the temporary folder behind without an error reaching the caller.
        /// </summary>
        public void Cleanup()
        {
            try
            {
                bool exists = Directory.Exists(instancePath);
                if (exists)
                {
                    Directory.Delete(instancePath, true);
                }
            }
            catch (Exception exception)
            {
                Logger.Warn(exception);
            }
        }

        public void Export(IDataExport exporter, string fileName, string folder, DataContext context, out ExportResult result, out object exportObject)
        {
            bool isMissing = exporter == null;
            if (isMissing)
            {
                throw new ArgumentNullException("exporter");
            }
            // Audit logging is switched off on the caller's context before the export runs;
            // context is used without a null check.
            context.CreateExportAuditLogEntry = false;
            result = exporter.ExportCatalog(fileName, folder, context);
            exportObject = null;
        }

        public string GetExportPath()
        {
            return instancePath;
        }

        public void OnExportCompleted(object exportObject, IProgress<int> progress, ExportResult exportResult)
        {
            // The upload reads exportResult.Path while it still points into the temporary folder,
            // so it must run before the copy and SetPath below.
            base.Upload(exportResult.Path);
            // For a database file at C:\Data\cat.db this gives C:\Data\Exports.
            string baseDir = Path.Combine(Path.GetDirectoryName(documentContext.Catalog.Storage.LocalDatabasePath()), "Exports");
            string name = DateTime.Now.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture);
            string subDir;
            bool baseDirExists = Directory.Exists(baseDir);
            if (baseDirExists)
            {
                // When the PortableDevice folder is new, the copy goes straight into it; when it
                // already exists, a yyyyMMdd-HHmmss timestamp subfolder is used instead.
                subDir = Path.Combine(baseDir, "PortableDevice");
                bool subDirExists = Directory.Exists(subDir);
                if (subDirExists)
                {
                    subDir = Path.Combine(subDir, name);
                }
                Directory.CreateDirectory(subDir);
            }
            else
            {
                // Only the root is created here; CopyDirectory creates the timestamp folder
                // itself.
                Directory.CreateDirectory(outfolder);
                subDir = Path.Combine(outfolder, name);
            }
            Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(instancePath, subDir);
            // Results are repointed to a directory that holds files inside the lasting copy, so
            // they stay valid after Cleanup removes the temporary folder.
            DirectoryInfo sourcePath = new DirectoryInfo(subDir).GetFirstSubDirectoryWithFiles();
            exportResult.SetPath(sourcePath.FullName);
            // Every aggregated result gets the same path as the main result.
            bool hasAggregatedResults = exportResult.AggregatedExportResults != null;
            if (hasAggregatedResults)
            {
                foreach (ExportResult item in exportResult?.AggregatedExportResults)
                {
                    item.SetPath(sourcePath.FullName);
                }
            }
        }

        protected override void OnSelectedNodeViewModelChanged()
        {
            base.OnSelectedNodeViewModelChanged();
            // Bindings re-read PreferredExporter after each selection change.
            this.NotifyOfPropertyChange("PreferredExporter");
        }

        private void StartNavigateTo(string directoryName)
        {
            // Marshals the navigation event to the UI thread, because the download callback may
            // arrive on another thread.
            Execute.OnUIThread(delegate ()
            {
                this.NavigateToPathRequested(this, new NavigateToPathEventArgs(directoryName));
            });
        }
    }
}
