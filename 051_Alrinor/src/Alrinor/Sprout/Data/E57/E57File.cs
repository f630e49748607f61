using System;
using System.IO;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using Exporting;
using Native;

namespace Alrinor.Sprout.Data.E57
{
  /// <summary>
  /// The managed wrapper over a native E57 file (its C++/CLI body is not in the part). The native
  /// E57 library is the stand-in stubs/Alrinor.Sprout.Pcl.Codec.Native, which refuses to read or
  /// write a file.
  /// </summary>
  internal sealed unsafe class E57File : IE57File
  {
    private readonly string fileName;
    private NativeBlock* handle;

    private E57File(string fileName)
    {
      this.fileName = fileName;
      PclNativeFile.OpenReader(fileName);
    }

    public static IE57File Open(string fileName)
    {
      if (fileName == null)
        throw new ArgumentNullException("fileName");
      if (!File.Exists(fileName))
        throw new FileNotFoundException("The E57 file does not exist.", fileName);
      return new E57File(fileName);
    }

    public IDataSource DataSource { get; private set; }

    public void Import(IPersistenceCatalog catalog, IMetadataProvider importOptions)
    {
      if (catalog == null)
        throw new ArgumentNullException("catalog");
      PclNativeFile.OpenReader(this.fileName);
    }

    public void Export(DataContext context)
    {
      using (E57Exporter exporter = new E57Exporter(this))
        exporter.Export(context.Catalog, null);
    }

    /// <summary>The native file handle the exporter writes through.</summary>
    internal NativeBlock* m5anWsmd0Y()
    {
      return this.handle;
    }

    public void Dispose()
    {
      if (this.handle != null)
        NativeBlock.Release(this.handle);
      this.handle = null;
    }
  }
}
