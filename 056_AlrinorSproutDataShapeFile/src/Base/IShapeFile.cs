namespace Alrinor.Sprout.Data.ShapeFile.Base
{
  /// <summary>
  /// A shapefile named by base name and folder, with its import and export.
  /// </summary>
  internal interface IShapeFile
  {
    DataContext DataContext { get; }

    string FileName { get; }

    string Folder { get; }

    ExportResult Export();

    ImportResult Import();
  }
}
