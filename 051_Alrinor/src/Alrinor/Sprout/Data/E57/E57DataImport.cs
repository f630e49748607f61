/*
 * Imports an E57 point cloud file into a DataContext's catalog and describes the format to the
 * host through its properties. Import opens the file, installs an UpdateImportResult callback as
 * the catalog's gatherer so that the first Put marks the result as having imported data, and then
 * runs the file's import. It adds an audit log entry only when data was put. Failures are stored
 * on the result along with a fallback DataSource. The finally block clears the gatherer and
 * disposes the file.
 */
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Resources;

namespace Alrinor.Sprout.Data.E57
{
  [SproutDataImport("Point cloud - E57 (*.e57)", 1)]
  internal sealed partial class E57DataImport : IDataImport
  {
    /// <summary>
    /// These hold the same values as the SproutDataImport attribute and the Name and Version
    /// getters, which return literals, so change all of them together.
    /// </summary>
    private const string name = "Point cloud - E57 (*.e57)";
    private const int version = 1;
    /// <summary>
    /// Loads localized strings from the embedded Properties.Resources set of this assembly;
    /// GetString returns null for an absent key.
    /// </summary>
    private readonly ResourceManager resourceManager;
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Builds display details keyed by resource names: the file name, the size through
    /// FileSizeConverter and the last write time through DateTimeFormatter. FileInfo.Length throws
    /// FileNotFoundException if the file is gone.
    /// </summary>
    private static Dictionary<string, string> GetDetails(string fullPath)
    {
      FileInfo f = new FileInfo(fullPath);
      Dictionary<string, string> dictionary = new Dictionary<string, string>();
      dictionary["FileDetailKey_FileName"] = Path.GetFileName(fullPath);
      dictionary["FileDetailKey_Size"] = FileSizeConverter.ToDisplayString(Convert.ToInt64(f.Length));
      DateTime lastWriteTime = f.LastWriteTime;
      dictionary["FileDetailKey_LastModified"] = DateTimeFormatter.Default.ToString(lastWriteTime);
      return dictionary;
    }

    public E57DataImport()
    {
      this.resourceManager = new ResourceManager("Alrinor.Sprout.Data.E57.Properties.Resources", this.GetType().Assembly);
    }

    public int OrderIndex
    {
      get
      {
        return 72;
      }
    }

    public string Name
    {
      get
      {
        return "Point cloud - E57 (*.e57)";
      }
    }

    public string DisplayName
    {
      get
      {
        return this.resourceManager.GetString("DataFormat_E57");
      }
    }

    public string PredefinedFilename
    {
      get
      {
        return string.Empty;
      }
    }

    public int Version
    {
      get
      {
        return 1;
      }
    }

    public SupportedFileType[] SupportedFileTypes
    {
      get
      {
        // A new one-element array is built on each get, so a caller that changes it cannot affect
        // later callers.
        SupportedFileType[] supportedFileTypeArray = new SupportedFileType[1];
        int index = 0;
        SupportedFileType supportedFileType = new SupportedFileType(this.resourceManager.GetString("DataFormat_E57"), ".e57");
        supportedFileTypeArray[index] = supportedFileType;
        return supportedFileTypeArray;
      }
    }

    public string[] DependentFileExtensions
    {
      get
      {
        string[] patterns = new string[1];
        int index = 0;
        string str = "*";
        patterns[index] = str;
        return patterns;
      }
    }

    public bool SupportsMultithreading
    {
      get
      {
        return false;
      }
    }

    public ImportResult Import(string fileName, DataContext context)
    {
      ImportResult resultArg = new ImportResult();
      // Declared before try so that catch and finally can reach them; ie57File stays null if Open
      // throws, which the finally block checks.
      Exception exception = (Exception) null;
      IE57File ie57File = (IE57File) null;
      try
      {
        Stopwatch stopwatch = Stopwatch.StartNew();
        ie57File = E57File.Open(fileName);
        stopwatch.Stop();
        Logger.Info<string, long>("Opened {0} in {1}ms", Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);
        // Restart resets the elapsed time, so the second log line reports import time only.
        stopwatch.Restart();
        UpdateImportResult updateImportResult = new UpdateImportResult(resultArg);
        ((ICatalogOperationUnitProvider) context.Catalog).Gatherer = new Action<ICatalogOperationUnit, Alrinor.Sprout.Persistence.Contracts.CatalogOperation, object>(updateImportResult.ProjectCatalogGatherer);
        ie57File.Import(context.Catalog, (Alrinor.Sprout.Model.IMetadataProvider) null);
        stopwatch.Stop();
        Logger.Info<string, long>("Imported {0} in {1}ms", Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);
        // Set only after a successful import; if anything earlier throws, DataSource is still null
        // here and the catch builds one from the file name.
        resultArg.DataSource = ie57File.DataSource;
        if (resultArg.HasDataImported)
          ImportResult.CreateAuditLogEntry(context.Catalog, resultArg);
      }
      catch (Exception ex)
      {
        exception = ex;
        resultArg.Exception = exception;
        // If the audit log step throws, the DataSource the file already supplied is kept.
        if (resultArg.DataSource == null)
        {
          DataSource dataSource = new DataSource();
          dataSource.Name = Path.GetFileName(fileName);
          dataSource.OriginalFilename = fileName;
          dataSource.DataFormat = "E57";
          resultArg.DataSource = (IDataSource) dataSource;
        }
      }
      finally
      {
        ((ICatalogOperationUnitProvider) context.Catalog).Gatherer = (Action<ICatalogOperationUnit, Alrinor.Sprout.Persistence.Contracts.CatalogOperation, object>) null;
        if (ie57File != null)
          ie57File.Dispose();
      }
      return resultArg;
    }
  }
}
