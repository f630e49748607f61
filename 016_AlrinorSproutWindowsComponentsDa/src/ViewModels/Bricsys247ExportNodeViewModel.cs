using System;
using System.Globalization;
using System.IO;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Components.Tools.Bricsys247.ViewModels;
using Microsoft.VisualBasic.FileIO;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
  public partial class Bricsys247ExportNodeViewModel : Bricsys247ServiceViewModel, ISpecialExportDestination
  {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    public bool CanCreateArchive => true;
    public bool HasExclusiveExporter => false;
    public string ExclusiveExporterDisplayName => string.Empty;
    public string PreferredExporter => string.Empty;
    /// <summary>
    /// Exporting is only possible when an upload is possible, because OnExportCompleted always
    /// uploads.
    /// </summary>
    public bool CanExport => CanUpload;
    public string ProgressText => Resources.Bricsys247_UploadingData;

    public bool CanCreateSubDirectory(string directoryName)
    {
      return true;
    }

    public void Cleanup()
    {
      try
      {
        // Nothing is left to remove when no staging folder was created.
        if (!Directory.Exists(instancePath))
          return;

        // Failures are only logged so that a locked staging file cannot fail an export that has
        // finished.
        Directory.Delete(instancePath, true );
      }
      catch (Exception exception)
      {
        Logger.Warn(exception);
      }
    }

    public void Export(IDataExport exporter, string fileName, string folder, DataContext context, out ExportResult result, out object exportObject)
    {
      if (exporter is null)
        throw new ArgumentNullException("exporter");

      // To be compatible with the old fire and forget exports, we switch off creating audit entries.
      context.CreateExportAuditLogEntry = false;

      // and then: export to the local Bricsys folder, to upload it later, on demand.
      result = exporter.ExportCatalog(fileName, folder, context );
      // Export passes no state to OnExportCompleted, which reads exportResult.Path instead.
      exportObject = null;
    }

    public string GetExportPath()
    {
      return instancePath;
    }

    public void OnExportCompleted(object exportObject, IProgress<int> progress, ExportResult exportResult)
    {
      // Upload the data to the cloud, ...
      Upload(exportResult.Path).Wait();

      // ... and copy the data from the local Bricsys folder to the original folder, so it will not be lost.
      var datapath = Path.Combine(Path.GetDirectoryName(documentContext.Catalog.Storage.LocalDatabasePath()), "Datapath");
      // The invariant culture and a sortable, colon-free pattern give names such as
      // 2024-05-01_13-07-09.
      var now = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss", CultureInfo.InvariantCulture);
      string outpath;
      
      if (Directory.Exists(datapath))
      {
        // a) If "Datapath" exists within the project, export to "Datapath/export",
        outpath = Path.Combine(datapath, "export");
        // An existing export folder is never merged into; each run gets its own timestamped
        // subfolder.
        if( Directory.Exists(outpath))
        {
          // b) if that folder also exists, create a subdirectory with the current date & time,
          outpath = Path.Combine(outpath, now);
        }

        // c) and create the folder.
        Directory.CreateDirectory(outpath);
      }
      else
      {
        //  d) Else, create the fixed folder, and use a subdirectory with the current time in it.
        Directory.CreateDirectory(outfolder);
        // The timestamp subfolder is left for CopyDirectory to create.
        outpath = Path.Combine(outfolder, now);
      }

      // Now copy the data from the local Bricsys folder to the desired folder.
      FileSystem.CopyDirectory(instancePath, outpath);

      // Search for subdirectory with files in it
      DirectoryInfo firstSubDirWithFiles = new DirectoryInfo(outpath).GetFirstSubDirectoryWithFiles();

      // Set subdirectory with files as export path to show in export view
      exportResult.SetPath(firstSubDirWithFiles.FullName);

      if (exportResult.AggregatedExportResults != null)
      {
        // Every aggregated result points at the same copied folder so the export view shows a
        // single location.
        foreach (var result in exportResult?.AggregatedExportResults!)
        {
          result.SetPath(firstSubDirWithFiles.FullName);
        }
      }
    }

    protected override void OnSelectedNodeViewModelChanged()
    {
      base.OnSelectedNodeViewModelChanged();
      // The selected node decides CanUpload, which CanExport depends on.
      NotifyOfPropertyChange("CanExport" /* Update canExport in export node */);
    }
  }
}
