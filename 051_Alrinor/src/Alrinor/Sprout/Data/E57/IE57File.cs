using System;

namespace Alrinor.Sprout.Data.E57
{
  /// <summary>
  /// Owns a native file handle; callers must call Dispose even when Import throws.
  /// </summary>
  internal interface IE57File : IDisposable
  {
    #region Properties

    /// <summary>
    /// Describes the source file; set once the file has been read.
    /// </summary>
    Alrinor.Sprout.Dom.IDataSource DataSource { get; }

    #endregion

    #region Methods

    /// <summary>
    /// Imports data from an E57 into a catalog.
    /// </summary>
    /// <param name="catalog">Catalog that receives the imported data.</param>
    /// <param name="importOptions">Options to control the import.</param>
    void Import(Alrinor.Sprout.Workspace.IPersistenceCatalog catalog, Model.IMetadataProvider importOptions);

    /// <summary>
    /// Exports data from a catalog into a native E57 file.
    /// </summary>
    /// <param name="context">Context containing the current catalog.</param>
    void Export(DataContext context);

    #endregion
  }
}
