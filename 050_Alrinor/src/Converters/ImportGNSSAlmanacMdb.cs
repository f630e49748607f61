using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using NLog;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using System.ComponentModel.Composition;
using Alrinor.Sprout.Data.Mdb;

namespace Converters
{
  /// <summary>
  /// Exported through MEF as an almanac importer, with the format name and version attached as part
  /// metadata for discovery.
  /// </summary>
  [PartMetadata("Name", FormatName)]
  [PartMetadata("Version", FormatVersion)]
  [Export(typeof(IGNSSAlmanacImport))]
  internal sealed class GnssAlmanacMdbImporter : IDataImport, IBatchDataImport, IGNSSAlmanacImport
  {
    private const string FormatName = "MDBALMANAC";
    private const int FormatVersion = 1;

    private ResourceManager _resources;

    #region CTOR

    public GnssAlmanacMdbImporter()
    {
      _resources = new ResourceManager("Alrinor.Sprout.Data.Dbx.Properties.Resources", typeof(GnssAlmanacMdbImporter).Assembly);
    }

    #endregion CTOR

    #region IDataImport Members

    public string Name { get { return FormatName; } }

    public int OrderIndex { get { return 2; } }

    public string DisplayName { get { return _resources.GetString("SupportedFileType_MdbAlmanac"); } }

    public int Version { get { return FormatVersion; } }

    /// <summary>
    /// Reads every file first and only then writes, so that groups duplicated across files in one
    /// batch are also caught by the shared known set.
    /// </summary>
    public IEnumerable<ImportResult> Import(IEnumerable<string> filenames,
      DataContext dataContext)
    {
      List<ImportResult> result = new List<ImportResult>();
      List<Tuple<IGNSSMessageGroup, ImportResult>> importedGroups = new List<Tuple<IGNSSMessageGroup, ImportResult>>();

      foreach (string filename in filenames)
      {
        // Set up before the try so that the catch can still record the exception if the read
        // throws before a result is returned.
        ImportResult importResult = new ImportResult();
        try
        {
          IList<IGNSSMessageGroup> groups = null;
          importResult = ImportGNSSAlmanac(filename, out groups);
          if (groups != null)
          {
            foreach (IGNSSMessageGroup group in groups)
            {
              // Each group keeps a reference to its own file's result, so HasDataImported is set
              // only for files whose almanac was actually new.
              importedGroups.Add(new Tuple<IGNSSMessageGroup, ImportResult>(group, importResult));
            }
          }
        }
        catch (Exception ex)
        {
          importResult.Exception = ex;
          if (importResult.DataSource == null)
          {
            DataSource dataSource = new DataSource();
            dataSource.Name = Path.GetFileNameWithoutExtension(filename);
            dataSource.OriginalFilename = filename;
            dataSource.DataFormat = "MDB";
            importResult.DataSource = dataSource;
          }
        }
        result.Add(importResult);
      }

      // Seeded with the almanacs already in the project; Add returns false for anything the
      // almanac comparer treats as equal, and that group is skipped.
      HashSet<IGNSSMessageGroup> knownGroups = new HashSet<IGNSSMessageGroup>(GNSSMessageGroupAlmanacComparer.Instance);
      foreach (GNSSMessageGroup existingGroup in (IEnumerable<GNSSMessageGroup>)dataContext.QueryCache.GNSSMessageGroups)
      {
        knownGroups.Add(existingGroup);
      }

      using (ICatalogOperationUnit workUnit = ((ICatalogOperationUnitProvider)dataContext.Catalog).BeginReadWrite())
      {
        foreach (Tuple<IGNSSMessageGroup, ImportResult> importedGroup in importedGroups)
        {
          if (knownGroups.Add(importedGroup.Item1))
          {
            importedGroup.Item2.HasDataImported = true;
            workUnit.Put<Entity>(importedGroup.Item1 as Entity, true);
          }
        }
      }

      // A batch of more than one file writes a single audit entry wrapping all results, and a
      // single file writes its own entry; an empty input writes nothing.
      if (result.Count > 0)
      {
        if (result.Count > 1)
        {
          ImportResult aggregatedResult = new ImportResult();
          aggregatedResult.AggregatedImportResults = result;
          ImportResult.CreateAuditLogEntry(dataContext.Catalog, aggregatedResult);
        }
        else
        {
          ImportResult.CreateAuditLogEntry(dataContext.Catalog, result[0]);
        }
      }
      return result;
    }

    /// <summary>
    /// Unlike the batch overload, this writes an audit entry only when at least one group was
    /// stored.
    /// </summary>
    public ImportResult Import(string filename, DataContext dataContext)
    {
      ImportResult importResult = new ImportResult();
      try
      {
        IList<IGNSSMessageGroup> groups = null;
        importResult = ImportGNSSAlmanac(filename, out groups);
        if (groups != null)
        {
          HashSet<IGNSSMessageGroup> knownGroups = new HashSet<IGNSSMessageGroup>(GNSSMessageGroupAlmanacComparer.Instance);
          foreach (GNSSMessageGroup existingGroup in (IEnumerable<GNSSMessageGroup>)dataContext.QueryCache.GNSSMessageGroups)
          {
            knownGroups.Add(existingGroup);
          }

          using (ICatalogOperationUnit workUnit = ((ICatalogOperationUnitProvider)dataContext.Catalog).BeginReadWrite())
          {
            foreach (IGNSSMessageGroup group in groups)
            {
              if (knownGroups.Add(group))
              {
                importResult.HasDataImported = true;
                workUnit.Put<Entity>(group as Entity, true);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        importResult.Exception = ex;
        if (importResult.DataSource == null)
        {
          DataSource dataSource = new DataSource();
          dataSource.Name = Path.GetFileNameWithoutExtension(filename);
          dataSource.OriginalFilename = filename;
          dataSource.DataFormat = "MDB";
          importResult.DataSource = dataSource;
        }
      }

      if (importResult.HasDataImported)
      {
        ImportResult.CreateAuditLogEntry(dataContext.Catalog, importResult);
      }
      return importResult;
    }

    /// <summary>
    /// Never throws on read errors: the exception is logged and stored in the result, and the out
    /// list is always non-null, though it may be empty.
    /// </summary>
    public ImportResult ImportGNSSAlmanac(string filename, out IList<IGNSSMessageGroup> group
      )
    {
      ImportResult result = new ImportResult();
      group = new List<IGNSSMessageGroup>();
      try
      {
        GNSSMessageGroup messageGroup = MdbImport.ReadGNSSMessageGroup(filename);
        if (((IGNSSMessageGroup)messageGroup).HasAlmanacs())
        {
          // Only almanacs are kept; the ephemerides are cleared before the group is handed on for
          // storing.
          messageGroup.GpsEphemeris = null;
          messageGroup.GlonassEphemeris = null;
          messageGroup.GalileoEphemeris = null;
          messageGroup.BeidouEphemeris = null;
          messageGroup.QzssEphemeris = null;
          group.Add(messageGroup);
          result.HasDataImported = true;
          result.DataSource = ((Groupable)messageGroup).DataSource;
        }
      }
      catch (Exception ex)
      {
        result.Exception = ex;
        Log.Error(ex);
      }

      // A DataSource named after the file is always present, even when nothing was read or the
      // read failed.
      if (result.DataSource == null)
      {
        DataSource dataSource = new DataSource();
        dataSource.Name = Path.GetFileNameWithoutExtension(filename);
        dataSource.OriginalFilename = filename;
        dataSource.DataFormat = "MDB";
        result.DataSource = dataSource;
      }
      return result;
    }

    public SupportedFileType[] SupportedFileTypes
    {
      get
      {
        return (new SupportedFileType[1] { new SupportedFileType(_resources.GetString("SupportedFileType_MdbAlmanac"),
          ".m00") }
          );
      }
    }

    public string[] DependentFileExtensions
    {
      get
      {
        // Any file extension may be dependent on the main file.
        return (new string[1] { "*" }
          );
      }
    }

    public bool SupportsMultithreading { get { return false; } }

    #endregion IDataImport Members

    private static readonly Logger Log = LogManager.GetCurrentClassLogger();
  }

  /// <summary>
  /// Equality is checked to 4 decimal places and NaN-aware, while the hash uses 3 places, a coarser
  /// setting, so that values counted as equal are meant to land in the same bucket.
  /// </summary>
  internal class DoubleComparer : IEqualityComparer<double>
  {
    #region Public Methods

    public virtual bool Equals(double x, double y)
    {
      return MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x, y, 4);
    }

    public virtual int GetHashCode(double obj)
    {
      return MathPrecision.GetHashCodeInDecimalPlaces(obj, 3);
    }

    #endregion Public Methods

    public static DoubleComparer Instance = new DoubleComparer();
  }
}
