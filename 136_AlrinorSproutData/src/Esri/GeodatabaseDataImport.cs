
/*
 * Imports Esri geodatabase data into the catalog held by a DataContext, choosing the route by file
 * extension. A ".geodatabase" file is opened through ArcGIS Runtime: every feature table is
 * queried, turned into entities and stored in one read-write catalog unit, and any collected codes
 * go into the stored code lookup table. A ".gdb" or ".sde" path is treated as a file geodatabase
 * folder, so its containing directory is handed to EsriFileDatabaseImport. Code table import reads
 * codes from the same two sources into a caller-supplied code table without storing features.
 * Async work is blocked on with .Result, and feature imports clear the catalog's shared Gatherer
 * when they finish.
 */
namespace Alrinor.Sprout.Data.Esri
{
  #region Using Directives

  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Threading.Tasks;
  using Alrinor.Sprout.Data.Gml.Base;
  using Alrinor.Sprout.Data.Gml.Properties;
  using Alrinor.Sprout.Persistence.Contracts;
  using Model;
  using Dom;
  using Dom.Coding;
  using Dom.Features;
  using Dom.Persistence;
  using Extensions;
  using global::Esri.ArcGISRuntime.Data;
  using global::Esri.ArcGISRuntime.Geometry;
  using Area = Alrinor.Sprout.Dom.Features.Area;
  using Math.Units;
  using Workspace;
  using Utility;

  #endregion

  /// <summary>
  /// Registered under the key "EsriGeodatabase", the same string written into every
  /// DataSource.DataFormat below.
  /// </summary>
  [SproutDataImport("EsriGeodatabase", 1)]
  internal sealed class GeodatabaseDataImport : IDataImport, IDataConnector, ICodeTableImport, IBatchDataImport
  {
    #region Public Properties

    /// <summary>
    /// Returns null rather than an empty array, so callers must handle null.
    /// </summary>
    public string[] DependentFileExtensions => null;

    public string DisplayName => Resources.EsriGeodatabase_DataFormat;

    public string Name => "EsriGeodatabase";

    public int OrderIndex => 97;

    /// <summary>
    /// A new array is built on every access; the one entry covers all three accepted extensions.
    /// </summary>
    public SupportedFileType[] SupportedFileTypes =>
      new[]
      {
        new SupportedFileType(
          Resources.EsriGeodatabase_SupportedFileType_Name, ".geodatabase", ".gdb", ".sde")
      };

    /// <summary>
    /// The import paths block on async ArcGIS calls with .Result and reset the catalog's Gatherer
    /// when they finish.
    /// </summary>
    public bool SupportsMultithreading => false;

    #endregion

    #region Public Methods

    /// <summary>
    /// Acceptance rests only on GetDetails: a ".sde" file inside a folder ending ".gdb" passes, as
    /// does any ".geodatabase" file, but a bare ".gdb" path gets null details and is rejected here
    /// even though Import handles it.
    /// </summary>
    public CheckFileResult CheckFile(string fullPath)
    {
      var details = GetDetails(fullPath);
      if (details == null)
        return new CheckFileResult(
          this, Resources.EsriGeodatabase_GetDetails_UnknownVersion, false);
      CheckFileResult checkFileResult = new CheckFileResult(this, Resources.EsriGeodatabase_DataFormat);
      checkFileResult.FileDetails = details;
      return checkFileResult;
    }

    /// <summary>
    /// Extensions are compared with ==, so case matters: "x.GDB" matches neither branch and null is
    /// returned. For "D:\maps\city.gdb\a.sde" the folder imported is "D:\maps\city.gdb".
    /// </summary>
    public ImportResult Import(string fileName, DataContext context)
    {
      ImportResult result = null;
      string extension = Path.GetExtension(fileName);
      if (extension == ".geodatabase")
        result = ImportAsync(fileName, context).Result;
      else if (extension == ".gdb" || extension == ".sde")
      {
        string folderName = Path.GetDirectoryName(fileName);
        result = this.ImportEsriFileGeodatabase(folderName, context);
      }
      return result;
    }

    /// <summary>
    /// A null argument yields an empty sequence with no audit entry. Unrecognised extensions are
    /// skipped, and results with no imported data are dropped from the returned list.
    /// </summary>
    public IEnumerable<ImportResult> Import(
      IEnumerable<string> fileNames,
      DataContext context)
    {
      if (fileNames == null || context == null)
        return Enumerable.Empty<ImportResult>();
      List<ImportResult> importResultList = new List<ImportResult>();
      // Both sets collapse duplicates, so several ".gdb"/".sde" files in the same folder import
      // that folder only once.
      HashSet<string> stringSet1 = new HashSet<string>();
      HashSet<string> source = new HashSet<string>();
      foreach (string fileName in fileNames)
      {
        string extension = Path.GetExtension(fileName);
        if (extension != ".geodatabase")
        {
          if (!(extension == ".gdb") && !(extension == ".sde"))
            continue;
        }
        else
        {
          stringSet1.Add(fileName);
          continue;
        }
        // A root path gives a null directory from Path.GetDirectoryName, which this call is named
        // to skip.
        source.AddIfNotNull(Path.GetDirectoryName(fileName));
      }
      // Mobile geodatabase files are imported first, then folders, and the returned list keeps
      // that order.
      importResultList.AddRange(stringSet1.Select((fileName => ImportAsync(fileName, context).Result)).Where((importResult => importResult.HasDataImported)));
      importResultList.AddRange(source.Select((folderName => this.ImportEsriFileGeodatabase(folderName, context))).Where((importResult => importResult.HasDataImported)));
      if (importResultList.Count > 0)
      {
        // With one result it is logged as-is; with two or more, a wrapper ImportResult carrying
        // them all is logged instead.
        ImportResult importResult = importResultList.Count > 1 ? new ImportResult()
        {
          AggregatedImportResults = importResultList
        } : importResultList[0];
        ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
      }
      return importResultList;
    }

    public ImportResult ImportCodeTable(string fileName, DataContext context)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Dispatches like the single-file Import; an unrecognised extension returns null.
    /// </summary>
    public ImportResult ImportCodeTable(
      string fileName,
      ICodeTable codeTable,
      DataContext context)
    {
      string extension = Path.GetExtension(fileName);
      ImportResult result = null;
      if (extension == ".geodatabase")
        result = ImportCodeTableAsync(fileName, codeTable, context).Result;
      else if (extension == ".gdb" || extension == ".sde")
      {
        string folderName = Path.GetDirectoryName(fileName);
        result = this.ImportCodeTableEsriFileGeodatabase(folderName, codeTable, context);
      }

      return result;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// The argument is cast to string, so a non-string throws InvalidCastException. Extension
    /// checks use ordinal, case-sensitive comparison. For ".geodatabase" the file's Length is read,
    /// which throws FileNotFoundException if the file is absent.
    /// </summary>
    private static Dictionary<string, string> GetDetails(object fileName)
    {
      if (fileName == null)
        throw new ArgumentNullException(nameof (fileName));
      Dictionary<string, string> dictionary = new Dictionary<string, string>();
      FileInfo fileInfo = new FileInfo((string) fileName);
      if (string.Equals(Path.GetExtension((string) fileName), ".sde"))
      {
        if (fileInfo.Directory == null || string.IsNullOrEmpty(fileInfo.DirectoryName) || !fileInfo.DirectoryName.EndsWith(".gdb"))
          return null;
        dictionary.Add(Resources.DirName_Text, fileInfo.DirectoryName);
        dictionary.Add(Resources.LastModifiedDate_Text, DateTimeFormatter.Default.ToString(fileInfo.Directory.LastWriteTime));
      }
      else if (string.Equals(Path.GetExtension((string) fileName), ".geodatabase"))
      {
        dictionary.Add(Resources.DirName_Text, fileInfo.Name);
        dictionary.Add(Resources.Size_Text, FileSizeConverter.ToDisplayString(fileInfo.Length));
        dictionary.Add(Resources.LastModifiedDate_Text, DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime));
      }
      else
        return null;
      return dictionary;
    }

    /// <summary>
    /// A null context throws; any other failure is stored in result.Exception and the partial
    /// result is returned.
    /// </summary>
    private static async Task<ImportResult> ImportAsync(
      string fileName,
      DataContext context)
    {
      if (context == null)
        throw new ArgumentNullException(Resources.Argument_CatalogNull);
      DataSource dataSource = new DataSource()
      {
        Name = Path.GetFileName(fileName),
        OriginalFilename = fileName,
        DataFormat = "EsriGeodatabase"
      };
      ImportResult result = new ImportResult()
      {
        DataSource = dataSource
      };
      Geodatabase geodatabase = null;
      try
      {
        CodeGroup codeGroup = CodeGroup.CreateDefaultCodeGroup();
        geodatabase = await Geodatabase.OpenAsync(fileName);
        using (ICatalogOperationUnit unit = (ICatalogOperationUnit) ((ICatalogOperationUnitProvider) context.Catalog).BeginReadWrite())
        {
          // The enumerator is disposed in the finally block so it is released even when a table
          // load or query throws.
          IEnumerator<GeodatabaseFeatureTable> enumerator = geodatabase.GeodatabaseFeatureTables.GetEnumerator();
          try
          {
            while (enumerator.MoveNext())
            {
              GeodatabaseFeatureTable current = enumerator.Current;
              await current.LoadAsync();
              // "1=1" matches every row, the spatial filter is the table's own extent, and
              // geometry comes back in WGS84.
              QueryParameters queryParameters = new QueryParameters()
              {
                WhereClause = "1=1",
                OutSpatialReference = SpatialReferences.Wgs84
              };
              queryParameters.ReturnGeometry = true;
              queryParameters.Geometry = current.Extent;
              QueryParameters message = queryParameters;
              FeatureQueryResult result1 = await current.QueryFeaturesAsync(message);
              IList<Entity> source;
              IDictionary<string, object> discardedAttributes;
              // The whole entity list goes to each Put call with a different type argument, all
              // sharing the one code group.
              if (ArcGISFeatureImport.TryCreateEntities(result1, dataSource, out source, out discardedAttributes) && source.Count > 0)
              {
                unit.Put<TechnicalPoint>(source, codeGroup, null);
                unit.Put<Line>(source, codeGroup, null);
                unit.Put<Area>(source, codeGroup, null);
                result.HasDataImported = true;
              }
            }
          }
          finally
          {
            enumerator?.Dispose();
          }
          // The lookup table is only touched when the code group has gained codes during the Put
          // calls. SingleOrDefault throws if more than one lookup table is stored, which ends up
          // in result.Exception.
          if (codeGroup.Codes.Count > 0)
          {
            CodeLookupTable codeLookupTable = unit.Get<CodeLookupTable>().SingleOrDefault<CodeLookupTable>() ?? new CodeLookupTable();
            CodeTableBuilder codeTableBuilder = new CodeTableBuilder();
            codeTableBuilder.AddCodeGroup(codeGroup);
            codeLookupTable.AddFieldCodeTable(dataSource, codeTableBuilder, true);
            unit.Put<CodeLookupTable>(codeLookupTable, true);
          }
        }
      }
      catch (Exception ex)
      {
        result.Exception = ex;
      }
      finally
      {
        ((ICatalogOperationUnitProvider) context.Catalog).Gatherer = null;
        if (geodatabase != null)
          geodatabase.Close();
      }
      // An audit entry is written only when at least one table yielded entities.
      if (result.HasDataImported)
        ImportResult.CreateAuditLogEntry((IPersistenceCatalog) context.Catalog, result);
      return result;
    }

    /// <summary>
    /// Only reads table metadata: one code per feature table, null codes skipped, and the builder,
    /// seeded from the target table, writes back into it through Build. The context is only checked
    /// for null, and no audit entry is written.
    /// </summary>
    private static async Task<ImportResult> ImportCodeTableAsync(
      string fileName,
      ICodeTable codeTable,
      DataContext context)
    {
      if (string.IsNullOrEmpty(fileName))
        throw new ArgumentNullException(nameof (fileName));
      if (codeTable == null)
        throw new ArgumentNullException(nameof (codeTable));
      if (context == null)
        throw new ArgumentNullException(Resources.Argument_CatalogNull);
      DataSource dataSource = new DataSource()
      {
        Name = Path.GetFileNameWithoutExtension(fileName),
        OriginalFilename = fileName,
        DataFormat = "EsriGeodatabase"
      };
      ImportResult result = new ImportResult()
      {
        DataSource = dataSource
      };
      Geodatabase geodatabase = null;
      try
      {
        CodeTableBuilder codeTableBuilder = new CodeTableBuilder(codeTable);
        CodeGroup codeGroup = CodeGroup.CreateDefaultCodeGroup();
        geodatabase = await Geodatabase.OpenAsync(fileName);
        foreach (GeodatabaseFeatureTable featureTable in geodatabase.GeodatabaseFeatureTables)
        {
          await featureTable.LoadAsync();
          Code code = ArcGISFeatureImport.CreateCode(featureTable);
          if (code != null)
            codeGroup.Codes.Add(code);
        }
        if (codeGroup.Codes.Count > 0)
        {
          codeTableBuilder.AddCodeGroup(codeGroup);
          codeTableBuilder.Build(codeTable);
          result.HasDataImported = true;
        }
      }
      catch (Exception ex)
      {
        result.Exception = ex;
      }
      finally
      {
        if (geodatabase != null)
          geodatabase.Close();
      }
      return result;
    }

    /// <summary>
    /// Same flow as the mobile version, but the codes come from EsriFileDatabaseImport.ImportCodes
    /// for the folder.
    /// </summary>
    private ImportResult ImportCodeTableEsriFileGeodatabase(
      string folderName,
      ICodeTable codeTable,
      DataContext context)
    {
      if (string.IsNullOrEmpty(folderName))
        throw new ArgumentNullException(Resources.Argument_FileNameIsNullOrEmpty);
      if (codeTable == null)
        throw new ArgumentNullException(nameof (codeTable));
      if (context == null)
        throw new ArgumentNullException(Resources.Argument_CatalogNull);
      DataSource dataSource = new DataSource()
      {
        Name = Path.GetFileName(folderName),
        OriginalFilename = folderName,
        DataFormat = "EsriGeodatabase"
      };
      ImportResult result = new ImportResult()
      {
        DataSource = (IDataSource) dataSource
      };
      try
      {
        CodeTableBuilder codeTableBuilder = new CodeTableBuilder(codeTable);
        CodeGroup codeGroup = CodeGroup.CreateDefaultCodeGroup();
        EsriFileDatabaseImport fileDatabaseImport = new EsriFileDatabaseImport(context);
        codeGroup.Codes.AddRange(fileDatabaseImport.ImportCodes(folderName));
        if (codeGroup.Codes.Count > 0)
        {
          codeTableBuilder.AddCodeGroup((ICodeGroup) codeGroup);
          codeTableBuilder.Build(codeTable);
          result.HasDataImported = true;
        }
      }
      catch (Exception ex)
      {
        result.Exception = ex;
      }
      return result;
    }

    private ImportResult ImportEsriFileGeodatabase(string folderName, DataContext context)
    {
      if (string.IsNullOrEmpty(folderName))
        throw new ArgumentNullException(Resources.Argument_FileNameIsNullOrEmpty);
      if (context == null)
        throw new ArgumentNullException(Resources.Argument_CatalogNull);
      DataSource dataSource = new DataSource()
      {
        Name = Path.GetFileName(folderName),
        OriginalFilename = folderName,
        DataFormat = "EsriGeodatabase"
      };
      ImportResult result1 = new ImportResult();
      result1.DataSource = (IDataSource) dataSource;
      try
      {
        // On success the returned result replaces the one built above, so the DataSource set here
        // survives only when construction or Import throws.
        result1 = new EsriFileDatabaseImport(context).Import(folderName);
      }
      catch (Exception ex)
      {
        result1.Exception = ex;
      }
      finally
      {
        ((ICatalogOperationUnitProvider) context.Catalog).Gatherer = null;
      }
      if (result1.HasDataImported)
        ImportResult.CreateAuditLogEntry((IPersistenceCatalog) context.Catalog, result1);
      return result1;
    }
    #endregion
  }
}
