/*
 * Exports a catalog for Procore. The catalog exporter writes into a temp folder owned by this
 * instance, and the output is uploaded through the Procore client held by the base class. The temp
 * folder is then copied into a local results folder, whose path replaces the temp path in the
 * result. The code needs this order: Export into GetExportPath's folder, then OnExportCompleted,
 * then Cleanup, because Cleanup deletes the folder that OnExportCompleted copies. CanExport
 * follows the base's CanUpload.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Service.Contracts.Procore;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Components.Tools.Procore.ViewModels;
using Microsoft.VisualBasic.FileIO;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    internal sealed class ProcoreExportNodeViewModel : ProcoreServiceViewModel, ISpecialExportDestination, INotifyPropertyChanged
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly IDocumentContext documentContext;

        private readonly string instancePath;

        private readonly string outputFolder;
        
        public ProcoreExportNodeViewModel(IDocumentContext documentContext, IProcoreClient procoreClient) : base(procoreClient)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");

            this.documentContext = documentContext;

            // Each instance gets a unique staging folder under the system temp path; GetExportPath
            // returns it and Cleanup deletes it.
            instancePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // This fallback root is used only when the database-side ExportResults folder does not
            // exist.
            outputFolder = Path.Combine(Product.Folders.DefaultDocumentPath, "Procore", "ExportResults");
        }

        public bool CanCreateArchive => true;

        public bool CanExport => CanUpload;

        public string ExclusiveExporterDisplayName => string.Empty;

        public bool HasExclusiveExporter => false;

        public string PreferredExporter => string.Empty;

        public string ProgressText => Resources.Procore_UploadingData;

        public bool CanCreateSubDirectory(string directoryName)
        {
            return true;
        }

        public void Cleanup()
        {
            try
            {
                if (Directory.Exists(instancePath))
                {
                    Directory.Delete(instancePath, true);
                }
            }
            catch (Exception ex)
            {
                // Deletion failures are logged as warnings and swallowed, so Cleanup does not
                // throw.
                Logger.Warn(ex);
            }
        }

        public void Export(IDataExport exporter, string fileName, string folder, DataContext context, out ExportResult result, out object exportObject)
        {
            if (exporter == null) throw new ArgumentNullException("exporter");
            if (context == null) throw new ArgumentNullException("context");

            // The audit log flag is cleared on the context before ExportCatalog runs.
            context.CreateExportAuditLogEntry = false;
            result = exporter.ExportCatalog(fileName, folder, context);
            // No export object is produced, and OnExportCompleted ignores its exportObject
            // argument.
            exportObject = null;
        }

        public string GetExportPath()
        {
            return instancePath;
        }

        public void OnExportCompleted(object exportObject, IProgress<int> progress, ExportResult exportResult)
        {
            // A null result or an empty path skips both the upload and the local copy, and the
            // temp folder is left for Cleanup.
            if (string.IsNullOrEmpty(exportResult?.Path))
            {
                return;
            }
            // Blocks until the upload finishes before anything is copied locally.
            Upload(exportResult.Path).Wait();

            // This is the ExportResults folder next to the local catalog database file; it is
            // looked for but never created here.
            string defaultOutputFolder = Path.Combine(Path.GetDirectoryName(documentContext.Catalog.Storage.LocalDatabasePath()), "ExportResults");
            var dateTimeString = DateTime.Now.ToString("yyyyMMdd_HH-mm-ss", CultureInfo.InvariantCulture);

            string exportDirectory;
            // Example: the first export lands in <db folder>\ExportResults\Procore itself. Once
            // that folder exists, later exports go to <db
            // folder>\ExportResults\Procore\<timestamp>.
            if (Directory.Exists(defaultOutputFolder))
            {
                exportDirectory = Path.Combine(defaultOutputFolder, "Procore");
                if (Directory.Exists(exportDirectory))
                {
                    exportDirectory = Path.Combine(exportDirectory, dateTimeString);
                }
                Directory.CreateDirectory(exportDirectory);
            }
            else
            {
                // Otherwise the fallback root is created if needed, and the export is placed in a
                // timestamped folder under it.
                Directory.CreateDirectory(outputFolder);
                exportDirectory = Path.Combine(outputFolder, dateTimeString);
            }

            // The entire staging folder is copied, not just the exporter's output path.
            FileSystem.CopyDirectory(instancePath, exportDirectory);

            // The result and all aggregated results are repointed to the directory that
            // GetFirstSubDirectoryWithFiles picks in the copy, so they stay valid after Cleanup.
            var exportedDirectoryInfo = new DirectoryInfo(exportDirectory).GetFirstSubDirectoryWithFiles();
            exportResult.SetPath(exportedDirectoryInfo.FullName);
            if (exportResult.AggregatedExportResults != null)
            {
                foreach (ExportResult aggregatedExportResult in exportResult?.AggregatedExportResults)
                {
                    aggregatedExportResult.SetPath(exportedDirectoryInfo.FullName);
                }
            }
        }

        /// <summary>
        /// Raises CanExport's change, because CanExport is derived from CanUpload, which can change
        /// with the selected node.
        /// </summary>
        protected override void OnSelectedNodeViewModelChanged()
        {
            base.OnSelectedNodeViewModelChanged();
            NotifyOfPropertyChange("CanExport");
        }
    }
}
