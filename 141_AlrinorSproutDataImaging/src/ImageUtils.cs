/*
 * Exports the georeferenced images held in a data context's catalog to one file in a given folder.
 * The export options choose the format, and the format sets both the format label and the file
 * extension. A short read-only catalog query skips the export when no georeferenced image is
 * stored; otherwise ImageExport does the work. Failures are not thrown to the caller but are
 * carried in the returned result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Imaging.Export;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.Imaging
{
    [Export(typeof(IImageUtils))]
    internal sealed class ImageUtils : IImageUtils
    {
        public ExportResult ExportGeoreferencedImages(string fileName, string folder, DataContext context)
        {
            // A context whose Catalog is null is also reported under the context parameter name.
            if (context?.Catalog == null) throw new ArgumentNullException(nameof(context));
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException(nameof(fileName));
            if (string.IsNullOrEmpty(folder)) throw new ArgumentNullException(nameof(folder));

            // Options that are not ImageExportOptions fall back to the default options' format.
            ImageExportOptions.ImageFormat format = (context.Options as ImageExportOptions ?? ImageExportOptions.Default).Format;
            string dataFormat;
            Stopwatch stopWatch;
            switch (format)
            {
                case ImageExportOptions.ImageFormat.PNG:
                    dataFormat = "PNG";
                    fileName = Path.ChangeExtension(fileName, "png");
                    break;
                case ImageExportOptions.ImageFormat.JPEG:
                    dataFormat = "JPG";
                    fileName = Path.ChangeExtension(fileName, "jpg");
                    break;
                case ImageExportOptions.ImageFormat.TIFF:
                    dataFormat = "TIFF";
                    fileName = Path.ChangeExtension(fileName, "tif");
                    break;
                // GeoTIFF uses the same .tif extension as plain TIFF, so only the format label
                // tells the two apart.
                case ImageExportOptions.ImageFormat.GeoTIFF:
                    dataFormat = "GeoTIFF";
                    fileName = Path.ChangeExtension(fileName, "tif");
                    break;
                default:
                    throw new NotSupportedException();
            }

            stopWatch = Stopwatch.StartNew();
            // The caller gets this placeholder when nothing is exported, or when an exception is
            // caught before Export returns.
            ExportResult exportResult = new ExportResult(folder, fileName) { DataFormat = dataFormat, HasDataExported = false };
            try
            {
                using (ICatalogOperationUnit catalogUnit = context.Catalog.BeginRead())
                {
                    // The exportable interfaces are mapped to their DOM types so the catalog can
                    // be asked whether it holds any instance of them. The read unit is disposed
                    // before the export starts.
                    if (!catalogUnit.Any(ExportableTypes.Select(TypeMetadataProvider.Instance.GetMetadataForType).Select(m => m.DomType).ToArray()))
                    {
                        return exportResult;
                    }
                }

                // Export builds its own result, which replaces the placeholder. The elapsed time
                // is logged only on this successful path.
                exportResult = new ImageExport(context).Export(fileName, folder);
                stopWatch.Stop();
                Logger.Info(CultureInfo.InvariantCulture, "Exported in {0}ms", stopWatch.ElapsedMilliseconds);
            }
            catch (Exception exception)
            {
                exportResult.Exception = exception;
            }

            return exportResult;
        }

        /// <summary>
        /// Types whose presence in the catalog makes an export worthwhile.
        /// </summary>
        private static readonly List<Type> ExportableTypes = new List<Type> { typeof(IGeoreferencedImage) };
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
