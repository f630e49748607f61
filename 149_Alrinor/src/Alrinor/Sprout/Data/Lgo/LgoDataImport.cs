/*
 * Registers the "LGO" import (version 1), which recognizes project .dbd files by name pattern and
 * separates out the companion files that belong to them. RemoveDependencyFiles keeps the matching
 * project files and drops what FilterDependencyFiles claims as dependencies. The three import
 * entry points follow one sequence: install an UpdateImportResult gatherer on the catalog, run an
 * LgoImport, log the elapsed time, set the data source and write an audit entry if data was
 * imported. On failure the exception is stored in the result, and in every case the gatherer is
 * cleared and LgoImport.Uninitialize is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;

using Alrinor.Sprout.Data.Pcl;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Persistence.Contracts;

using NLog;

namespace Alrinor.Sprout.Data.Lgo
{
  [SproutDataImport("LGO", 1)]
  sealed partial class LgoDataImport : IDataImport, ITransformationSetImport, IDataImportFileFilter
  {
    /// <summary>
    /// Returned by Name and Version; they repeat the SproutDataImport attribute arguments.
    /// </summary>
    private const string name = "LGO";
    private const int version = 1;

    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

    private readonly SupportedFileType[] supportedFileTypes;
    private ResourceManager resourceManager;

    public LgoDataImport()
    {
      // Reads localized strings embedded in this assembly, namely the importer display name and
      // the file type label.
      resourceManager = new ResourceManager("Alrinor.Sprout.Data.Lgo.Properties.Resources",
        typeof(LgoDataImport).Assembly);
      // Only one entry is defined, and both dependency methods read index 0, so the project-file
      // patterns must stay first.
      supportedFileTypes = new[]
      {
        new SupportedFileType(this.resourceManager.GetString("SupportedFileType_Lgo_dbd"),
          @"^.*5\.dbd$", @"^antdb\.dbd$", @"^.*csysdb\.dbd$", @"^satavdb\.dbd$")
      };
    }

    /// <summary>
    /// Gets the name of the import.
    /// </summary>
    /// <value>The name.</value>
    public string Name
    {
      get { return name; }
    }

    /// <summary>
    /// Gets the DisplayName of the import.
    /// </summary>
    /// <value>The name.</value>
    public string DisplayName
    {
      get
      {
        return this.resourceManager.GetString("ImporterName_Lgo");
      }
    }

    /// <summary>
    /// Gets the version of the import.
    /// </summary>
    /// <value>The version.</value>
    public int Version
    {
      get { return version; }
    }

    /// <summary>
    /// Gets the order index (lower values get executed first).
    /// </summary>
    public int OrderIndex
    {
      get { return 50; }
    }

    /// <summary>
    /// Gets the dependent file extensions.
    /// </summary>
    /// <value>
    /// The dependent file extensions.
    /// </value>
    public string[] DependentFileExtensions
    {
      get { return new[] { "*" }; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance supports multithreading (two calls with different fileNames). The data import must guarantee, that there are no shared instances between different calls.
    /// </summary>
    public bool SupportsMultithreading
    {
      get { return false; }
    }

    /// <inheritdoc/>
    public SupportedFileType[] SupportedFileTypes
    {
      get { return this.supportedFileTypes; }
    }

    /// <inheritdoc/>
    public IEnumerable<string> RemoveDependencyFiles(IEnumerable<string> files)
    {
      if (files == null)
        throw new ArgumentNullException(nameof(files));

      // The default comparer makes this set case-sensitive. Example:
      // {"Job5.dbd","Job.ob","Other.txt"} yields {"Job5.dbd","Other.txt"}, because "Job.ob" is
      // claimed by the project "Job5".
      var supported = new HashSet<string>();
      foreach (string fileName in files)
      {
        if (SupportedFileTypes[0].IsMatch(fileName))
        {
          supported.Add(fileName);
        }
      }

      // With no matching project file, the result is empty and nothing is passed on.
      if (supported.Count > 0)
      {
        // A case-insensitive lookup, so a dependency differing only in case is still dropped.
        var filterResult = FilterDependencyFiles(files).ToHashSet(StringComparer.CurrentCultureIgnoreCase);
        foreach (string fileName in files)
        {
          if (!filterResult.Contains(fileName))
            supported.Add(fileName);
        }
      }

      return supported;
    }

    public IEnumerable<string> FilterDependencyFiles(IEnumerable<string> files)
    {
      if (files == null)
        throw new ArgumentNullException(nameof(files));

      // Holds project names without extension, such as "Job5" from "Job5.dbd". These are the
      // prefixes checked below.
      var names = new List<string>();
      foreach (string fileName in files)
      {
        if (this.supportedFileTypes[0].IsMatch(fileName))
          names.Add(Path.GetFileNameWithoutExtension(fileName));
      }

      var filteredFiles = new List<string>();
      if (names.Count > 0)
      {
        foreach (string fileName in files)
        {
          // Any .dbd file is never reported as a dependency, even when its name matches a project.
          if (!string.Equals(Path.GetExtension(fileName), ".dbd", StringComparison.CurrentCultureIgnoreCase))
          {
            foreach (string projectName in names)
            {
              // The stem is the name without extension, cut at the first dot when that dot is not
              // at position 0. For example, "Job.ob.bak" gives "Job". A project whose name starts
              // with that stem, such as "Job5", claims the file.
              string dataFileName = Path.GetFileNameWithoutExtension(fileName);
              int index = dataFileName.IndexOf('.');
              if (index > 0)
                dataFileName = dataFileName.Substring(0, index);
              if (projectName.StartsWith(dataFileName, StringComparison.CurrentCultureIgnoreCase))
              {
                filteredFiles.Add(fileName);
                // Stops at the first matching project, so each file is added at most once.
                break;
              }
            }
          }
        }
      }

      return filteredFiles;
    }

    /// <inheritdoc/>
    public ImportResult Import(string fileName, DataContext context)
    {
      var result = new ImportResult();

      Exception exception = null;

      try
      {
        var stopwatch = Stopwatch.StartNew();

        // The gatherer is attached to the catalog only while the import runs. The finally block
        // clears it even on failure.
        var updateImportResult = new UpdateImportResult(result);

        ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = updateImportResult.ProjectCatalogGatherer;

        var import = new LgoImport(context);

        import.Import(fileName, context.Options as LgoImportOptions);

        stopwatch.Stop();

        Logger.Info("Imported {0} in {1}ms", Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);

        result.DataSource = import.DataSource;

        // An audit entry is written only when the result reports imported data.
        if (result.HasDataImported)
          ImportResult.CreateAuditLogEntry(context.Catalog, result);
      }
      catch (Exception ex)
      {
        exception = ex;
        result.Exception = exception;

        // Keeps a data source that was set before the failure. Otherwise it builds one from the
        // file name, so a failed result still names its source.
        if (result.DataSource == null)
          result.DataSource = LgoImport.CreateDataSource(context, fileName);
      }
      finally
      {
        ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
        // Runs after every attempt, whether it succeeded or failed.
        LgoImport.Uninitialize();
      }

      return result;
    }

    /// <inheritdoc/>
    public ImportResult ImportTransformationSet(string fileName, IList<ITransformationSet> transformationSets,
      DataContext context)
    {
      var result = new ImportResult();

      Exception exception = null;

      try
      {
        var stopwatch = Stopwatch.StartNew();

        // The count is taken before the import so that growth can be detected. For example, 3 sets
        // before and 5 after sets HasDataImported to true. An unchanged or smaller list leaves it
        // false.
        int transformationSetCount = transformationSets.Count;

        var updateImportResult = new UpdateImportResult(result);
        ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = updateImportResult.ProjectCatalogGatherer;

        var import = new LgoImport(context);

        import.ImportTransformationSets(fileName, transformationSets);

        stopwatch.Stop();

        Logger.Info("Imported {0} in {1}ms", Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);

        result.DataSource = import.DataSource;
        result.HasDataImported = transformationSets.Count > transformationSetCount;

        if (result.HasDataImported)
          ImportResult.CreateAuditLogEntry(context.Catalog, result);
      }
      catch (Exception ex)
      {
        exception = ex;
        result.Exception = exception;

        if (result.DataSource == null)
          result.DataSource = LgoImport.CreateDataSource(context, fileName);
      }
      finally
      {
        ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
        LgoImport.Uninitialize();
      }

      return result;
    }

    /// <inheritdoc/>
    public ImportResult ImportTransformationSet(string fileName, DataContext context)
    {
      var result = new ImportResult();

      Exception exception = null;

      try
      {
        var stopwatch = Stopwatch.StartNew();

        var updateImportResult = new UpdateImportResult(result);

        ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = updateImportResult.ProjectCatalogGatherer;

        var import = new LgoImport(context);

        import.ImportTransformationSet(fileName);

        stopwatch.Stop();

        Logger.Info("Imported {0} in {1}ms", Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);

        result.DataSource = import.DataSource;

        if (result.HasDataImported)
          ImportResult.CreateAuditLogEntry(context.Catalog, result);
      }
      catch (Exception ex)
      {
        exception = ex;
        result.Exception = exception;

        if (result.DataSource == null)
          result.DataSource = LgoImport.CreateDataSource(context, fileName);
      }
      finally
      {
        ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
        LgoImport.Uninitialize();
      }

      return result;
    }
  }
}
