/*
 * Imports image files, with their optional world files, into the catalog as plain or georeferenced
 * images. Every overload leads into the batch Import. That method opens one read-write catalog
 * unit, turns each world file into an image transformation, builds and stores each image, and
 * flushes once at the end. Along the way it may compress a very large TIFF into a temporary copy,
 * sets each image's date from a media tag or from file times, and shares equal camera calibrations
 * between images. For a batch of several images it can also gather them into one image group. An
 * error ends the batch and is returned as a failed result rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Imaging.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using NLog;

namespace Alrinor.Sprout.Data.Imaging.Import
{
    public sealed class ImageImport
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Supplies the options, catalog, name builder and transformation set provider that the
        /// import reads.
        /// </summary>
        private readonly DataContext context;

        public ImageImport(DataContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// The world-file letters map as C and F to the shifts, B and D to the skews, and A and E
        /// to the scales. This overload has no CRS, so it never takes the WGS84 control-point
        /// route. It returns null when there is no world file or when any coefficient is NaN.
        /// </summary>
        public static ImageTransformation CreateImageTransformationFromWorldFile(WorldFile worldFile, LinearUnit linearUnit)
        {
            return worldFile != null
                ? CreateImageTransformation(worldFile.C, worldFile.F, worldFile.B, worldFile.D, worldFile.A, worldFile.E, linearUnit)
                : null;
        }

        /// <summary>
        /// The image is wrapped in an array and the first result is returned. If the batch threw
        /// before any image succeeded, that first result is the failure result.
        /// </summary>
        internal ImportResult Import(ImageFilePair image)
        {
            return Import(new[] { image }).FirstOrDefault();
        }

        internal IEnumerable<ImportResult> Import(IEnumerable<ImageFilePair> imageFilePairs)
        {
            return Import(imageFilePairs, null);
        }

        internal ImportResult Import(ImageFilePair image, IDataSource dataSource)
        {
            return Import(new[] { image }, dataSource).FirstOrDefault();
        }

        internal IEnumerable<ImportResult> Import(IEnumerable<ImageFilePair> imageFilePairs, IDataSource dataSource)
        {
            DateTime dateTime;
            string universalName;

            List<ImportResult> importResults = new List<ImportResult>();

            Stopwatch stopWatch = Stopwatch.StartNew();
            try
            {
                // Without image import options, a fresh options object is used with metres as the
                // linear unit; every other setting keeps that type's defaults.
                IImageImportOptions importOptions = context.Options as IImageImportOptions ?? new ImageImportOptions { LinearUnit = LinearUnit.Meter };
                using (ICatalogOperationUnit catalogUnit = BeginImport(context.Catalog))
                {
                    ImageGroup imageGroup;
                    // A group is created only when requested and when there is more than one
                    // image. Count() enumerates the sequence once before the loop enumerates it
                    // again.
                    if (!importOptions.CreateImageGroup || imageFilePairs.Count() <= 1)
                    {
                        imageGroup = null;
                    }
                    else
                    {
                        imageGroup = new ImageGroup
                        {
                            Name = context.EntityNameBuilder.CreateNewImageGroupName(null),
                            DateTime = DateTime.Now,
                            DataSource = DataSource.UserEntered
                        };
                    }

                    // Keyed by the calibration itself, so calibrations that compare equal map to
                    // one stored instance, and later images reference that instance.
                    Dictionary<ICameraCalibration, ICameraCalibration> cameraCalibrations = new Dictionary<ICameraCalibration, ICameraCalibration>();

                    foreach (ImageFilePair imageFilePair in imageFilePairs)
                    {
                        // Yields null when the pair has no world file or any coefficient is NaN; a
                        // plain Image is then created instead of a GeoreferencedImage.
                        ImageTransformation imageTransformation = imageFilePair.WorldFile != null
                            ? CreateImageTransformation(imageFilePair.WorldFile.C, imageFilePair.WorldFile.F, imageFilePair.WorldFile.B, imageFilePair.WorldFile.D, imageFilePair.WorldFile.A, imageFilePair.WorldFile.E, importOptions.LinearUnit, importOptions.AngularUnit, importOptions.CRS)
                            : null;

                        // A data source supplied by the caller is shared by every image in the
                        // batch. Otherwise each image gets a data source built from its own file.
                        Image image = imageTransformation == null
                            ? new Image { DataSource = dataSource ?? CreateDataSource(imageFilePair), Name = Path.GetFileNameWithoutExtension(imageFilePair.FullFilePath) }
                            : new GeoreferencedImage { DataSource = dataSource ?? CreateDataSource(imageFilePair), Transformation = imageTransformation, Name = Path.GetFileNameWithoutExtension(imageFilePair.FullFilePath) };
                        string compressedFileName = null;
                        // Captured before compression can replace FullFilePath, so file dates are
                        // read from the user's file and not from the temporary copy.
                        string originalFilePath = imageFilePair.FullFilePath;
                        // For stores other than External, the file's universal name is recorded
                        // when it can be resolved; otherwise the local path is recorded.
                        if (importOptions.StoreKind != ImageDataStoreKind.External)
                        {
                            image.FileName = FileUtils.TryGetUniversalName(imageFilePair.FullFilePath, out universalName) ? universalName : imageFilePair.FullFilePath;
                        }
                        else
                        {
                            FileInfo fileInfo = new FileInfo(imageFilePair.FullFilePath);
                            // Only files in an External store that exceed 1,000,000,000 bytes and
                            // have a .tif or .tiff extension are compressed. They are compressed
                            // with PackBits into a temporary copy, and that copy's path replaces
                            // the pair's path.
                            if (fileInfo.Length > 1000_000_000)
                            {
                                string extension = Path.GetExtension(imageFilePair.FullFilePath);
                                if (string.Equals(extension, ".tif", StringComparison.OrdinalIgnoreCase) ||
                                    string.Equals(extension, ".tiff", StringComparison.OrdinalIgnoreCase))
                                {
                                    // GetTempFileName creates an empty file. The copy is written
                                    // under the same name with the TIFF extension instead, and the
                                    // empty temp file is deleted whether or not compression
                                    // succeeds.
                                    string tempFileName = Path.GetTempFileName();
                                    compressedFileName = Path.ChangeExtension(tempFileName, extension);
                                    try
                                    {
                                        Tiff.Compress(imageFilePair.FullFilePath, compressedFileName, TiffCompressionKind.Packbits);
                                        imageFilePair.FullFilePath = compressedFileName;
                                    }
                                    finally
                                    {
                                        File.Delete(tempFileName);
                                    }
                                }
                            }
                        }

                        // The stored FileName is preferred. When it is unset, as in the External
                        // branch, the pair's current path is passed, and that path may be the
                        // compressed copy.
                        image.ImportImage(catalogUnit, context.TransformationSetProvider, importOptions.HeightKind, string.IsNullOrEmpty(image.FileName) ? imageFilePair.FullFilePath : image.FileName);
                        // The date comes from the DateTime media tag first. Failing that, it is
                        // the earlier of the original file's creation and last-write times; for a
                        // georeferenced image this is then replaced by the world file's date,
                        // which is DateTime.MinValue if that file is absent.
                        if (image.TryGetMediaTagValue("DateTime", out dateTime))
                        {
                            image.DateTime = dateTime;
                        }
                        else
                        {
                            image.DateTime = GetDateTime(originalFilePath);
                            if (image is GeoreferencedImage)
                            {
                                image.DateTime = GetDateTime(GetWorldFilePath(originalFilePath));
                            }
                        }

                        ICameraCalibration cameraCalibration = image.InteriorOrientation?.CameraCalibration;
                        if (cameraCalibration != null)
                        {
                            image.InteriorOrientation.CameraCalibration = cameraCalibrations.GetOrAdd(cameraCalibration, _ => cameraCalibration);
                        }

                        // With a shared data source, each image overwrites Created in turn, so the
                        // last image's date remains.
                        image.DataSource.Created = image.DateTime;
                        catalogUnit.Put(image, false);

                        // Success is recorded as soon as the image is put, before the single Flush
                        // at the end.
                        importResults.Add(new ImportResult { DataSource = image.DataSource, HasDataImported = true });
                        if (imageGroup != null)
                        {
                            // Each image gets its own station, which carries that image's
                            // instrument setup.
                            ImageStation station = new ImageStation { Setup = image.InstrumentSetup };
                            station.Images.Add(image);
                            imageGroup.ImageStations.Add(station);
                        }

                        if (!string.IsNullOrEmpty(compressedFileName))
                        {
                            File.Delete(compressedFileName);
                        }
                    }

                    // The group is stored only if at least one station was added to it.
                    if (imageGroup != null && imageGroup.ImageStations.Count > 0)
                    {
                        catalogUnit.Put(imageGroup, false);
                    }

                    // One flush covers the whole batch. It is skipped when any image throws,
                    // because the exception leaves the using block first.
                    catalogUnit.Flush();
                }
            }
            catch (Exception exception)
            {
                // The failure result is appended after any success results already recorded for
                // earlier images.
                importResults.Add(new ImportResult { Exception = exception, HasDataImported = false });
            }
            finally
            {
                stopWatch.Stop();
                // Time per image is the total divided by the result count, and that count includes
                // the failure result when one was added.
                Logger.Info("Image import ({0} images) have been completed in {1}ms ({2}ms per image)", importResults.Count, stopWatch.ElapsedMilliseconds, stopWatch.ElapsedMilliseconds / (double)importResults.Count);
            }

            return importResults;
        }

        /// <summary>
        /// The format is derived from the pair's extension. OriginalFilename is the pair's full
        /// path at the time of the call.
        /// </summary>
        private static DataSource CreateDataSource(ImageFilePair image)
        {
            return new DataSource
            {
                DataFormat = DataSourceMetadata.DataFormatFromExtension(image.Extension),
                Name = image.FileName,
                OriginalFilename = image.FullFilePath
            };
        }

        /// <summary>
        /// Returns DateTime.MinValue for an empty path or a missing file. Otherwise it returns the
        /// earlier of the two times; for example, a copy whose creation time is later than its
        /// last-write time yields the last-write time.
        /// </summary>
        private static DateTime GetDateTime(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return DateTime.MinValue;
            }

            FileInfo fileInfo = new FileInfo(path);
            return fileInfo.CreationTime > fileInfo.LastWriteTime ? fileInfo.LastWriteTime : fileInfo.CreationTime;
        }

        /// <summary>
        /// Maps an image path to its world-file path, ignoring case: for example, photo.JPG becomes
        /// photo.jgw. A world-file path is returned unchanged. An empty extension or any other
        /// extension throws NotSupportedException, which the batch's catch turns into a failed
        /// result.
        /// </summary>
        private static string GetWorldFilePath(string fullPath)
        {
            switch (Path.GetExtension(fullPath)?.ToLowerInvariant())
            {
                case null:
                    return null;
                case ".jpg":
                case ".jpeg":
                    return Path.ChangeExtension(fullPath, "jgw");
                case ".png":
                    return Path.ChangeExtension(fullPath, "pgw");
                case ".tiff":
                case ".tif":
                    return Path.ChangeExtension(fullPath, "tfw");
                case ".jgw":
                    return fullPath;
                case ".pgw":
                    return fullPath;
                case ".tfw":
                    return fullPath;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// World-file C and F locate the centre of the top-left pixel, so half a pixel is
        /// subtracted along both axes to reach its corner. For example, A=2, B=0 and C=100 give 100
        /// − 1 − 0 = 99.
        /// </summary>
        private static ImageTransformation CreateImageTransformation(double shiftX, double shiftY, double skewX, double skewY, double scaleX, double scaleY, LinearUnit linearUnit)
        {
            if (double.IsNaN(shiftX) || double.IsNaN(shiftY) || double.IsNaN(skewX) || double.IsNaN(skewY) || double.IsNaN(scaleX) ||
                double.IsNaN(scaleY))
            {
                return null;
            }

            double realShiftX = scaleX * -0.5 + skewX * -0.5 + shiftX;
            double realShiftY = scaleY * -0.5 + skewY * -0.5 + shiftY;

            return ImageTransformation.Create(realShiftX.ToDistance(linearUnit), realShiftY.ToDistance(linearUnit),
                skewX.ToDistance(linearUnit), skewY.ToDistance(linearUnit), scaleX.ToDistance(linearUnit), scaleY.ToDistance(linearUnit));
        }

        /// <summary>
        /// Uses the same half-pixel shift as the static overload. For a WGS84 ellipsoidal CRS, the
        /// coefficients are read as angles and turned into control points in the local grid.
        /// Otherwise they become distances in the linear unit.
        /// </summary>
        private ImageTransformation CreateImageTransformation(double shiftX, double shiftY, double skewX, double skewY, double scaleX, double scaleY, LinearUnit linearUnit, AngularUnit angularUnit, ICoordinateReferenceSystem crs)
        {
            if (double.IsNaN(shiftX) || double.IsNaN(shiftY) || double.IsNaN(skewX) || double.IsNaN(skewY) || double.IsNaN(scaleX) ||
                double.IsNaN(scaleY))
            {
                return null;
            }

            double realShiftX = scaleX * -0.5 + skewX * -0.5 + shiftX;
            double realShiftY = scaleY * -0.5 + skewY * -0.5 + shiftY;

            // Applies the world-file affine map to the homogeneous point (x, y, 1). The result is
            // read as angles, Y first and then X, tagged with the CRS, and converted to a
            // local-grid position; a failed conversion throws.
            IControlPointPair GetLocalGridControlPointPair(Vector2D imagePosition)
            {
                Matrix3D imageToGrid = new Matrix3D(scaleX, skewY, 0.0, skewX, scaleY, 0.0, realShiftX, realShiftY, 0.0);
                Vector3D worldFilePosition = Vector3D.Transform(new Vector3D(imagePosition, 1.0), imageToGrid);
                Position converterPosition = new Position(new Angle(worldFilePosition.Y, angularUnit).Value, new Angle(worldFilePosition.X, angularUnit).Value)
                {
                    CRS = crs
                };
                IPosition localGridPosition = context.TransformationSetProvider.Convert(null, converterPosition)?.LocalGridPosition;
                if (localGridPosition == null)
                {
                    throw new InvalidOperationException("Failed to create local image transform");
                }

                return new ControlPointPair
                {
                    SourcePoint = new ControlPoint { Position = new Position(imagePosition.X, imagePosition.Y) },
                    DestinationPoint = new ControlPoint { Position = localGridPosition }
                };
            }

            // The WGS84 route needs a master coordinate system. The points (0,0), (1,0) and (1,1)
            // are not collinear, which is the minimum needed to fix an affine mapping.
            return crs?.IsWGS84Ellipsoidal() == true
                ? context.TransformationSetProvider?.Master == null
                    ? throw new InvalidOperationException("Tried to import WGS84 worldfile without master coordinate system")
                    : ImageTransformation.Create(new List<IControlPointPair> { GetLocalGridControlPointPair(new Vector2D(0.0, 0.0)), GetLocalGridControlPointPair(new Vector2D(1.0, 0.0)), GetLocalGridControlPointPair(new Vector2D(1.0, 1.0)) }, CoordinateReferenceSystem.LocalGrid)
                : ImageTransformation.Create(realShiftX.ToDistance(linearUnit), realShiftY.ToDistance(linearUnit), skewX.ToDistance(linearUnit), skewY.ToDistance(linearUnit), scaleX.ToDistance(linearUnit), scaleY.ToDistance(linearUnit));
        }

        /// <summary>
        /// The unit is read-write because images, and possibly a group, are put into the catalog.
        /// </summary>
        private ICatalogOperationUnit BeginImport(IPersistenceCatalog catalog)
        {
            return catalog.BeginReadWrite();
        }
    }
}
