using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Imaging.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using NLog;

namespace Alrinor.Sprout.Data.Imaging.Export
{
    /// <summary>
    /// MEF export attribute; keep it in step with NameInternal and ExporterVersion.
    /// </summary>
    [SproutDataExport("GeoreferencedImage", 1)]
    public sealed class GeoreferencedImageDataExport : IDynamicDataExport, IDataExport, IDataConnector, IImageExport, IHasRuntimeFileExtension
    {
        /// <summary>
        ///     The exporter version.
        /// </summary>
        private const int ExporterVersion = 1;

        /// <summary>
        ///     The internal name.
        /// </summary>
        private const string NameInternal = "GeoreferencedImage";

        /// <summary>
        ///     The exportable types.
        /// </summary>
        private static readonly List<Type> ExportableTypes = new List<Type>
        {
            typeof(IImage)
        };

        /// <summary>
        ///     The file overwriting descriptor.
        /// </summary>
        private static readonly Lazy<DataExportFileOverwritingDescriptor> FileOverwritingDescriptor = new Lazy<DataExportFileOverwritingDescriptor>(() => new GeoreferencedImageExportFileOverwritingDescriptor());

        /// <summary>
        ///     The logger
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///     Gets the dependent file extensions.
        /// </summary>
        /// <value>The dependent file extensions.</value>
        public string[] DependentFileExtensions => new[] { @"jgw", @"pgw", @"tfw" };

        /// <summary>
        ///     Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName => Resources.GeoreferencedImageDataExport;

        /// <summary>
        ///     Gets a value indicating whether this instance is valid filename.
        /// </summary>
        /// <value><c>true</c> if this instance is valid filename; otherwise, <c>false</c>.</value>
        public bool IsFixFilename => false;

        /// <summary>
        ///     Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name => NameInternal;

        /// <summary>
        ///     Gets the order index.
        /// </summary>
        /// <value>The order index.</value>
        public int OrderIndex => 36;

        /// <summary>
        ///     Gets the overwriting descriptor.
        /// </summary>
        /// <value>The overwriting descriptor.</value>
        public DataExportFileOverwritingDescriptor OverwritingDescriptor => FileOverwritingDescriptor.Value;

        /// <summary>
        ///     Gets the predefined filename.
        /// </summary>
        /// <value>The predefined filename.</value>
        public string PredefinedFilename => string.Empty;

        /// <summary>
        ///     Gets the supported file types.
        /// </summary>
        /// <value>The supported file types.</value>
        public SupportedFileType[] SupportedFileTypes => new[]
        {
            new SupportedFileType(string.Format( Resources.Import_FileType_ImageTemplate, Resources.FileType_JPG), @".jpg"),
            new SupportedFileType(string.Format( Resources.Import_FileType_ImageTemplate, Resources.FileType_PNG), @".png"),
            new SupportedFileType(string.Format( Resources.Import_FileType_ImageTemplate, Resources.FileType_TIFF), @".tif")
        };

        /// <summary>
        ///     Gets a value indicating whether this instance supports multithreading.
        /// </summary>
        /// <value><c>true</c> if this instance supports multithreading; otherwise, <c>false</c>.</value>
        public bool SupportsMultithreading => false;

        /// <summary>
        ///     Determines whether this instance can export the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns><c>true</c> if this instance can export the specified context; otherwise, <c>false</c>.</returns>
        public bool CanExport(DataContext context)
        {
            // Exportable only when the filtered set contains at least one georeferenced image.
            return context.GetFiltered(context.QueryCache.GeoreferencedImages).Any();
        }

        /// <summary>
        ///     Exports the specified perspective.
        /// </summary>
        /// <param name="perspective">The perspective.</param>
        /// <param name="exportOptions">The options.</param>
        /// <param name="image">The image.</param>
        /// <param name="folder">The folder.</param>
        /// <param name="overrideFile">
        ///     if set to <c>true</c> override the file.
        /// </param>
        public void Export( IPerspective perspective, object exportOptions, Image image, string folder, bool overrideFile )
        {
            if (perspective == null)
            {
                throw new ArgumentNullException(nameof(perspective));
            }

            if (exportOptions == null)
            {
                throw new ArgumentNullException(nameof(exportOptions));
            }

            if (image == null)
            {
                throw new ArgumentNullException(nameof(image));
            }

            if (folder == null)
            {
                throw new ArgumentNullException(nameof(folder));
            }

            // The cast throws InvalidCastException if the options are not
            // GeoreferencedImageExportOptions.
            ImageExport.ExportImage(perspective, (GeoreferencedImageExportOptions)exportOptions, image, folder, overrideFile);
        }

        /// <summary>
        ///     Export georeferenced images.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="folder">The folder.</param>
        /// <param name="context">The data context.</param>
        /// <returns>The georeferenced image.</returns>
        public ExportResult ExportCatalog( string fileName, string folder, DataContext context )
        {
            if (context?.Catalog == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            if (string.IsNullOrEmpty(folder))
            {
                throw new ArgumentNullException(nameof(folder));
            }

            // Falls back to the georeferenced defaults when the context carries other or no
            // options.
            var options = (context.Options as GeoreferencedImageExportOptions ?? GeoreferencedImageExportOptions.GeoreferencedDefault).Format;
            string nickname;
            switch (options)
            {
                case GeoreferencedImageExportOptions.ImageFormat.JPEG:
                {
                    nickname = "JPG";
                    // The extension is forced to match the format, for example "plan.dat" becomes
                    // "plan.jpg". TIFF and GeoTIFF both give ".tif".
                    fileName = Path.ChangeExtension(fileName, "jpg");
                    break;
                }

                case GeoreferencedImageExportOptions.ImageFormat.PNG:
                {
                    nickname = "PNG";
                    fileName = Path.ChangeExtension(fileName, "png");
                    break;
                }

                case GeoreferencedImageExportOptions.ImageFormat.TIFF:
                {
                    nickname = "TIFF";
                    fileName = Path.ChangeExtension(fileName, "tif");
                    break;
                }

                case GeoreferencedImageExportOptions.ImageFormat.GeoTIFF:
                {
                    nickname = "GeoTIFF";
                    fileName = Path.ChangeExtension(fileName, "tif");
                    break;
                }

                default:
                {
                    // Raised before the try, so an unknown format reaches the caller as an
                    // exception and not as a failed ExportResult.
                    throw new NotSupportedException();
                }
            }

            var sw = Stopwatch.StartNew();

            ExportResult result;
            try
            {
                // The read unit is disposed before exporting, so ImageExport opens its own access
                // to the catalog.
                using (var unit = context.Catalog.BeginRead())
                {
                    // Checks whether the catalog holds any object of an exportable DOM type at
                    // all.
                    if (!unit.Any((from m in ExportableTypes
                                  select TypeMetadataProvider.Instance.GetMetadataForType(m)
                                  into m
                                  select m.DomType).ToArray()))
                    {
                        // Returns before sw.Stop, so nothing is logged and no audit entry is
                        // written.
                        return ExportResult.Empty;
                    }
                }

                // Called with false, whereas the DEM exporter passes true.
                result = new ImageExport(context).Export(fileName, folder, false);
                sw.Stop();
                Logger.Info("Exported in {0}ms", sw.ElapsedMilliseconds);
            }
            catch (Exception ex)
            {
                // Failures are returned, not thrown, and carry the format nickname so the caller
                // can report what was being written.
                return new ExportResult(folder, fileName)
                {
                    Exception = ex,
                    DataFormat = nickname
                };
            }

            // Only successful exports that actually wrote data are audit-logged.
            if (result.HasDataExported && result.Exception == null)
            {
                ExportResult.CreateAuditLogEntry(context, result);
            }

            return result;
        }

        /// <summary>
        ///     Gets the file extension.
        /// </summary>
        /// <param name="context">The data context.</param>
        /// <returns>allowed file extensions.</returns>
        public string GetFileExtension(DataContext context)
        {
            // Reads the options as ImageExportOptions, while ExportCatalog reads
            // GeoreferencedImageExportOptions; missing or other options give ".jpg".
            switch ((context?.Options as ImageExportOptions)?.Format)
            {
                case ImageExportOptions.ImageFormat.JPEG:
                {
                    return ".jpg";
                }

                case ImageExportOptions.ImageFormat.PNG:
                {
                    return ".png";
                }

                case ImageExportOptions.ImageFormat.TIFF:
                case ImageExportOptions.ImageFormat.GeoTIFF:
                {
                    return ".tif";
                }

                default:
                {
                    return ".jpg";
                }
            }
        }

        /// <summary>
        ///     Gets the image file names.
        /// </summary>
        /// <param name="perspective">The perspective.</param>
        /// <param name="exportOptions">The options.</param>
        /// <param name="image">The image.</param>
        /// <param name="folder">The folder.</param>
        /// <returns>The file names.</returns>
        public string[] GetImageFileNames( IPerspective perspective, object exportOptions, Image image, string folder )
        {
            if (image.IsGeoreferenced())
            {
                // Lists JPEG and PNG names together with their world files, whatever format the
                // options select; TIFF names are never included.
                return new[]
                {
                    Path.Combine(folder, image.Name + ".jpg"),
                    Path.Combine(folder, image.Name + ".jgw"),
                    Path.Combine(folder, image.Name + ".png"),
                    Path.Combine(folder, image.Name + ".pgw")
                };
            }

            return new[]
            {
                Path.Combine(folder, image.Name + ".jpg"),
                Path.Combine(folder, image.Name + ".png")
            };
        }

        /// <summary>
        ///     Musts the create subdirectory.
        /// </summary>
        /// <param name="context">The Spout.Data context.</param>
        /// <returns>always false.</returns>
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
    }
}
