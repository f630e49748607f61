/*
 * Converts raw receiver log files to RINEX through the convbin 2.4.3 wrapper, then imports the
 * resulting RINEX files into the catalog. Subclasses supply the names, file types and conversion
 * arguments. The batch Import sorts the input names and runs the single-file Import on each one.
 * That method builds a DataSource, converts the file, and passes the sorted output files to
 * TryImportRINEXData, which parses and deletes each of them. Afterwards the output directory is
 * removed and, if any data arrived, an audit log entry is written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.ComponentModel.Composition;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Data.Rinex;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.Convbin
{
  abstract class ConvbinDataImport : IDataImport, IBatchDataImport
  {
    public abstract int OrderIndex
    {
      get;
    }

    public abstract string Name
    {
      get;
    }

    public abstract string DisplayName
    {
      get;
    }

    public abstract SupportedFileType[] SupportedFileTypes
    {
      get;
    }

    public virtual string[] DependentFileExtensions
    {
      get { return new string[] { "*" }; }
    }



    /// <summary>
    /// Name of the format in the DataSource
    /// </summary>
    protected abstract string DataFormat
    {
      get;
    }

    /// <summary>
    /// DetailKey as in the resource file
    /// </summary>
    protected abstract string DetailFileType
    {
      get;
    }



    /// <summary>
    /// Create the arguments for the convbin function call
    /// </summary>
    /// <param name="context">Datacontext for config access</param>
    /// <param name="fileName">input file name</param>
    /// <returns>The Alrinor.Sprout.Data.Rinex.Convbin243Arguments</returns>
    protected abstract Convbin243Arguments CreateConvbinArguments(DataContext context, string fileName);



    public virtual IEnumerable<ImportResult> Import(DataContext context, IEnumerable<string> fileNames)
    {
      String[] sortedFileNames = fileNames.ToArray(); // Create a copy of the list
      // Array.Sort uses the default string comparer, so ["b.gps", "a.gps"] is imported as a.gps
      // and then b.gps, and the results list keeps that order.
      Array.Sort(sortedFileNames); // Sort alphabetically

      var resultList = new List<ImportResult>();
      for (int i = 0; i < sortedFileNames.Length; i++)
      {
        var result = this.Import(context, sortedFileNames[i]);
        resultList.Add(result);
      }

      // With no results nothing is logged. With two or more, one aggregate entry wraps the whole
      // list. With exactly one, that result is logged directly, even though the single-file Import
      // has already logged it if it imported data.
      if (resultList.Count > 0)
      {
        // Add additional audit log if process multiple files
        if (resultList.Count > 1)
        {
          var resultAgg = new ImportResult(context);
          resultAgg.AggregatedImportResults = resultList;
          ImportResult.CreateAuditLogEntry(context.Catalog, resultAgg);
        }
        else
        {
          ImportResult.CreateAuditLogEntry(context.Catalog, resultList[0]);
        }
      }
      return resultList;
    }

    public virtual ImportResult Import(DataContext context, string fileName)
    {
      // Both arguments are checked before any work starts; an empty name is also reported as
      // ArgumentNullException.
      if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
      if (context == null) throw new ArgumentNullException("context");

      // add new datasource
      DataSource datasource = this.CreateDataSource(fileName);

      var importResult = new ImportResult(context);
      importResult.DataSource = datasource;

      var logFiles = new List<string>();
      string createdRinexFilePath = null;

      try
      {
        // Convert
        var sw = Stopwatch.StartNew();
        var convbinArgs = CreateConvbinArguments(context, fileName);
        // The out value is copied into logFiles; the count check below reads logFiles.
        IList<string> convertedFiles = logFiles;
        RinexFileBase.InvokeConvbin243(convbinArgs, out convertedFiles, x => x.EndsWith(".bin"));
        if (convertedFiles != null) logFiles.AddRange(convertedFiles);
        sw.Stop();
        Logger.Info("{0} file {1} converted to Rinex in {2}ms", DataFormat, Path.GetFileName(fileName), sw.ElapsedMilliseconds);

        // Check result
        if (logFiles.Count == 0)
        {
          Logger.Info("{0} file conversion failed.", DataFormat);

          // Empty ImportResult
          return importResult;
        }

        // Import
        sw.Restart();
        // Sorting fixes the import order, and the folder of the first name is treated as the
        // conversion output folder; for C:\tmp\x\a.obs it is C:\tmp\x, which the finally block
        // deletes with all its contents.
        logFiles.Sort();
        createdRinexFilePath = Path.GetDirectoryName(logFiles.FirstOrDefault());
        importResult.HasDataImported = TryImportRINEXData(context, datasource, logFiles);
        sw.Stop();
        Logger.Info("{0} file {1} imported in {2}ms", DataFormat, Path.GetFileName(fileName), sw.ElapsedMilliseconds);
      }
      catch (Exception ex)
      {
        // Failures in conversion or import are stored on the result instead of being thrown, so
        // the batch loop goes on with the next file.
        importResult.Exception = ex;
      }
      finally
      {
        ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
        if (!string.IsNullOrEmpty(createdRinexFilePath) && Directory.Exists(createdRinexFilePath)) Directory.Delete(createdRinexFilePath, true);
      }
      if (importResult.HasDataImported)
      {
        ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
      }

      return importResult;
    }

    public virtual CheckFileResult CheckFile(string fileName)
    {

      // Only file metadata is read, not the content; for a missing file, Length throws
      // FileNotFoundException.
      var fileInfo = new FileInfo(fileName);
      var result = new CheckFileResult(this, this.Name);
      result.DisplayName = fileInfo.Name;

      result.AllFileSize = Convert.ToInt64(fileInfo.Length);
      // The keys are resource keys, and the type value is also a resource key taken from
      // DetailFileType, while name, size and time are display strings.
      var details = new Dictionary<string, string>();
      const string fileNameKey = "FileDetailKey_FileName";
      details.Add(fileNameKey, fileInfo.Name);
      const string typeKey = "FileDetailKey_Type";
      details.Add(typeKey, this.DetailFileType);
      const string sizeKey = "FileDetailKey_Size";
      details.Add(sizeKey, Alrinor.Sprout.Utility.FileSizeConverter.ToDisplayString(fileInfo.Length));
      const string modifiedKey = "FileDetailKey_LastModified";
      DateTime timeStamp = fileInfo.LastWriteTime;
      details.Add(modifiedKey, DateTimeFormatter.Default.ToString(timeStamp));


      result.FileDetails = details;
      return result;
    }

    private DataSource CreateDataSource(string filename)
    {
      DataSource datasource = new DataSource();
      // Name is the bare file name, so C:\logs\run1.gps gives run1; DataFormat ties the source to
      // the subclass's format.
      datasource.Name = Path.GetFileNameWithoutExtension(filename);
      datasource.OriginalFilename = filename;
      datasource.DataFormat = DataFormat;

      return datasource;
    }

    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Copy of the private method from the RinexDataImport class.
    /// Keep in sync if the origin changed or use the RinexDataImport method if interfaces changed!
    /// </summary>
    private static bool TryImportRINEXData(DataContext context, DataSource dataSource, IEnumerable<string> fileNames)
    {

      // import created rinex file
      List<ImportResult> importResults = new List<ImportResult>();
      foreach (string outFileName in fileNames)
      {
        // Import its contents
        FileInfo info = new FileInfo(outFileName);
        // Missing or zero-length outputs are skipped and are not deleted here.
        if (info.Exists && info.Length > 0)
        {
          // only parse if file has any content
          ImportResult importResult = null;
          IRinexFile rinexFile = null;
          try
          {
            // Each file gets its own import context but shares the one DataSource, so every output
            // of one input file lands under the same source.
            rinexFile = RinexFile.Open(info);
            var importContext = new GNSSDataImportContext(context);
            importContext.DataSource = dataSource;
            importResult = rinexFile.Import(importContext);
          }
          catch (Exception ex)
          {
            Logger.Error("Import of novatel converted rinex file(s) failed. Error: {0}", ex.Message);

            // If Open or Import throws before a result exists, a fresh result carries the
            // exception and is still added to the list.
            if (importResult == null) importResult = new ImportResult(context);
            importResult.Exception = ex;
          }
          finally
          {
            // The output file is deleted and the reader disposed whether parsing succeeded or not.
            File.Delete(outFileName);

            if (rinexFile != null) rinexFile.Dispose();
          }

          if (importResult != null) importResults.Add(importResult);
        }
        else
        {
          // ignore empty RINEX file
        }
      }
      // Returns true when at least one file imported data; three outputs where one throws, one is
      // empty and one imports give true.
      return importResults.Any(r => r.HasDataImported);
    }
  }
}
