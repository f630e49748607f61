/*
 * Connects image export to the data-export framework, registered under the name "Image" with
 * version 1. Its fixed properties tell the host the display name, the JPEG, PNG and TIFF/GeoTIFF
 * file types, that there are no dependent files, that the file name is not fixed and that
 * multithreading is not supported. Export handles one image through ImageExport.ExportImage.
 * ExportCatalog exports the context's images through an ImageExport instance. It first maps the
 * chosen format to a file extension and a data-format label, and it records the time taken and an
 * audit entry when the export succeeds. GetFileExtension uses the same format-to-extension mapping
 * but has no default options to fall back on.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data.Imaging.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;

using NLog;

using Image = Alrinor.Sprout.Dom.Imaging.Image;

#endregion

namespace Alrinor.Sprout.Data.Imaging.Export
{
  [SproutDataExport(NameInternal, 1)]
  public sealed partial class ImageDataExport : IDynamicDataExport, IImageExport, IHasRuntimeFileExtension
  {
    /// <summary>
    /// These are the DOM types whose presence in the catalog ExportCatalog checks before it does
    /// any work.
    /// </summary>
    private static readonly List<Type> ExportableTypes = new List<Type>
                                                         {
                                                           typeof(Dom.Imaging.IImage)
                                                         };

    private const int ExporterVersion = 1;

    /// <summary>
    /// The descriptor is built once, on the first OverwritingDescriptor read, and shared by all
    /// instances.
    /// </summary>
    private static readonly Lazy<DataExportFileOverwritingDescriptor> FileOverwritingDescriptor =
      new Lazy<DataExportFileOverwritingDescriptor>(() => new ImageExportFileOverwritingDescriptor());

    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private const string NameInternal = "Image";

    #region IDataExporter Members

    public string[] DependentFileExtensions
    {
      get
      {
        return new string[0];
      }
    }

    public string DisplayName
    {
      get
      {
        return Resources.ImageDataExport;
      }
    }

    public bool IsFixFilename
    {
      get
      {
        return false;
      }
    }

    public string Name
    {
      get
      {
        return NameInternal;
      }
    }

    public int OrderIndex
    {
      get
      {
        return 35;
      }
    }

    public DataExportFileOverwritingDescriptor OverwritingDescriptor
    {
      get
      {
        return FileOverwritingDescriptor.Value;
      }
    }

    public string PredefinedFilename
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// TIFF and GeoTIFF share the ".tif" extension and differ only in their descriptions. A new
    /// array is built on each read.
    /// </summary>
    public SupportedFileType[] SupportedFileTypes
    {
      get
      {
        return new[]
               {
                 new SupportedFileType(string.Format(Resources.Import_FileType_ImageTemplate, Resources.FileType_JPG), ".jpg"),
                 new SupportedFileType(string.Format(Resources.Import_FileType_ImageTemplate, Resources.FileType_PNG), ".png"),
                 new SupportedFileType(string.Format(Resources.Import_FileType_ImageTemplate, Resources.FileType_TIFF), ".tif"),
                 new SupportedFileType(string.Format(Resources.Import_FileType_ImageTemplate, Resources.FileType_GEOTIFF), ".tif")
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

    #region Public methods

    /// <summary>
    /// Determines whether the current context can export images.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <returns>True if exporting images is allowed, otherwise false.</returns>
    public bool CanExport(DataContext context)
    {
      // Returns true when at least one image is left after the context's filter. A null context or
      // query cache throws rather than returning false.
      return context.GetFiltered(context.QueryCache.Images).Any();
    }

    /// <summary>
    /// Exports the Image to the specified folder.
    /// </summary>
    /// <param name="perspective">The current workspace perspective.</param>
    /// <param name="exportOptions">Options that should be used for export.</param>
    /// <param name="image">The Image that should be exported.</param>
    /// <param name="folder">The destination directory to export the Image to.</param>
    /// <param name="overrideFile">Specifies if an existing file should be overridden.</param>
    public void Export(
      IPerspective perspective,
      object exportOptions,
      Image image,
      string folder,
      bool overrideFile)
    {
      if (perspective == null)
      {
        throw new ArgumentNullException("perspective");
      }
      if (exportOptions == null)
      {
        throw new ArgumentNullException("exportOptions");
      }
      if (image == null)
      {
        throw new ArgumentNullException("image");
      }
      if (folder == null)
      {
        throw new ArgumentNullException("folder");
      }

      // The export options argument is checked for null and passed on to the exporter.
      ImageExport.ExportImage(perspective, exportOptions as ImageExportOptions, image, folder, overrideFile);
    }

    public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
    {
      // A null context and a context without a catalog are both reported as "context".
      if (context?.Catalog == null)
      {
        throw new ArgumentNullException("context");
      }
      if (string.IsNullOrEmpty(fileName))
      {
        throw new ArgumentNullException("fileName");
      }
      if (string.IsNullOrEmpty(folder))
      {
        throw new ArgumentNullException("folder");
      }

      string dataFormat;
      // Options that are missing or of another type fall back to the image defaults, so no format
      // error arises from the option type here.
      ImageExportOptions imageExportOptions = context.Options as ImageExportOptions ?? ImageExportOptions.Default;

      // Whatever extension the caller gave is replaced; for example, "scene.jpg" with TIFF chosen
      // becomes "scene.tif". The label set here is also used in the error result.
      switch (imageExportOptions.Format)
      {
        case ImageExportOptions.ImageFormat.JPEG:
          fileName = Path.ChangeExtension(fileName, "jpg");
          dataFormat = "JPG";
          break;
        case ImageExportOptions.ImageFormat.PNG:
          fileName = Path.ChangeExtension(fileName, "png");
          dataFormat = "PNG";
          break;
        case ImageExportOptions.ImageFormat.TIFF:
          fileName = Path.ChangeExtension(fileName, "tif");
          dataFormat = "TIFF";
          break;
        case ImageExportOptions.ImageFormat.GeoTIFF:
          fileName = Path.ChangeExtension(fileName, "tif");
          dataFormat = "GeoTIFF";
          break;
        default:
          throw new NotSupportedException();
      }

      Stopwatch stopwatch = Stopwatch.StartNew();
      ExportResult exportResult;
      try
      {
        // The read unit is disposed before the export starts and is only used to ask whether any
        // object of the exportable types exists. Each Type is mapped to its DomType through the
        // metadata provider.
        using (ICatalogOperationUnit unit = context.Catalog.BeginRead())
        {
          if (!unit.Any(ExportableTypes.Select(TypeMetadataProvider.Instance.GetMetadataForType).Select(m => m.DomType).ToArray()))
          {
            // This early return skips both the timing log and the audit entry.
            return ExportResult.Empty;
          }
        }

        ImageExport exporter = new ImageExport(context);
        exportResult = exporter.Export(fileName, folder, true);

        stopwatch.Stop();
        Logger.Info(CultureInfo.InvariantCulture, "Exported in {0}ms", stopwatch.ElapsedMilliseconds);
      }
      catch (Exception ex)
      {
        // Any failure, including one from the catalog check, becomes a result that carries the
        // exception, the folder, the adjusted file name and the label, and it skips the audit
        // entry.
        return new ExportResult(folder, fileName) { Exception = ex, DataFormat = dataFormat };
      }

      // The audit entry needs both exported data and no exception recorded on the result.
      if (exportResult.HasDataExported && exportResult.Exception == null)
      {
        ExportResult.CreateAuditLogEntry(context, exportResult);
      }

      return exportResult;
    }

    public string GetFileExtension(DataContext context)
    {
      // A null context or options of another type end in NotSupportedException, unlike
      // ExportCatalog, which uses the defaults.
      var imageExportOptions = context?.Options as ImageExportOptions;

      if (imageExportOptions != null)
      {
        switch (imageExportOptions.Format)
        {
          case ImageExportOptions.ImageFormat.PNG:
            return ".png";
          case ImageExportOptions.ImageFormat.JPEG:
            return ".jpg";
          case ImageExportOptions.ImageFormat.TIFF:
          case ImageExportOptions.ImageFormat.GeoTIFF:
            return ".tif";
        }
      }

      throw new NotSupportedException();
    }

    public string[] GetImageFileNames(
      IPerspective perspective,
      object exportOptions,
      Image image,
      string folder)
    {
      // The perspective and options are ignored, so every candidate name is listed. Image "A" in
      // folder F gives F/A.jpg, F/A.png and F/A.tif.
      return new string[]
             {
               Path.Combine(folder, image.Name + ".jpg"),
               Path.Combine(folder, image.Name + ".png"),
               Path.Combine(folder, image.Name + ".tif")
             };
    }

    /// <summary>This export proposes no name of its own.</summary>
    public bool TryGetName(DataContext context, out string name)
    {
        name = null;
        return false;
    }

    public bool MustCreateSubdirectory(DataContext context)
    {
      return false;
    }

    #endregion
  }
}
