/*
 * Exports the catalog's GNSS baselines and technical points as JSON files in the EllipseNeo
 * format. ExportCatalog first checks, under a read scope, whether the catalog holds any object of
 * those types, and returns an empty result if not. Otherwise EllipseNeoFile writes into the
 * folder, and its return value says whether anything was exported. Exceptions are logged and
 * stored on the result rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Alrinor.Sprout.Data.EllipseNeo.Base;
using Alrinor.Sprout.Data.EllipseNeo.Properties;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;

namespace Alrinor.Sprout.Data.EllipseNeo.Export {
  [SproutDataExport("EllipseNeo", 1)]
  internal sealed class EllipseNeoDataExport : IDataExport, IDataConnector {
    /// <summary>
    /// These types are mapped through the metadata provider to DOM types before the catalog is
    /// checked for any instances.
    /// </summary>
    private static readonly List<Type> ExportableTypes = new List<Type> {
      typeof(Dom.Gnss.GNSSBaseline),
      typeof(Dom.TechnicalPoint)
    };

    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();


    public string[] DependentFileExtensions {
      get { return new string[0]; }
    }


    public string DisplayName {
      get { return Resources.ExportEllipse_DisplayName; }
    }


    public bool IsFixFilename {
      get { return true; }
    }


    public string Name {
      get { return "EllipseNeo"; }
    }


    public int OrderIndex {
      get { return 43; }
    }


    public DataExportFileOverwritingDescriptor OverwritingDescriptor {
      // Existing JSON files are matched both when named EllipseNeo_* directly and when inside an
      // EllipseNeo_* subfolder.
      get { return DataExportFileOverwritingDescriptor.CreateComplexWithKnownFilePattern(new[] { @"*\EllipseNeo_*\*.json", @"EllipseNeo_*.json" }); }
    }


    public string PredefinedFilename {
      // The {0} placeholder takes a timestamp, down to hundredths of a second.
      get { return "EllipseNeo_{0:yyyyMMdd_HHmmssff}"; }
    }


    public SupportedFileType[] SupportedFileTypes {
      get { return new[] { new SupportedFileType(Resources.SupportedFileTypeExportEllipse, "*.json") }; }
    }


    public bool SupportsMultithreading {
      get { return true; }
    }


    public ExportResult ExportCatalog(string fileName, string folder, DataContext context) {
      var result = new ExportResult(folder, PredefinedFilename) { DataFormat = Name };

      try {
        // The read scope is disposed before the file export begins, so the export does not run
        // inside it.
        using (var ou = context.Catalog.BeginRead()) {
          if (!ou.Any(ExportableTypes.Select(TypeMetadataProvider.Instance.GetMetadataForType).Select(m => m.DomType).ToArray())) {
            return result;
          }
        }

        var sw = Stopwatch.StartNew();
        var file = EllipseNeoFile.New(folder);
        result.HasDataExported = file.Export(context);
        sw.Stop();
      } catch (Exception e) {
        // Storing the exception lets callers detect the failure from the returned result.
        result.Exception = e;
        Logger.Error(e, Resources.Export_ExportException_message, e.Message);
      }

      // An audit entry is written only when the export succeeded and actually wrote data.
      if (null == result.Exception) {
        if (result.HasDataExported) {
          ExportResult.CreateAuditLogEntry(context, result);
        }
      }

      return result;
    }
  }
}
