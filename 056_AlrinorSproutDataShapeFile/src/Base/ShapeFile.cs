/*
 * Holds a shapefile's base name, folder and data context, and passes them to separate export and
 * import routines. Import joins the folder, the extension-less name and ".shp" into the path it
 * reads. Dispose only sets a flag.
 */
using System;
using System.IO;

namespace Alrinor.Sprout.Data.ShapeFile.Base
{
  internal sealed class ShapeFile : IShapeFile, IDisposable
  {
    #region Constants

    internal const string DBaseFileExtension = ".dbf";
    internal const string IndexFileExtension = ".shx";
    internal const string ShapeFileExtension = ".shp";

    #endregion
    public ShapeFile(DataContext context, string fileName, string folder)
    {
      this.DataContext = context;
      // The extension is stripped so that one base name can take each of the three extensions;
      // "roads.dbf" and "roads.shp" both become "roads".
      this.FileName = Path.GetFileNameWithoutExtension(fileName);
      this.Folder = folder;
    }

    #region Members

    private bool disposed;

    #endregion
    public DataContext DataContext { get; private set; }

    public string FileName { get; private set; }

    public string Folder { get; private set; }

    public void Dispose()
    {
      Dispose(true);

      GC.SuppressFinalize(this);
    }

    public ExportResult Export()
    {
      global::Alrinor.Sprout.Data.ShapeFile.Export.ShapeFileExport shapeFileExport =
        new global::Alrinor.Sprout.Data.ShapeFile.Export.ShapeFileExport(this);
      return shapeFileExport.Export();
    }

    public ImportResult Import()
    {
      // A null connector is passed here; the overload below supplies one.
      ShapeFileImport import = new ShapeFileImport(DataContext, Path.Combine(Folder, FileName + ShapeFileExtension), null);
      return import.Import();
    }

    public ImportResult Import(ZenoConnector zenoConnector)
    {
      ShapeFileImport import = new ShapeFileImport(DataContext, Path.Combine(Folder, FileName + ShapeFileExtension), zenoConnector);
      return import.Import();
    }

    private void Dispose(bool disposing)
    {
      // Repeated calls change nothing once the flag is set.
      if (!disposed)
      {
        disposed = true;
      }
    }
  }
}
