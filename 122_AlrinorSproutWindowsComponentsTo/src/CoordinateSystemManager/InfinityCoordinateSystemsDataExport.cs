namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.IO;
  using System.ComponentModel;
  using Alrinor.Sprout.Data;
  using Alrinor.Sprout.Dom.CoordinateSystems;
  using Alrinor.Sprout.Dom.Persistence;
  using Alrinor.Sprout.Dom.Project;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Persistence;
  using Alrinor.Sprout.Persistence.Contracts;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Windows.Components.Tools.Properties;
  using Alrinor.Sprout.Workspace;

  /// <summary>
  /// Implementation of <see cref="IDataExport"/> that exports a global catalog to the Alrinor
  /// Infinity coordinate system database format.
  /// </summary>
  public class InfinityCoordinateSystemsDataExport : IDataExport, IDataConnector, ITransformationSetExport
  {
    private readonly String externalDisplayName;

    private readonly String externalName;

    private readonly SupportedFileType[] supportedFileTypes;

    public InfinityCoordinateSystemsDataExport()
    {
      externalDisplayName = Resources.InfinityCoordinateSystemsFile_DisplayName;
      externalName = "AlrinorInfinityCoordinateSystemsDataExport";

      supportedFileTypes = new[]
                           {
                             new SupportedFileType(
															 Resources.CoordinateSystemExport_CoordinateSystemDatabase_Filter,
                               Resources.CoordinateSystemExport_CoordinateSystemDatabase_Extension)
                           };
    }

    public String[] DependentFileExtensions
    {
      get { return null; }
    }

    public String DisplayName
    {
      get { return externalDisplayName; }
    }

    public bool IsFixFilename
    {
      get { return false; }
    }

    public String Name
    {
      get { return externalName; }
    }

    public int OrderIndex
    {
      // Sort position of this export among the available exports.
      get { return 49; }
    }

    public DataExportFileOverwritingDescriptor OverwritingDescriptor
    {
      get
      {
        // Allows a single output file and adds the primary extension of each supported file type
        // when it is missing.
        return DataExportFileOverwritingDescriptor.CreateSingleFileTryAddFileExtension(
          SupportedFileTypes.Select(e => e.PrimaryFileExtension).ToArray());
      }
    }

    public String PredefinedFilename
    {
      get { return null; }
    }

    public SupportedFileType[] SupportedFileTypes
    {
      get { return supportedFileTypes; }
    }

    public bool SupportsMultithreading
    {
      // Reports that this export may run in parallel with other work.
      get { return true; }
    }

    public ExportResult ExportCatalog(String fileName, String folder, DataContext context)
    {
      // Both arguments are checked before the extension is added or the path is built.
      if (String.IsNullOrEmpty(fileName))
      {
        throw new ArgumentException("Argument can't be null or empty");
      }

      if (String.IsNullOrEmpty(folder))
      {
        throw new ArgumentException("Argument can't be null or empty");
      }

      // The primary extension is appended when missing, so "grid" becomes "grid" plus the database
      // extension before it is combined with the folder.
      fileName = FileUtils.TryAddFileExtension(fileName, SupportedFileTypes.Select(e => e.PrimaryFileExtension));

      ExportResult exportResult = new ExportResult(folder, fileName)
                                  {
                                    DataFormat = Resources.InfinityCoordinateSystemsFile_DisplayName
                                  };

      // Any failure is stored in the result instead of being thrown, so callers inspect Exception
      // rather than catching.
      try
      {
        exportResult.HasDataExported = ExportCatalog(Path.Combine(folder, fileName), context);
      }
      catch (Exception exception)
      {
        exportResult.Exception = exception;
      }
      finally
      {
        ((ICatalogOperationUnitProvider) context.Catalog).Gatherer = null;
      }

      // An audit entry is written only when at least one transformation set was exported and
      // nothing failed.
      if (exportResult.HasDataExported
          && exportResult.Exception == null)
      {
        ExportResult.CreateAuditLogEntry(context, exportResult);
      }

      return exportResult;
    }

    public ExportResult ExportTransformationSets(String path, IEnumerable<TransformationSet> transformationSets, DataContext context)
    {
      if (String.IsNullOrEmpty(path))
      {
        throw new ArgumentException("Argument can't be null or empty");
      }

      path = FileUtils.TryAddFileExtension(path, SupportedFileTypes.Select(e => e.PrimaryFileExtension));

      ExportResult exportResult = new ExportResult(path)
                                  {
                                    DataFormat = Resources.InfinityCoordinateSystemsFile_DisplayName
                                  };

      try
      {
        // The sequence is materialized once, because ExportTransformationSets enumerates it
        // several times and checks it for emptiness first.
        exportResult.HasDataExported = ExportTransformationSets(path, transformationSets.ToList(), context.Catalog);
      }
      catch (Exception exception)
      {
        exportResult.Exception = exception;
      }
      finally
      {
        ((ICatalogOperationUnitProvider) context.Catalog).Gatherer = null;
      }

      if (exportResult.HasDataExported
          && exportResult.Exception == null)
      {
        ExportResult.CreateAuditLogEntry(context, exportResult);
      }

      return exportResult;
    }

    /// <summary>
    /// The parameters are typed as object and cast back inside; path must be a String and context a
    /// DataContext.
    /// </summary>
    private static bool ExportCatalog(object path, object context)
    {
      StorageReference storageReference = StorageReference.CreateFromFilename((String) path);

      bool exportingSomething = false;

      // Disposal runs in reverse order, so the read/write unit and the read unit close before the
      // target catalog.
#if OTHER_DOMAIN_VERSION
      using (GlobalCatalog target = new GlobalCatalog(Settings.Default.CoordinateSystemExportName, storageReference, Settings.Default.CoordinateSystemExportName))
      using (ICatalogOperationUnit source = ((ICatalogOperationUnitProvider) ((DataContext) context).Catalog).BeginRead())
      using (ICatalogOperationUnit target2 = ((CatalogOperationUnitProvider) target).BeginReadWrite())
      {
        // These queries are lazy: the filtering and cloning run only when ExportEntities
        // enumerates them, while source and target2 are still open.
        IEnumerable<TransformationSet> writableTransformationSets = ((DataContext) context).GetFiltered<TransformationSet>(source.Get<TransformationSet>())
                                                                            .Select(t => (TransformationSet) t.CreateWritableClone());

        IEnumerable<CscsModel> cscsModels = ((DataContext) context).GetFiltered<CscsModel>(source.Get<CscsModel>())
                                                                   .Select(m => (CscsModel) m.CreateWritableClone());

        IEnumerable<GeoidModel> geoidModels = ((DataContext) context).GetFiltered<GeoidModel>(source.Get<GeoidModel>())
                                                                     .Select(m => m.CreateWritableClone());

        // Datums, ellipsoids and reference systems are put as they are, with no dependent data
        // copied.
        IEnumerable<Entity> otherEntities = ((DataContext) context).GetFiltered<Entity>(source.Get<Entity>(new[] { typeof (DatumModel), typeof (EllipsoidModel), typeof (ReferenceSystemModel) }))
                                                                   .Select(e => e.CreateWritableClone());

        exportingSomething = ExportEntities(writableTransformationSets, cscsModels, geoidModels, otherEntities, source, target2);
      }

      return exportingSomething;
#endif
#if !OTHER_DOMAIN_VERSION
        return default;
#endif
    }

    /// <summary>
    /// Export a new catalog based on entities in the given source catalog.
    /// </summary>
    /// <param name="writableTransformationSets">
    /// Unfrozen clones of all <see cref="TransformationSet"/>s to export.
    /// The clones will be updated (e.g. the <see cref="TransformationSetFlags.ExportedToCts"/> flag is cleared on all of them).
    /// </param>
    /// <param name="cscsModels">
    /// All <see cref="CscsModel"/>s to export. They will be copied to target.
    /// </param>
    /// <param name="geoidModels">
    /// All <see cref="GeoidModel"/>s to export. They will be copied to target.
    /// </param>
    /// <param name="otherEntities">
    /// Other <see cref="Entity"/>s that have to be put into target.
    /// Note that the entities will not be copied automatically.
    /// </param>
    /// <param name="source">
    /// The source <see cref="ICatalogOperationUnit"/> with read access.
    /// </param>
    /// <param name="target">
    /// The target <see cref="ICatalogOperationUnit"/> with read/write access.
    /// </param>
    /// <returns>
    /// <c>true</c> if the source catalog had some stuff to export; <c>false</c> otherwise.
    /// </returns>
    private static bool ExportEntities(
      IEnumerable<TransformationSet> writableTransformationSets,
      IEnumerable<CscsModel> cscsModels,
      IEnumerable<GeoidModel> geoidModels,
      IEnumerable<Entity> otherEntities,
      ICatalogOperationUnit source,
      ICatalogOperationUnit target)
    {
      bool exportingSomething = false;

      foreach (TransformationSet transformationSet in writableTransformationSets)
      {
        // The ExportedToCts flag is cleared so no exported set carries that mark into the new
        // database; the clone is writable, so the source catalog's entity is left unchanged.
        transformationSet.TransformationSetFlags &= ~TransformationSetFlags.ExportedToCts;
        target.Put(transformationSet, false);

        // Only transformation sets decide the return value; models and other entities written
        // alongside them never make an export count as non-empty on their own.
        exportingSomething = true;
      }

      foreach (CscsModel cscsModel in cscsModels)
      {
        target.Put(cscsModel, false);
        // The model entity is put first and its dependent data is copied afterwards from source to
        // target; both operation units must still be open, which is why all enumeration happens
        // inside the using block.
        cscsModel.CopyCscsModel(source, target, false);
      }

      foreach (GeoidModel geoidModel in geoidModels)
      {
        target.Put(geoidModel, false);
        geoidModel.CopyGeoidModel(source, target, false);
      }

      foreach (Entity otherEntity in otherEntities)
      {
        target.Put(otherEntity, false);
      }

      return exportingSomething;
    }

    /// <summary>
    /// Returns false when no sets are given; otherwise the result of ExportEntities, which is true
    /// when at least one set was written.
    /// </summary>
    private static bool ExportTransformationSets(object path,
                                                 List<TransformationSet> transformationSets,
                                                 object sourceCatalog)
    {
      // An empty selection returns before a database file is created, so no file is written and no
      // audit entry follows.
      if (transformationSets.Any() == false)
      {
        return false;
      }

      StorageReference storageReference = StorageReference.CreateFromFilename((String) path);

#if OTHER_DOMAIN_VERSION
      using (GlobalCatalog target = new GlobalCatalog(Settings.Default.CoordinateSystemExportName, storageReference, Settings.Default.CoordinateSystemExportName))
      using (ICatalogOperationUnit source = ((ICatalogOperationUnitProvider) sourceCatalog).BeginRead())
      using (ICatalogOperationUnit target2 = ((CatalogOperationUnitProvider) target).BeginReadWrite())
      {
        // Each set is re-read from the source operation unit so the clone reflects the catalog
        // state, not the instance the caller passed in.
        IEnumerable<TransformationSet> writableTransformationSets = transformationSets.Select(t => (TransformationSet) source.Get(t).CreateWritableClone());

        // Only sets whose CscsModel is a CscsModel contribute a model; a set referring to the same
        // model as another yields it twice, so it is put twice.
        IEnumerable<CscsModel> cscsModels = transformationSets.Where(ts => ts.CscsModel is CscsModel).Select(ts => source.Get((CscsModel) ts.CscsModel).CreateWritableClone());
        IEnumerable<GeoidModel> geoidModels = transformationSets.Where(ts => ((TransformationSet) ts).GeoidModel is GeoidModel).Select(ts => (GeoidModel) source.Get((GeoidModel) ts.GeoidModel).CreateWritableClone());

        return ExportEntities(writableTransformationSets, cscsModels, geoidModels, Enumerable.Empty<Entity>(), source, target2);
      }
#endif
#if !OTHER_DOMAIN_VERSION
        return default;
#endif
    }
  }
}
