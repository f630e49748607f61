/*
 * Imports an MDB file into a DataContext and registers the importer as data import format MDB,
 * version 1. Import opens the file and times the open and the import separately. While the import
 * runs, entities the catalog gathers are routed into a completion tracker that fills the returned
 * ImportResult. Failures are logged and stored in the result instead of thrown, the catalog hook
 * is removed and the file disposed in finally, and a DataSource named after the file is supplied
 * when the import gave none. An audit entry is written only when data was imported.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Resources;
using NLog;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Data.Mdb;
using Alrinor.Sprout.Dom;

namespace Converters
{
  [SproutDataImport(Format, FormatVersion)]
  internal sealed class MdbDataImporter : IDataImport, IBatchDataImport, IGNSSDataImport
  {
    private const string Format = "MDB";
    private const int FormatVersion = 1;

    private ResourceManager _resources;

    public MdbDataImporter()
    {
      // Display strings are looked up by key in this resource set, taken from the importer's own
      // assembly.
      _resources = new ResourceManager("Alrinor.Sprout.Data.Dbx.Properties.Resources", typeof(MdbDataImporter).Assembly);
    }

    #region IDataImport Members

    public string Name { get { return Format; } }

    public int OrderIndex { get { return 2; } }

    public string DisplayName { get { return _resources.GetString("SupportedFileType_Mdb"); } }

    public int Version { get { return FormatVersion; } }

    public ImportResult Import(string filename, DataContext dataContext)
    {
      ImportResult importResult = new ImportResult();
      Stopwatch stopwatch = null;
      IMdbFile mdbFile = null;
      ImportResult importResult2 = null;
      ImportCompletionTracker completionTracker = null;
      try
      {
        stopwatch = Stopwatch.StartNew();
        // If opening throws, mdbFile stays null, so the finally block skips Dispose and the
        // fallback DataSource below is used.
        mdbFile = MdbFileOpener.hwz(filename);
        stopwatch.Stop();
        Log.Info("Opened {0} in {1}ms", Path.GetFileName(filename), stopwatch.ElapsedMilliseconds);
        // Restart zeroes the timer, so the second log line measures only tracker setup and the
        // import.
        stopwatch.Restart();

        completionTracker = new ImportCompletionTracker(importResult);
        ((ICatalogOperationUnitProvider)dataContext.Catalog).Gatherer = completionTracker.TrackImportedEntities;
        importResult2 = mdbFile.Import(dataContext);
        // Only the DataSource is copied from the file's own result; a null result leaves it unset
        // for the fallback.
        if (importResult2 != null)
        {
          importResult.DataSource = importResult2.DataSource;
        }
        stopwatch.Stop();
        Log.Info("Imported {0} in {1}ms", Path.GetFileName(filename), stopwatch.ElapsedMilliseconds);
      }
      catch (Exception exception)
      {
        importResult.Exception = exception;
        Log.Error(exception);
      }
      finally
      {
        ((ICatalogOperationUnitProvider)dataContext.Catalog).Gatherer = null;
        if (mdbFile != null)
        {
          mdbFile.Dispose();
        }
      }

      // For example, for survey\site.mdb the fallback is named site and keeps the full given path
      // as OriginalFilename.
      if (importResult.DataSource == null)
      {
        DataSource dataSource = new DataSource();
        dataSource.Name = Path.GetFileNameWithoutExtension(filename);
        dataSource.OriginalFilename = filename;
        dataSource.DataFormat = "MDB";
        importResult.DataSource = dataSource;
      }

      if (importResult.HasDataImported)
      {
        ImportResult.CreateAuditLogEntry(dataContext.Catalog, importResult);
      }
      return importResult;
    }

    public SupportedFileType[] SupportedFileTypes
    {
      get
      {
        // The pattern accepts .m followed by two characters in the character range 0 to z, for
        // example .mdb or .m01.
        return (new SupportedFileType[1] { new SupportedFileType(_resources.GetString("SupportedFileType_Mdb"),
          "^\\.m[0-z]{2}$") }
          );
      }
    }

    public string[] DependentFileExtensions
    {
      get
      {
        return (new string[1] { "*" }
          );
      }
    }

    public bool SupportsMultithreading { get { return false; } }

    #endregion IDataImport Members

    private static readonly Logger Log = LogManager.GetCurrentClassLogger();
  }
}
