/*
 * Writes catalog images to files as PNG, JPEG, TIFF or GeoTIFF, and writes world files for
 * georeferenced images. Export takes the filtered images (only georeferenced ones when the options
 * are GeoreferencedImageExportOptions) and opens one catalog read unit for all of them. It hands
 * each image to CreateGeoreferencedImage or CreateImage, which record successful paths in
 * exportedFileNames, then builds the ExportResult from that list. CreateWorldFile picks a
 * local-grid or WGS84 ellipsoidal writer based on the CRS. ExportImage is a separate static path
 * for one image that takes a perspective and has its own overwrite check.
 */
namespace Alrinor.Sprout.Data.Imaging.Export
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using Alrinor.Sprout.Data.Imaging.Properties;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.Imaging;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Workspace;

    using Convert = System.Convert;

    /// <summary>
    /// Provides an exporter for images stored in a data catalog.
    /// </summary>
    internal sealed class ImageExport
    {
        private readonly DataContext dataContext;
        private readonly ImageExportOptions imageExportOptions;
        /// <summary>
        /// Holds the paths of files written so far and is the only source Export uses to build its
        /// result. It is not readonly because SaveImageAsTiff receives it by ref. It is never
        /// reset, so it keeps growing across Export calls on the same instance.
        /// </summary>
        private List<string> exportedFileNames;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageExport"/> class with a specified data context.
        /// </summary>
        /// <param name="context">
        /// A data context.
        /// </param>
        public ImageExport(DataContext context)
        {
            // A null context and a context without a catalog are both reported as a null context,
            // since Export opens its read unit from the catalog.
            if (context?.Catalog == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            this.dataContext = context;
            // Options of any other type, or none at all, fall back to ImageExportOptions.Default,
            // and every later Format read uses the value chosen here.
            this.imageExportOptions = context.Options as ImageExportOptions ?? ImageExportOptions.Default;
            this.exportedFileNames = new List<string>();
        }

        /// <summary>
        /// Export a <see cref="Image"/>.
        /// </summary>
        /// <param name="perspective">
        ///     Perspective to export image from.
        /// </param>
        /// <param name="imageExportOptions">
        /// Options used for exporting.
        /// </param>
        /// <param name="image">
        /// The <see cref="Image"/> to be exported.
        /// </param>
        /// <param name="folder">
        /// The folder.
        /// </param>
        /// <param name="overrideFile">
        ///     Whether to override the file. If false and the file exists throws а <see cref="InvalidOperationException"/>.
        /// </param>
        public static void ExportImage(IPerspective perspective, ImageExportOptions imageExportOptions, Image image, string folder, bool overrideFile)
        {
            // gi is null for a plain image. It decides only whether an existing world file blocks
            // the export and whether a world file is written.
            var gi = image as GeoreferencedImage;

            // Creates the folder and any missing parents before any path is built. An existing
            // folder is left as it is.
            Directory.CreateDirectory(folder);

            string imagePath;

            // GeoTIFF sets no world file path, so this value stays empty for that format.
            string worldFilePath = string.Empty;

            if (imageExportOptions != null)
            {
                switch (imageExportOptions.Format)
                {
                    case ImageExportOptions.ImageFormat.PNG:
                        imagePath = Path.Combine(folder, image.Name + ".png");

                        // exported PNG image has the same world file format as internally saved PNG image
                        worldFilePath = Path.ChangeExtension(imagePath, "pgw");
                        break;

                    case ImageExportOptions.ImageFormat.JPEG:
                        imagePath = Path.Combine(folder, image.Name + ".jpg");

                        // exported JPG image has the same world file format as internally saved JPG image
                        worldFilePath = Path.ChangeExtension(imagePath, "jgw");
                        break;

                    case ImageExportOptions.ImageFormat.TIFF:
                        imagePath = Path.Combine(folder, image.Name + ".tif");

                        // exported TIFF image has the same world file format as internally saved TIFF image
                        worldFilePath = Path.ChangeExtension(imagePath, "tfw");
                        break;

                    case ImageExportOptions.ImageFormat.GeoTIFF:
                        imagePath = Path.Combine(folder, image.Name + ".tif");
                        break;

                    default:
                        throw new NotSupportedException();
                }
            }
            else
            {
                // Without options the image goes out as JPEG with a .jgw world file path, and the
                // save below uses ellipsoidal heights.
                imagePath = Path.Combine(folder, image.Name + ".jpg");

                // exported JPG image has the same world file format as internally saved JPG image
                worldFilePath = Path.ChangeExtension(imagePath, "jgw");
            }

            // With overrideFile false, an existing image file, or an existing world file for a
            // georeferenced image, throws before anything is written. With true, existing files
            // are written over without a check.
            if (overrideFile == false)
            {
                if (File.Exists(imagePath))
                {
                    throw new InvalidOperationException("Image file exists.");
                }

                if (gi != null && File.Exists(worldFilePath))
                {
                    throw new InvalidOperationException("World file exists.");
                }
            }

            // One read unit covers both the image save and the world file. It is disposed when the
            // block ends, even if a save throws.
            using (ICatalogOperationUnit workUnit = perspective.Catalog.BeginRead())
            {
                // Only PNG uses the PNG saver. Every other case, including null options, goes
                // through SaveImageAsJpeg with the fixed argument 80.
                if (imageExportOptions != null && imageExportOptions.Format == ImageExportOptions.ImageFormat.PNG)
                {
                    image.SaveImageAsPng(workUnit, imagePath);
                }
                else
                {
                    image.SaveImageAsJpeg(
                        workUnit,
                        perspective.TransformationSetProvider,
                        imageExportOptions?.HeightKind ?? HeightKind.Ellipsoidal,
                        imagePath,
                        80);
                }

                // A world file is written only when the options are georeferenced and the image is
                // a GeoreferencedImage with a transformation. The 0.5 offset is passed on as
                // originOffset.
                if (imageExportOptions is GeoreferencedImageExportOptions geoImageExportOptions
                    && gi?.Transformation != null)
                {
                    double pixelCenterOffset;

                    switch (imageExportOptions.Format)
                    {
                        case ImageExportOptions.ImageFormat.PNG:
                        case ImageExportOptions.ImageFormat.JPEG:
                        case ImageExportOptions.ImageFormat.TIFF:
                            pixelCenterOffset = 0.5;

                            break;
                        default:
                            throw new NotSupportedException();
                    }

                    CreateWorldFile(perspective.TransformationSetProvider, geoImageExportOptions.LinearUnit, worldFilePath, gi.Transformation, geoImageExportOptions.CRS, image.Width, image.Height, pixelCenterOffset);
                }
            }
        }

        /// <summary>
        /// Export a <see cref="Image"/> or a <see cref="GeoreferencedImage"/>. It depends on the selected <see cref="ImageExportOptions"/> from the user.
        /// </summary>
        /// <param name="fileName">
        /// The name of the file.
        /// </param>
        /// <param name="folder">
        /// The folder.
        /// </param>
        /// <param name="useImageName">
        /// Flag to indicate if should use the name of the image
        /// </param>
        /// <returns>
        /// The <see cref="ExportResult"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Throws <see cref="ArgumentNullException"/> when <c>folder</c> or <c>fileName</c> is null or empty.
        /// </exception>
        /// <exception cref="NotSupportedException">
        /// Throws <see cref="NotSupportedException"/> when the <see cref="ImageExportOptions.ImageFormat"/> type is not supported.
        /// </exception>
        public ExportResult Export(string fileName, string folder, bool useImageName = false)
        {
            // Both names are required even when a multi-image export or useImageName means
            // fileName is never used in a path.
            if (string.IsNullOrEmpty(folder))
            {
                throw new ArgumentNullException(nameof(folder));
            }

            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            IQueryCache queryCache = this.dataContext.QueryCache;

            if (queryCache == null)
            {
                throw new InvalidOperationException("No query cache found.");
            }

            // ToList<Image> widens the georeferenced list to List<Image>, so both branches of the
            // conditional share one type.
            var images = this.imageExportOptions is GeoreferencedImageExportOptions
                             ? this.dataContext.GetFiltered(queryCache.GeoreferencedImages).ToList<Image>()
                             : this.dataContext.GetFiltered(queryCache.Images).ToList();
            // When the filter leaves no images, no read unit is opened, nothing is written and
            // ExportResult.Empty is returned.
            if (images.Count == 0)
            {
                return ExportResult.Empty;
            }

            bool isGeoreferencedImageExport = this.imageExportOptions is GeoreferencedImageExportOptions;
            string dataFormat;
            string extension;
            string imageTypeLongDescription;
            // Maps the format to three values: the label stored as DataFormat, the extension used
            // for per-image file names, and the description that names the result unless exactly
            // one file was written.
            switch (this.imageExportOptions.Format)
            {
                case ImageExportOptions.ImageFormat.PNG:
                    dataFormat = "PNG";
                    extension = ".png";
                    imageTypeLongDescription = Resources.FileType_PNG;
                    break;
                case ImageExportOptions.ImageFormat.JPEG:
                    dataFormat = "JPG";
                    extension = ".jpg";
                    imageTypeLongDescription = Resources.FileType_JPG;
                    break;
                case ImageExportOptions.ImageFormat.TIFF:
                    dataFormat = "TIFF";
                    extension = ".tif";
                    imageTypeLongDescription = Resources.FileType_TIFF;
                    break;
                case ImageExportOptions.ImageFormat.GeoTIFF:
                    dataFormat = "GeoTIFF";
                    extension = ".tif";
                    imageTypeLongDescription = Resources.FileType_GEOTIFF;
                    break;
                default:
                    throw new NotSupportedException();
            }

            bool isMultipleExport = images.Count > 1;

            using (ICatalogOperationUnit workUnit = this.dataContext.Catalog.BeginRead())
            {
                foreach (var image in images)
                {
                    // fileName is used as given, with no extension added, only for a single image
                    // with neither useImageName nor CreateSubdirectory set. Otherwise each image
                    // is named after itself: images A and B exported as PNG to folder out give
                    // out/A.png and out/B.png.
                    string filePath = isMultipleExport || useImageName || this.imageExportOptions.CreateSubdirectory
                                          ? Path.Combine(folder, image.Name + extension)
                                          : Path.Combine(folder, fileName);

                    // The bool results are not read here. A failed image simply adds no entry to
                    // exportedFileNames, and the result below is built from that list.
                    if (isGeoreferencedImageExport)
                    {
                        this.CreateGeoreferencedImage(workUnit, image, filePath);
                    }
                    else
                    {
                        this.CreateImage(workUnit, image, filePath);
                    }
                }
            }

            // If exactly one file was written, its path names the result; otherwise the format
            // description does. For example, three TIFFs written give the TIFF description here
            // and three aggregated entries below, while zero written gives HasDataExported false.
            var exportResult = new ExportResult(folder, this.exportedFileNames.Count == 1 ? this.exportedFileNames.Single() : imageTypeLongDescription)
                                   {
                                       DataFormat = dataFormat,
                                       HasDataExported = this.exportedFileNames.Count > 0,
                                   };

            // Per-file entries are added only for two or more written files. The list is created
            // before the first one is added.
            if (this.exportedFileNames.Count > 1)
            {
                foreach (string exportedFileName in this.exportedFileNames)
                {
                    if (exportResult.AggregatedExportResults == null)
                    {
                        exportResult.AggregatedExportResults = new List<ExportResult>();
                    }

                    var fileExportResult = new ExportResult(new FileInfo(exportedFileName))
                                               {
                                                   DataFormat = dataFormat, HasDataExported = true,
                                               };

                    exportResult.AggregatedExportResults?.Add(fileExportResult);
                }
            }

            return exportResult;
        }

        /// <summary>
        /// Creates world file for given image transformation in the correct local grid using the specified name and folder.
        /// </summary>
        /// <param name="transformationSetProvider">
        /// The transformation set provider. 
        /// </param>
        /// <param name="linearUnit">
        /// The selected linear unit by the user.
        /// </param>
        /// <param name="worldFileName">
        /// The name of the file.
        /// </param>
        /// <returns>
        /// <c>true</c> if the world file was written; otherwise <c>false</c>.
        /// </returns>
        private static bool CreateWorldFile(
            ITransformationSetProvider transformationSetProvider,
            LinearUnit linearUnit,
            string worldFileName,
            IImageTransformation imageTransformation,
            ICoordinateReferenceSystem crsForExportedWorldFile,
            int imageWidth,
            int imageHeight,
            double originOffset)
        {
            // A missing CRS, or any CRS that is not WGS84 ellipsoidal, takes the local-grid
            // writer. WGS84 ellipsoidal takes the writer that also needs the image width and
            // height.
            if (crsForExportedWorldFile == null || !crsForExportedWorldFile.IsWGS84Ellipsoidal())
            {
                return CreateWorldFileLocalGrid(transformationSetProvider, linearUnit, worldFileName, imageTransformation, originOffset);
            }

            if (crsForExportedWorldFile.IsWGS84Ellipsoidal())
            {
                return CreateWorldFileWgs84Ellipsoidal(transformationSetProvider, worldFileName, imageTransformation, imageWidth, imageHeight, originOffset);
            }

            throw new NotSupportedException("World file can be created only in local grid or wgs84 ellipsoidal coordinate systems right now.");
        }
        
        /// <summary>
        /// First reads the raw affine vectors from the transformation, then turns them into pixel
        /// size, rotation and origin in the local grid. If either step fails it returns false
        /// before any file is touched.
        /// </summary>
        private static bool CreateWorldFileLocalGrid(
            ITransformationSetProvider transformationSetProvider,
            LinearUnit linearUnit,
            string worldFileName,
            IImageTransformation imageTransformation,
            double originOffset)
        {
            // https://docs.safe.com/feme/2021.2/html/FME-Form-Documentation/FME-ReadersWriters/world/world-writer.htm
            // https://en.wikipedia.org/wiki/World_file
            // http://support.esri.com/en/technical-article/000001527
            // Affine parameters of world file describe transformation of a pixel in the image in a CRS
            if (!imageTransformation.TryGetAffineParameters(out Vector2D distance, out Vector2D normal, out Vector2D planar))
            {
                return false;
            }

            if (!imageTransformation.TryGetAffineParametersLocalGrid(transformationSetProvider, distance, normal, planar, originOffset, out Vector2D pixelSize, out Vector2D rotation, out Vector2D origin))
            {
                return false;
            }

            // Pixel sizes and origin are converted to the chosen linear unit, while the rotation
            // terms are written unconverted. The result of TryWriteFile is returned as is.
            return WorldFile.TryWriteFile(worldFileName, UnitExtensions.ToDistanceInUnit(pixelSize.X, linearUnit), UnitExtensions.ToDistanceInUnit(pixelSize.Y, linearUnit), rotation.X, rotation.Y, UnitExtensions.ToDistanceInUnit(origin.X, linearUnit), UnitExtensions.ToDistanceInUnit(origin.Y, linearUnit));
        }

        /// <summary>
        /// Follows the same two steps as the local-grid writer, but passes the image width and
        /// height to the WGS84 conversion and writes its values with no unit conversion.
        /// </summary>
        private static bool CreateWorldFileWgs84Ellipsoidal(
            ITransformationSetProvider transformationSetProvider,
            string worldFileName,
            IImageTransformation imageTransformation,
            int imageWidth,
            int imageHeight,
            double originOffset)
        {
            // https://docs.safe.com/feme/2021.2/html/FME-Form-Documentation/FME-ReadersWriters/world/world-writer.htm
            // https://en.wikipedia.org/wiki/World_file
            // http://support.esri.com/en/technical-article/000001527
            // Affine parameters of world file describe transformation of a pixel in the image in a CRS
            if (!imageTransformation.TryGetAffineParameters(out Vector2D distance, out Vector2D normal, out Vector2D planar))
            {
                return false;
            }

            if (!imageTransformation.TryGetAffineParametersWgs84(transformationSetProvider, imageWidth, imageHeight, distance, normal, planar, originOffset, out Vector2D pixelSize, out Vector2D rotation, out Vector2D origin))
            {
                return false;
            }

            return WorldFile.TryWriteFile(worldFileName, pixelSize.X, pixelSize.Y, rotation.X, rotation.Y, origin.X, origin.Y);
        }

        /// <summary>
        /// Returns false without writing anything when the options or the image are not
        /// georeferenced. TIFF and GeoTIFF differ only in the final bool passed to SaveImageAsTiff.
        /// That method receives exportedFileNames by ref, so this method does not add the path
        /// itself for those two formats.
        /// </summary>
        private bool CreateGeoreferencedImage(ICatalogOperationUnit workUnit, IImage image, string exportFilename)
        {
            if (!(this.imageExportOptions is GeoreferencedImageExportOptions imageExportOptions))
            {
                return false;
            }

            if (!(image is IGeoreferencedImage gi))
            {
                return false;
            }

            bool success;

            // For PNG and JPEG with a transformation, the world file is written before the image.
            // If the world file fails, the method returns false and the image is not saved.
            if ((imageExportOptions.Format == ImageExportOptions.ImageFormat.PNG || imageExportOptions.Format == ImageExportOptions.ImageFormat.JPEG) && gi.Transformation != null)
            {
                double pixelCenterOffset;
                string worldFileExtension;
                switch (imageExportOptions.Format)
                {
                    case ImageExportOptions.ImageFormat.PNG:
                        pixelCenterOffset = 0.5;

                        // exported PNG image has the same world file format as internally saved PNG image
                        worldFileExtension = "pgw";
                        break;
                    case ImageExportOptions.ImageFormat.JPEG:
                        pixelCenterOffset = 0.5;

                        // exported JPG image has the same world file format as internally saved JPG image
                        worldFileExtension = "jgw";
                        break;
                    case ImageExportOptions.ImageFormat.TIFF:
                        pixelCenterOffset = 0.5;

                        // exported TIFF image has the same world file format as internally saved TIFF image
                        worldFileExtension = "tfw";
                        break;
                    default:
                        throw new NotSupportedException();
                }

                // The world file sits beside the image with only its extension changed, so
                // out/A.png gives out/A.pgw.
                string worldFileName = Path.ChangeExtension(exportFilename, worldFileExtension);

                if (CreateWorldFile(this.dataContext.TransformationSetProvider, imageExportOptions.LinearUnit, worldFileName, gi.Transformation, imageExportOptions.CRS, image.Width, image.Height, pixelCenterOffset) == false)
                {
                    return false;
                }
            }

            switch (imageExportOptions.Format)
            {
                case ImageExportOptions.ImageFormat.PNG:
                    success = image.SaveImageAsPng(workUnit, exportFilename);

                    if (success)
                    {
                        this.exportedFileNames.Add(exportFilename);
                    }

                    break;
                // The JPEG save takes the height kind from the options; a world file for this path
                // comes only from the step above.
                case ImageExportOptions.ImageFormat.JPEG:
                    // use JPeg save only to avoid exporting of world file created by exportImage()
                    success = image.SaveImageAsJpeg(workUnit, this.dataContext.TransformationSetProvider, imageExportOptions.HeightKind, exportFilename, 80);

                    if (success)
                    {
                        this.exportedFileNames.Add(exportFilename);
                    }

                    break;
                case ImageExportOptions.ImageFormat.TIFF:
                    success = image.SaveImageAsTiff(workUnit, this.dataContext.TransformationSetProvider, imageExportOptions, exportFilename, ref this.exportedFileNames, false);

                    break;
                case ImageExportOptions.ImageFormat.GeoTIFF:
                    success = image.SaveImageAsTiff(workUnit, this.dataContext.TransformationSetProvider, imageExportOptions, exportFilename, ref this.exportedFileNames, true);

                    break;
                default:
                    throw new NotSupportedException();
            }

            return success;
        }

        /// <summary>
        /// Saves a non-georeferenced image and never writes a world file. A stitched panorama is
        /// tried first. If stitching fails, or the panorama has no tiles, control falls through to
        /// a normal save of the image in the chosen format.
        /// </summary>
        private bool CreateImage(ICatalogOperationUnit workUnit, IImage image, string exportFilename)
        {
            bool success;

            if (this.imageExportOptions.Format == ImageExportOptions.ImageFormat.JPEG
                && image.ImageKind == ImageKind.Panorama
                && this.imageExportOptions.StitchPanorama)
            {
                // Only JPEG exports of panorama images with StitchPanorama set reach this lookup
                // of the panorama behind the image.
                var panorama = this.dataContext.QueryCache.ImageToPanorama[image];
                if (panorama?.Tiles != null && panorama.Tiles.Count > 0)
                {
                    List<string> tempFilePaths = new List<string>();
                    try
                    {
                        string tempDirectoryPath = Path.GetTempPath();
                        string extension = null;
                        foreach (var tile in panorama.Tiles)
                        {
                            // Each tile is saved as JPEG to the system temp folder under its own
                            // name. The extension is taken from the first tile path, so it is
                            // always .jpg here.
                            string tempFilePath = Path.Combine(tempDirectoryPath, tile.Name + ".jpg");
                            tile.SaveImageAsJpeg(workUnit, null, default(HeightKind), tempFilePath, 80);
                            tempFilePaths.Add(tempFilePath);
                            if (string.IsNullOrEmpty(extension))
                            {
                                extension = Path.GetExtension(tempFilePath);
                            }
                        }
                        // On success the stitched file is recorded and the method returns at once.
                        // The finally block still runs and removes the tile files.
                        if (Stitcher.Instance.TryGetStitchedPanorama(panorama, tempDirectoryPath, extension, exportFilename))
                        {
                            this.exportedFileNames.Add(exportFilename);
                            return true;
                        }
                    }
                    finally
                    {
                        // Only paths already added are deleted, and a path is added after its
                        // save. A tile whose save threw is therefore not in the list.
                        foreach (string tempFilePath in tempFilePaths)
                        {
                            File.Delete(tempFilePath);
                        }
                    }
                }
            }

            // GeoTIFF reaches the default case here and throws NotSupportedException, so that
            // format is written only through CreateGeoreferencedImage.
            switch (this.imageExportOptions.Format)
            {
                case ImageExportOptions.ImageFormat.PNG:

                    success = image.SaveImageAsPng(workUnit, exportFilename);

                    break;
                case ImageExportOptions.ImageFormat.JPEG:
                    success = image.SaveImageAsJpeg(workUnit, this.dataContext.TransformationSetProvider, this.imageExportOptions.HeightKind, exportFilename, 80);

                    break;
                case ImageExportOptions.ImageFormat.TIFF:
                    success = image.SaveImageAsTiff(workUnit, exportFilename);

                    break;
                default:
                    throw new NotSupportedException();
            }

            if (success)
            {
                this.exportedFileNames.Add(exportFilename);
            }

            return success;
        }
    }
}
