using Alrinor.Sprout.Data;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Components.Tools.AutodeskBIM360.ViewModels;
using NLog;
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.VisualBasic.FileIO;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Branding;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// Export destination that writes the catalog into a per-instance temporary folder, uploads it,
    /// then keeps a timestamped local copy.
    /// </summary>
    public class AutodeskBim360ExportNodeViewModel : AutodeskBim360ServiceViewModel, ISpecialExportDestination, INotifyPropertyChanged
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly IDocumentContext documentContext;

        /// <summary>
        /// A new GUID per instance keeps concurrent exports from sharing or deleting each other's
        /// temporary files.
        /// </summary>
        private readonly string instancePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        private readonly string outfolder = Path.Combine(Product.Folders.DefaultDocumentPath, "VRxG", "Exports");

        public AutodeskBim360ExportNodeViewModel(IDocumentContext documentContext, IAutodeskBim360Client autodeskBim360Client)
            : base(autodeskBim360Client)
        {
            if (documentContext == null) throw new System.ArgumentNullException(nameof(documentContext));
            this.documentContext = documentContext;
        }

        public bool CanCreateArchive => true;

        public bool CanExport => this.CanUpload;

        public string ExclusiveExporterDisplayName => string.Empty;

        public bool HasExclusiveExporter => false;

        public string PreferredExporter => string.Empty;

        public string ProgressText => Resources.AutodeskBIM360_UploadingData;

        public bool CanCreateSubDirectory(string directoryName)
        {
            return true;
        }

        /// <summary>
        /// Failures while deleting the temporary folder are only logged, so cleanup never aborts
        /// the caller.
        /// </summary>
        public void Cleanup()
        {
            try
            {
                // Delete instance path
                if (Directory.Exists(this.instancePath))
                    Directory.Delete(this.instancePath, recursive:true);
            }
            catch (Exception exception)
            {
                Logger.Warn(exception);
            }
        }

        public void Export(IDataExport exporter, string fileName, string folder, DataContext context, out ExportResult result, out object exportObject)
        {
            if (exporter == null)
                throw new ArgumentNullException(nameof(exporter));

            // Audit logging is switched off for this export; context is not null-checked and must
            // be supplied.
            context.CreateExportAuditLogEntry = false;

            result = exporter.ExportCatalog(fileName, folder, context);

            exportObject = null;
        }

        public string GetExportPath() => this.instancePath;

        public void OnExportCompleted(object exportObject, IProgress<int> progress, ExportResult exportResult)
        {
            // Upload all files and subdirectories from exportResult.Path
            base.Upload(exportResult.Path).Wait();

            string folder = Path.Combine(Path.GetDirectoryName(this.documentContext.Catalog.Storage.LocalDatabasePath()), "Exports" );
            // Fractional seconds in the stamp make repeated exports produce distinct folders, for
            // example 20240102_101500_12345.
            string now = DateTime.Now.ToString("yyyyMMdd_HHmmss_fffff", CultureInfo.InvariantCulture);
            string outputFolder;
            // A document-local Exports folder is preferred; the VRxG folder is used directly the
            // first time and a timestamped subfolder only once it exists.
            if (Directory.Exists(folder))
            {
                outputFolder = Path.Combine(folder, "VRxG");
                if(Directory.Exists(outputFolder))
                {
                    outputFolder = Path.Combine(outputFolder, now);
                }
                Directory.CreateDirectory(outputFolder);
            }
            else
            {
                // Without a document Exports folder, copies go under the default document path,
                // always in a timestamped subfolder.
                Directory.CreateDirectory(this.outfolder);
                outputFolder = Path.Combine(this.outfolder, now);
            }
 
            FileSystem.CopyDirectory(this.instancePath, outputFolder);

            // Result paths are redirected from the temporary folder, which Cleanup deletes, to the
            // first subfolder of the copy that holds files.
            var exportedDataAndFoldersInfo = new DirectoryInfo(outputFolder).GetFirstSubDirectoryWithFiles();
            
            exportResult.SetPath(exportedDataAndFoldersInfo.FullName);

            if (exportResult.AggregatedExportResults != null)
            {
                // Aggregated child results get the same path so every entry points at the
                // surviving copy.
                foreach (ExportResult childExportResult in exportResult?.AggregatedExportResults)
                {
                    childExportResult.SetPath(exportedDataAndFoldersInfo.FullName);
                }

            }
        }

        protected override void OnSelectedNodeViewModelChanged()
        {
            base.OnSelectedNodeViewModelChanged();
            this.NotifyOfPropertyChange(() => this.CanExport);
#if OTHER_DOMAIN_VERSION
            this.NotifyOfPropertyChange(() => this.ExportFolderPath);
#endif
        }
    }
}
