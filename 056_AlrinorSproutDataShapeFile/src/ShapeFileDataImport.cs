/*
 * Checks and imports shapefile data given either as a bare .shp file or as a .zip archive holding
 * one. CheckFile decides whether a path can be handled: a .shp must have a header file code of
 * 9994 and a sibling .dbf, while a .zip only needs an entry whose name ends in .shp. Both Import
 * overloads go through ImportData, which picks a path by extension, extracts archives into a
 * random temporary folder and returns an ImportResult. Exceptions from the import are stored on
 * the result instead of being thrown, and an audit log entry is written only when data was
 * imported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.ShapeFile.Properties;
using Alrinor.Sprout.Utility;
using NLog;
using SevenZip;
using System.Diagnostics;
using Alrinor.Sprout.Data.ShapeFile.Base;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Data.ShapeFile
{
  [SproutDataImport("ShapeFile", 1)]
  internal sealed class ShapeFileDataImport
    : IDataImport, IDataConnector, IBatchDataImport
  {
    #region static
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    #endregion
    #region IDataConnector implementation
    /// <summary>
    /// Names the companion extension that travels with a .shp; CheckFile separately requires that
    /// same .dbf file to exist.
    /// </summary>
    public string[] DependentFileExtensions
    {
      get
      {
        return new[]
                 {
                   ".dbf"
                 };
      }
    }

    public string DisplayName
    {
      get
      {
        return Resources.FormatName_ShapeFile;
      }
    }

    public string Name
    {
      get { return @"ShapeFile"; }
    }

    public int OrderIndex
    {
      get { return 95; }
    }

    public SupportedFileType[] SupportedFileTypes
    {
      get
      {
        return new SupportedFileType[2]
                 {
                   new SupportedFileType(Resources.SupportedFileTypeShp, ".shp"),
                   new SupportedFileType(Resources.SupportedFileTypeZenoMobile, ".zip", true,
                                         new string[1]{".shp"})
                 };
      }
    }

    public bool SupportsMultithreading
    {
      get
      {
        return false;
      }
    }
    #endregion
    #region IDataConnector methods

    public CheckFileResult CheckFile(string fullPath)
    {
      string extension = Path.GetExtension(fullPath);

      if (string.Equals(".shp", extension, System.StringComparison.InvariantCultureIgnoreCase))
      {
        FileHeader fileHeader = FileHeader.Read(fullPath);
        // The check passes only when the header's file code equals 9994; a missing file found
        // below can still clear it.
        bool flag = fileHeader.FileCode == 9994;
        Exception e = null;
        bool permanentException = false;
        var details = ShapeFileImport.GetDetails(fullPath, fileHeader);
        // Both paths are derived from the input, so "C:\data\roads.SHP" gives "C:\data\roads.shp"
        // and "C:\data\roads.dbf".
        string shp = Path.ChangeExtension(fullPath, ".shp");
        string s = Path.ChangeExtension(fullPath, ".dbf");

        // A missing companion fails the check and marks the exception as permanent, while the
        // header details are still returned.
        if (!File.Exists(shp) || !File.Exists(s))
        {
          flag = false;
          permanentException = true;
          e = new FileNotFoundException(@"Shp files need an accompanying dbf file all.  Shp File: " + shp +
                                        " is missing " + s + ".");
        }

        return new CheckFileResult(this, Resources.Unknown, flag)
                            {
                              FileDetails = details,
                              IsPermanentException = permanentException,
                              Exception = e
                            };
      }
      else if (string.Equals(".zip", extension, System.StringComparison.InvariantCultureIgnoreCase))
      {
        // Only entry names are inspected here; nothing is extracted, and the extractor is disposed
        // when the block ends.
        using (SevenZipExtractor zipExtractor = new SevenZipExtractor(fullPath))
        {
          // An archive qualifies if any entry name ends in .shp in any letter case.
          if (zipExtractor.ArchiveFileNames.Any(f => f.EndsWith(".shp", System.StringComparison.InvariantCultureIgnoreCase)))
          {
            return new CheckFileResult(this, Resources.Unknown, true)
                                {
                                  FileDetails =
                                    new Dictionary<string, string>
                                      {
                                        { "Name", System.IO.Path.GetFileName(zipExtractor.FileName) },
                                        { "Packed Size", FileSizeConverter.ToDisplayString(zipExtractor.PackedSize) }
                                      }
                                };
          }

          // An archive with no .shp entry is rejected with the archive label instead of Unknown.
          return new CheckFileResult(this, Resources.RzipArchive, false);
        }
      }
      else
      {
        return new CheckFileResult(this, Resources.Unknown, false);
      }
    }

    public ImportResult Import(string fileName, DataContext context)
    {
      ImportResult result = ImportData(fileName, context);
      // Failed or empty imports are returned without writing to the audit log.
      if (result.HasDataImported == true)
        ImportResult.CreateAuditLogEntry(context.Catalog, result);
      return result;
    }

    public IEnumerable<ImportResult> Import(IEnumerable<string> fileNames, DataContext context)
    {
      // Files are imported one after another, and any result whose HasDataImported is false,
      // including one that carries a caught exception, is left out of the returned list.
      List<ImportResult> results = fileNames.Select(fileName => ImportData(fileName, context)).Where(importResult => importResult.HasDataImported).ToList();

      if (results.Count > 0)
      {
        // One audit entry covers the whole batch: with three files of which two import data, the
        // two results are wrapped in one aggregate, while a single result is logged as it is.
        var simpleImportResult = results.Count > 1 ? new ImportResult { AggregatedImportResults = results } : results[0];
        ImportResult.CreateAuditLogEntry(context.Catalog, simpleImportResult);
      }

      return results;
    }
    #endregion
    #region Helpers

    /// <summary>
    /// Both arguments are typed object and cast back; an extension other than .shp or .zip returns
    /// an empty ImportResult without error.
    /// </summary>
    private static ImportResult ImportData(object fileName, object context)
    {
      Stopwatch stopwatch = Stopwatch.StartNew();
      string extension = Path.GetExtension((string)fileName);

      ImportResult result = new ImportResult();

      try   // outer try
      {
        if (String.Equals(".shp", extension, System.StringComparison.InvariantCultureIgnoreCase))
        {
          using (var shapefile = new Base.ShapeFile((DataContext)context, (string)fileName, Path.GetDirectoryName((string)fileName)))
            result = shapefile.Import();
        }
        // Import from a ZIP file containing a shapefile(s).
        else if (String.Equals(".zip", extension, System.StringComparison.InvariantCultureIgnoreCase))
        {
          // Disposed in the finally block below, so the archive is released even when extraction
          // or import throws.
          SevenZipExtractor zipExtractor = new SevenZipExtractor((string)fileName);

          try   // 2nd try
          {
            // The extension of the random file name is dropped to form a fresh folder name under
            // the temp path.
            string directoryToWork = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
            zipExtractor.ExtractArchive(directoryToWork);

            // Visits the temporary folder itself and every folder below it, looking for the
            // extracted .shp files.
            foreach (var directory in new[] { directoryToWork }.Concat(Directory.EnumerateDirectories(directoryToWork, "*", SearchOption.AllDirectories)))
            {
              // The root folder comes first, then its subfolders; only the first folder that holds
              // a .shp is imported, because the loop breaks after it.
              string[] files = Directory.GetFiles(directory);
              if (!files.Any(f => f.EndsWith(".shp", System.StringComparison.InvariantCultureIgnoreCase)))
                continue;

              var source = new DataSource();
              source.Name = Path.GetFileName((string)fileName);
              source.OriginalFilename = (string)fileName;
              source.DataFormat = @"SHPZIP";

              // One connector is shared by every shapefile in the folder, and its own results are
              // appended only if at least one shapefile imported data.
              var connector = new ZenoConnector((DataContext)context, source, directory);
              var results = new List<ImportResult>();

              foreach (var sourceFromZip in files.Where(f => String.Equals(".shp", Path.GetExtension(f), System.StringComparison.InvariantCultureIgnoreCase)))
              {
                using (var shapefile = new Base.ShapeFile((DataContext)context, sourceFromZip, directory))
                {
                  ImportResult importResult = shapefile.Import(connector);
                  if (importResult != null && importResult.HasDataImported)
                  {
                    results.Add(importResult);
                  }
                }
              }

              if (results.Count > 0)
                results.AddRange(connector.ImportResults);

              // Replaces the result with an aggregate whose HasDataImported is true only when the
              // folder produced results.
              result = new ImportResult();
              result.AggregatedImportResults = results;
              bool hasAnyDataImport = results.Count > 0;
              result.HasDataImported = hasAnyDataImport;
              break;
            }

            // remove the extracted files
            if (Directory.Exists(directoryToWork))
              Directory.Delete(directoryToWork, true);
          }  // 2nd try
          finally
          {
            if (zipExtractor != null)
              zipExtractor.Dispose();
          }
        }

        // Timing is logged only on success; the catch path writes no log line.
        stopwatch.Stop();
        Logger.Info("Import of {0} completed in {1}ms.", Path.GetFileName((string)fileName), stopwatch.ElapsedMilliseconds);
      }  //  outer try
      catch (Exception y)
      {
        result.Exception = y;

        // Gives a failed result a data source, so the caller can still see which file failed:
        // "roads.zip" gets format "SHPZIP", while "roads.shp" gets ".shp".
        if (result.DataSource == null)
        {
          var source = new DataSource();
          source.Name = Path.GetFileName((string)fileName);
          source.OriginalFilename = (string)fileName;
          source.DataFormat = string.Equals(".zip", extension, System.StringComparison.InvariantCultureIgnoreCase)
                                ? @"SHPZIP" : extension;
          result.DataSource = source;
        }
      }

      return result;
    }
    #endregion
  }
}
