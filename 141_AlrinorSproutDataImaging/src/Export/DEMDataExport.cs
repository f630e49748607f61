using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.Imaging.Properties;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;

namespace Alrinor.Sprout.Data.Imaging.Export
{
    [SproutDataExport("DEM", 1)]
    public sealed class DEMDataExport : IDynamicDataExport, IDataExport, IDataConnector, IHasRuntimeFileExtension
    {
        /// <summary>
        ///     The exporter version.
        /// </summary>
        private const int ExporterVersion = 1;

        /// <summary>
        ///     The internal name.
        /// </summary>
        private const string NameInternal = "DEM";

        /// <summary>
        ///     The exportable types.
        /// </summary>
        private static readonly List<Type> ExportableTypes = new List<Type>
        {
            typeof(ISurface)
        };

        /// <summary>
        ///     The logger
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///     Gets the dependent file extensions.
        /// </summary>
        /// <value>The dependent file extensions.</value>
        public string[] DependentFileExtensions => new string[]
        {
        };

        /// <summary>
        ///     Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName => Resources.DEMDataExport;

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
        public int OrderIndex => 37;

        /// <summary>
        ///     Gets the overwriting descriptor.
        /// </summary>
        /// <value>The overwriting descriptor.</value>
        public DataExportFileOverwritingDescriptor OverwritingDescriptor => DEMExportFileOverwritingDescriptor.Instance;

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
            // Exportable only when the filtered context holds at least one surface.
            return context.GetFiltered(context.QueryCache.Surfaces).Any();
        }

        /// <summary>
        ///     Export DEM surfaces.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="folder">The folder.</param>
        /// <param name="context">The data context.</param>
        /// <returns>The DEM surface.</returns>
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

            var sw = Stopwatch.StartNew();

            ExportResult result;
            try
            {
                using (var unit = context.Catalog.BeginRead())
                {
                    // Returns Empty when the catalog holds no ISurface-backed objects, before any
                    // file is written.
                    if (!unit.Any((from m in ExportableTypes
                                  select TypeMetadataProvider.Instance.GetMetadataForType(m)
                                  into m
                                  select m.DomType).ToArray()))
                    {
                        return ExportResult.Empty;
                    }
                }

                // Called with true, whereas the georeferenced image exporter passes false.
                result = new DEMExport(context).Export(fileName, folder, true);
                sw.Stop();
                Logger.Info(CultureInfo.InvariantCulture, "Exported in {0}ms", sw.ElapsedMilliseconds);
            }
            catch (Exception ex)
            {
                string nickname;
                // The nickname is worked out only on failure. A format other than TIFF or GeoTIFF
                // throws NotSupportedException here, which replaces the original exception.
                switch ((context.Options as DEMExportOptions ?? DEMExportOptions.Default).Format)
                {
                    case ImageExportOptions.ImageFormat.TIFF:
                    {
                        nickname = @"DEMTIFF";
                        break;
                    }

                    case ImageExportOptions.ImageFormat.GeoTIFF:
                    {
                        nickname = @"DEMGeoTIFF";
                        break;
                    }

                    default:
                    {
                        throw new NotSupportedException();
                    }
                }

                return new ExportResult(folder, fileName)
                {
                    Exception = ex,
                    DataFormat = nickname
                };
            }

            // Audit entries are written only for successful exports that produced data.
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
            // Always TIFF, whatever the context options.
            return ".tif";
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
