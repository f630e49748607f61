/*
 * Exports the data catalog to a CSV file for the GeoMoSNow format and reports the outcome as an
 * ExportResult. The path gets ".csv" when it has no extension. An empty result is returned when
 * the options are not GeomosNowExportOptions or the catalog holds no TechnicalPoint. Otherwise
 * writing is handed to the shared GeomosNowExportModel instance. Errors are stored on the result
 * rather than thrown, and an audit log entry is made only after a successful write.
 */
using System.IO;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;

namespace Alrinor.Sprout.Data.Ascii.Export
{
  [SproutDataExport("GeoMoSNow", 1)]
  public class GeomosNowDataExport : IDataExport
  {
    public GeomosNowDataExport()
    {

    }

    string[] IDataConnector.DependentFileExtensions => null;

    string IDataConnector.DisplayName => Properties.Resources.DisplayName_GemosNow;

    bool IDataExport.IsFixFilename => false;

    string IDataConnector.Name => "GeoMoSNow";

    int IDataConnector.OrderIndex => 42;

    string IDataExport.PredefinedFilename => null;

    SupportedFileType[] IDataConnector.SupportedFileTypes => new[] { new SupportedFileType(Properties.Resources.FileTypeName_GemosNow, "*.csv") };

    bool IDataConnector.SupportsMultithreading => false;

    public DataExportFileOverwritingDescriptor OverwritingDescriptor => DataExportFileOverwritingDescriptor.SingleFile;

    ExportResult IDataExport.ExportCatalog(string fileName, string folder, DataContext context)
    {
      var file = Path.Combine(folder, fileName);

      // For example "points" becomes "points.csv", while "points.txt" is kept as is.
      if (Path.HasExtension(file) == false)
      {
        file += ".csv";
      }

      var geomosNowExportOptions = context.Options as GeomosNowExportOptions;
      var fileInfo = new FileInfo(file);
      var auditLogger = new ExportResult(fileInfo)
      {
        DataFormat = Properties.Resources.FileTypeName_GemosNow
      };

      if (geomosNowExportOptions == null)
        return auditLogger;

      try
      {
        using (var catalog = context.Catalog.BeginRead())
        {
          // Returning from inside the try still runs the finally block, so the gatherer is cleared
          // and HasDataExported stays false.
          if (catalog.Any<TechnicalPoint>())
          {
            GeomosNowExportModel.Instance.ExportFile(context, fileInfo, geomosNowExportOptions);
            auditLogger.HasDataExported = true;
          }
          else
            return auditLogger;
        }
      }
      catch (System.Exception e)
      {
        // Catching here lets the caller read the failure from the returned result.
        auditLogger.Exception = e;
      }
      finally
      {
        // Runs on every path that reaches the try, whether it succeeds, fails or finds no points.
        context.Catalog.Gatherer = null;
      }

      // Both checks are needed: a failed write and an empty catalog each leave HasDataExported
      // false or Exception set.
      if (auditLogger.HasDataExported && auditLogger.Exception == null)
      {
        ExportResult.CreateAuditLogEntry(context, auditLogger);
      }

      return auditLogger;
    }
  }
}
