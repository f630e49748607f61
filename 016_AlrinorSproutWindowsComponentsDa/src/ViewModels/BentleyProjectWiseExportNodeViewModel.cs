/*
 * Sends a catalog export to ProjectWise through the web services gateway client held by the base
 * class, then keeps a local copy of it. GetExportPath hands the export machinery a temp folder
 * owned by this instance. Export runs the catalog exporter into that folder without an audit log
 * entry. OnExportCompleted uploads the output, copies the temp folder into a local results folder
 * and repoints the result at that copy. Cleanup deletes the temp folder, so it has to run after
 * OnExportCompleted has copied it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Components.Tools.BentleyProjectWise.ViewModels;
using Microsoft.VisualBasic.FileIO;
using NLog;
using Action = System.Action;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    public class BentleyProjectWiseExportNodeViewModel : BentleyProjectWiseServiceViewModel, ISpecialExportDestination, INotifyPropertyChanged
    {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly IDocumentContext documentContext;

        private readonly string instancePath;

        private readonly string outfolder;

        public BentleyProjectWiseExportNodeViewModel(IDocumentContext documentContext,IBentleyWSGClient bentleyWebServicesGatewayClient) : base(bentleyWebServicesGatewayClient)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");

            this.documentContext = documentContext;

            // A new GUID under the system temp path gives each instance its own staging folder,
            // which is not created here.
            instancePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // This fallback results root is used only when no ExportResults folder already sits
            // beside the catalog database.
            outfolder = Path.Combine(Product.Folders.DefaultDocumentPath,"BentleyProjectWise","ExportResults");
        }

        public bool CanCreateArchive => true;

        public bool CanExport => CanUpload;

        public string ExclusiveExporterDisplayName => string.Empty;

        public bool HasExclusiveExporter => false;

        public string PreferredExporter => string.Empty;

        public string ProgressText => Resources.BentleyProjectWise_UploadingData;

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
                    // A failed delete is only logged as a warning and is not rethrown to the
                    // caller.
                    Directory.Delete(instancePath,true);
                }
            }
            catch (Exception ex)
            {
                Logger.Warn(ex);
            }
        }

        public void Export(IDataExport exporter, string fileName, string folder, DataContext context, out ExportResult result, out object exportObject)
        {
            if (exporter == null)
                throw new ArgumentNullException("exporter");

            // The audit log entry is switched off for this context before the exporter runs.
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
            // Waits on the upload of the exporter's output path, so the local copy below is made
            // only after the upload has finished.
            Upload(exportResult.Path).Wait();

            // This is the ExportResults folder next to the local catalog database file. It is used
            // only if it already exists and is never created here.
            var defaultOutputFolder = Path.Combine(Path.GetDirectoryName(documentContext.Catalog.Storage.LocalDatabasePath()), "ExportResults");
            
            // Invariant culture keeps the folder name the same across user locales: a time of
            // 14:05:09 gives a name ending in _14-05-09 after the yyyyMMdd date.
            var dateTimeString = DateTime.Now.ToString("yyyyMMdd_HH-mm-ss", CultureInfo.InvariantCulture);
            
            string exportDirectory;
            // The first export goes straight into the BentleyProjectWise subfolder. Later exports
            // find that subfolder present and go into a timestamped folder inside it.
            if (Directory.Exists(defaultOutputFolder))
            {
                exportDirectory = Path.Combine(defaultOutputFolder, "BentleyProjectWise");
                if (Directory.Exists(exportDirectory))
                {
                    exportDirectory = Path.Combine(exportDirectory , dateTimeString);
                }
                Directory.CreateDirectory(exportDirectory);
            }
            else
            {
                // Otherwise the fallback root is created if needed, and each export gets a
                // timestamped folder under it.
                Directory.CreateDirectory(outfolder);
                exportDirectory = Path.Combine(outfolder, dateTimeString);

            }

            // The whole staging folder is copied, not just the exporter's path.
            FileSystem.CopyDirectory(instancePath,exportDirectory);

            // The result and every aggregated result are moved off the temp folder, which Cleanup
            // removes, onto the directory that GetFirstSubDirectoryWithFiles picks in the copy.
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
        /// CanExport is computed from CanUpload, so its change is raised here; without this,
        /// bindings would keep a stale enabled state after the selected node changes.
        /// </summary>
        protected override void OnSelectedNodeViewModelChanged()
        {
            base.OnSelectedNodeViewModelChanged();
            NotifyOfPropertyChange("CanExport");
        }

        
    }
}
