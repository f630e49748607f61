/*
 * Exports a georeferenced image to TIFF, either as one file at the target path or as a grid of
 * tile files beside it. The output is georeferenced in one of two ways: embedded GeoTIFF tags
 * written through the shared lazy Tiff field, or a .pgw world file next to each output after
 * optional compression. SaveImageAsTiff returns false, before any file is created, when the image
 * has no georeferencing, no transformation, no usable transformation parameters, NaN corners or
 * unreadable pixel data. CreateDJIInteriorOrientation separately parses a delimited calibration
 * string into an InteriorOrientation sized from the image.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Imaging;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

#endregion

namespace Alrinor.Sprout.Data
{
    /// <summary>
    /// Contains image related extension methods.
    /// </summary>
    public static partial class ImageExtensions
    {
        /// <summary>
        /// Always read through Value with a null-conditional call, so a null result skips GeoTIFF
        /// tagging and compression while the written file is still reported as exported.
        /// </summary>
        private static readonly Lazy<ITiff> Tiff;

        /// <summary>
        /// Saves the image as tif file according to specified options.
        /// </summary>
        /// <param name="image">The image to save.</param>
        /// <param name="operationUnit">The operation unit used to read the image data.</param>
        /// <param name="transformationSetProvider">The provider of coordinate transformations.</param>
        /// <param name="options">Options.</param>
        /// <param name="imageFilename">Target filename; tiles are written beside it.</param>
        /// <param name="exportedFileNames">List of exported images filenames.</param>
        /// <param name="saveAsGeoTiff">Determines whether to save as geotiff.</param>
        /// <returns>True, if export saved some data</returns>
        /// <exception cref="ArgumentNullException">.</exception>
        public static bool SaveImageAsTiff(this IImage image, ICatalogOperationUnit operationUnit, ITransformationSetProvider transformationSetProvider, IGeoreferencedImageExportOptions options,
            string imageFilename, ref List<string> exportedFileNames, bool saveAsGeoTiff = false)
        {
            if (image == null) throw new ArgumentNullException("image");
            if (operationUnit == null) throw new ArgumentNullException("operationUnit");
            if (transformationSetProvider == null) throw new ArgumentNullException("transformationSetProvider");
            if (options == null) throw new ArgumentNullException("options");
            // An empty filename is rejected with the same exception type as a null one.
            if (string.IsNullOrEmpty(imageFilename)) throw new ArgumentNullException("imageFilename");
            if (exportedFileNames == null) throw new ArgumentNullException("exportedFileNames");

            // read tiepoints, if available
            if (!(image is IGeoreferencedImage imageWithGeoreferencing))
            {
                // Images without georeferencing are not an error; the caller gets false and
                // nothing is written.
                return false;
            }

            var imageTransformation = imageWithGeoreferencing.Transformation;
            if (imageTransformation == null)
            {
                return false;
            }

            // Reduction factor to apply to full resolution image size.
            double factor;
            // Eight gives 0.125 and Quarter 0.25. Custom takes the user value without a range
            // check, and any unlisted value falls back to full resolution.
            switch (options.TiffResolution)
            {
                case Resolution.Custom:
                    factor = options.TiffResolutionUserDefined;
                    break;
                case Resolution.Eight:
                    factor = 1.0d / 8.0d;
                    break;
                case Resolution.Quarter:
                    factor = 0.25D;
                    break;
                case Resolution.Half:
                    factor = 0.5d;
                    break;
                case Resolution.Full:
                    factor = 1.0d;
                    break;
                default:
                    factor = 1.0d;
                    break;
            }

            Vector2D ul;
            Vector2D ur;
            Vector2D ll;

            // ul is used as the origin, while ur and ll act as per-column and per-row step
            // vectors, as the tile origin calculation and the world file arguments below show.
            // Only the world-file output passes the 0.5 shift; GeoTIFF output passes 0.
            bool tfw;
            tfw = ((IImageTransformation)imageTransformation).TryGetImageTransformationParameters(transformationSetProvider, options.CRS, image,
                saveAsGeoTiff ? 0 : 0.5, factor, out ul, out ur, out ll);

            // validate if world files can be written by destination CRS and get transformed coordinates
            if (!tfw)
            {
                return false;
            }

            // Map Units to destination CRS
            ul.X = ul.X.ToDistanceInUnit(options.LinearUnit);
            ul.Y = ul.Y.ToDistanceInUnit(options.LinearUnit);

            // Map Units to destination CRS
            ll.X = ll.X.ToDistanceInUnit(options.LinearUnit);
            ll.Y = ll.Y.ToDistanceInUnit(options.LinearUnit);

            // Map Units to destination CRS
            ur.X = ur.X.ToDistanceInUnit(options.LinearUnit);
            ur.Y = ur.Y.ToDistanceInUnit(options.LinearUnit);

            // A NaN in any component, for example from a failed unit conversion, aborts the export
            // before any file is created.
            if (ul.IsPartialNaN || ur.IsPartialNaN || ll.IsPartialNaN)
            {
                return false;
            }

            // read image data
            if (!image.TryGetImage(operationUnit, out var imageBytes))
            {
                // Pixel data is read only after georeferencing has succeeded, so an image that
                // cannot be placed is never loaded.
                return false;
            }

            // Sizes are truncated, not rounded; for example, factor 0.25 on a width of 1001 gives
            // 250.
            var imageHeight = (int)(factor * image.Height);
            var imageWidth = (int)(factor * image.Width);

            // Tiling applies only when requested, and then when either a full-resolution image
            // reports it can tile, or the scaled size exceeds the tile size in either direction.
            if (options.TiffCreateFileTiles
                && ((options.TiffResolution == Resolution.Full && image.CanTile(options.TiffFileTileWidth, options.TiffFileTileHeight))
                    || options.TiffFileTileWidth < imageWidth
                    || options.TiffFileTileHeight < imageHeight))
            {
                // The whole image is downsampled and encoded once, using PNGA when a transparent
                // background is wanted and PNG otherwise; every tile is cut from this single
                // buffer.
                var imagePiece = ImageUtils.GetTiffImageBytes(imageBytes,
                    (image.Width, image.Height), (imageWidth, imageHeight), options.TiffCreateTransparentBackground ? "PNGA" : "PNG");

                // Calculate number of GeoTIFF tiles.
                var sx = options.TiffResolution == Resolution.Full
                    ? image.CalculateNumberOfTileColumns(options.TiffFileTileWidth)
                    : (int)System.Math.Ceiling((double)imageWidth / options.TiffFileTileWidth);
                // At reduced resolution the tile counts round up, so 1000 pixels with 256-pixel
                // tiles gives 4 columns and the last one is partial; at full resolution the image
                // supplies the counts.
                var sy = options.TiffResolution == Resolution.Full
                    ? image.CalculateNumberOfTileRows(options.TiffFileTileHeight)
                    : (int)System.Math.Ceiling((double)imageHeight / options.TiffFileTileHeight);

                // Offsets are in scaled pixels: row j starts at j times the tile height, and
                // column i at i times the tile width.
                var rowOffset = 0;

                // For each image tile
                for (var j = 0; j < sy; j++)
                {
                    if (j > 0)
                    {
                        rowOffset += options.TiffFileTileHeight;
                    }

                    var columnOffset = 0;
                    for (var i = 0; i < sx; i++)
                    {
                        if (i > 0)
                        {
                            columnOffset += options.TiffFileTileWidth;
                        }

                        // Tiles are named after the target without its extension, plus row then
                        // column; for example, out.tif gives out_1_2.tif for row 1, column 2.
                        var filename = Path.Combine(Path.GetDirectoryName(imageFilename), Path.GetFileNameWithoutExtension(imageFilename)) + "_" + j + "_" + i + ".tif";

                        FileStream tileStream = null;
                        try
                        {
                            // FileMode.Create overwrites an existing tile. If a write throws, the
                            // finally block still closes the stream, and the exception leaves
                            // earlier tiles on disk and in the list.
                            tileStream = new FileStream(filename, FileMode.Create);
                            ImageUtils.WriteTiffImageTileBytes(tileStream, imagePiece, (options.TiffFileTileWidth, options.TiffFileTileHeight),
                                (i, j), (sx, sy));
                        }
                        finally
                        {
                            tileStream?.Close();
                        }

                        // The tile origin is ul + columnOffset·ur + rowOffset·ll. For example,
                        // with ul (500000, 4000000), ur (0.1, 0), ll (0, -0.1) and 256-pixel
                        // tiles, tile (1, 2) starts at (500051.2, 3999974.4).
                        var tilePositionUl = Vector2D.NaN;
                        tilePositionUl.X = ur.X * columnOffset + ll.X * rowOffset + ul.X;
                        tilePositionUl.Y = ur.Y * columnOffset + ll.Y * rowOffset + ul.Y;

                        // Each tile gets its own origin but the same step vectors as the full
                        // image.
                        if (saveAsGeoTiff)
                        {
                            Tiff.Value?.SaveAsGeoTiff(filename, options.TiffCompressionKind, tilePositionUl, ur,
                                ll);
                        }
                        else
                        {
                            if (options.TiffCompressionKind != TiffCompressionKind.None)
                            {
                                Tiff.Value?.Compress(filename, options.TiffCompressionKind);
                            }

                            // The boolean result of the world file write is ignored, so a failed
                            // .pgw does not stop the export.
                            WorldFile.TryWriteFile(Path.ChangeExtension(filename, ".pgw"), tilePositionUl.X, tilePositionUl.Y, ur.X, ur.Y, ll.X, ll.Y);
                        }

                        // The tile is listed even when Tiff.Value is null and no georeferencing or
                        // compression was applied.
                        exportedFileNames.Add(filename);
                    }
                }

                // Returning here skips the single-file path entirely.
                return true;
            }

            // Single-file path: reduced resolution re-encodes with downsampling, full resolution
            // with transparency writes the read bytes unchanged, and full opaque resolution
            // re-encodes with the PNG key.
            FileStream fs = null;
            try
            {
                fs = new FileStream(imageFilename, FileMode.Create);
                if (options.TiffResolution != Resolution.Full)
                {
                    // Downsample the image.
                    ImageUtils.WriteTiffImageBytes(fs, imageBytes,
                        (image.Width, image.Height), (imageWidth, imageHeight),
                        options.TiffCreateTransparentBackground ? "PNGA" : "PNG");
                }
                else if (options.TiffCreateTransparentBackground)
                {
                    // Using a stream to save images.
                    fs.Write(imageBytes, 0, imageBytes.Length);
                }
                else
                {
                    ImageUtils.WriteTiffImageBytes(fs, imageBytes, "PNG");
                }
            }
            finally
            {
                fs?.Close();
            }

            // The file is listed before georeferencing, so a null Tiff.Value still counts as a
            // successful export.
            exportedFileNames.Add(imageFilename);

            // GeoTIFF output keeps the georeferencing inside the file and returns before any world
            // file is written.
            if (saveAsGeoTiff)
            {
                var tiff = Tiff.Value;

                tiff?.SaveAsGeoTiff(imageFilename, options.TiffCompressionKind, ul, ur, ll);

                return true;
            }

            // Compression runs before the world file is written, and only when a compression kind
            // other than None is selected.
            if (options.TiffCompressionKind != TiffCompressionKind.None)
            {
                var tiff = Tiff.Value;

                tiff?.Compress(imageFilename, options.TiffCompressionKind);
            }

            // The world file shares the image's base name with a .pgw extension.
            WorldFile.TryWriteFile(Path.ChangeExtension(imageFilename, ".pgw"), ul.X, ul.Y, ur.X, ur.Y, ll.X, ll.Y);

            return true;
        }

        /// <summary>
        /// Splits the text on ';' or ',' and ignores field 0. Fields 1–8 must all parse as focal
        /// lengths, principal point shifts, K1, K2, P1 and P2, and an optional field 9 is K3; any
        /// failure returns null. Fields past index 9 are ignored, and a non-string value returns
        /// null.
        /// </summary>
        private static InteriorOrientation CreateDJIInteriorOrientation(object image, object value)
        {
            if (image == null) return null;

            if (!(value is string text)) return null;

            // Only the whole string is trimmed, but NumberStyles.Number also accepts whitespace
            // around each field. For example, "x;3700;3701;1.2;-0.8;0.01;-0.02;0.001;0.002" yields
            // nine fields and no K3.
            var serialisation = text.Trim().Split(';', ',');
            if (serialisation.Length < 9) return null;

            // The invariant culture fixes '.' as the decimal separator, so commas act only as
            // field separators.
            if (!double.TryParse(serialisation[1], NumberStyles.Number, CultureInfo.InvariantCulture, out var focalLengthX)) return null;

            if (!double.TryParse(serialisation[2], NumberStyles.Number, CultureInfo.InvariantCulture, out var focalLengthY)) return null;

            if (!double.TryParse(serialisation[3], NumberStyles.Number, CultureInfo.InvariantCulture, out var principalPointShiftX)) return null;

            if (!double.TryParse(serialisation[4], NumberStyles.Number, CultureInfo.InvariantCulture, out var principalPointShiftY)) return null;

            if (!double.TryParse(serialisation[5], NumberStyles.Number, CultureInfo.InvariantCulture, out var radialDistortionK1)) return null;

            if (!double.TryParse(serialisation[6], NumberStyles.Number, CultureInfo.InvariantCulture, out var radialDistortionK2)) return null;

            if (!double.TryParse(serialisation[7], NumberStyles.Number, CultureInfo.InvariantCulture, out var tangentialDistortionP1)) return null;

            if (!double.TryParse(serialisation[8], NumberStyles.Number, CultureInfo.InvariantCulture, out var tangentialDistortionP2)) return null;

            double? radialDistortionK3 = null;
            // A K3 field that is present but unparseable rejects the whole string instead of
            // falling back to two radial terms.
            if (serialisation.Length > 9)
            {
                if (double.TryParse(serialisation[9], NumberStyles.Number, CultureInfo.InvariantCulture, out var radialDistortionK3Valid)) radialDistortionK3 = radialDistortionK3Valid;
                else return null;
            }

            var cameraCalibration = new CameraCalibration();

            // Three radial coefficients select OpenCV5 and two select OpenCV4, matching the array
            // lengths set below.
            cameraCalibration.DistortionModel = radialDistortionK3.HasValue ? CameraDistortionModel.OpenCV5 : CameraDistortionModel.OpenCV4;
            cameraCalibration.Source = CameraCalibrationSource.Other;
            cameraCalibration.Width = ((IImage)image).Width;
            cameraCalibration.Height = ((IImage)image).Height;
            // Pixel size and, below, focal length come from the image rather than the string; the
            // parsed focal lengths are used only for their ratio.
            cameraCalibration.XPixelSize = ((IImage)image).PixelSize();
            // For example, 3701 / 3700 ≈ 1.00027. Under IEEE division, an X focal length of 0
            // gives infinity, or NaN when both are 0.
            cameraCalibration.YPixelScale = focalLengthY / focalLengthX;
            cameraCalibration.RadialDistortion = radialDistortionK3.HasValue ? new[] { radialDistortionK1, radialDistortionK2, radialDistortionK3.Value } : new[] { radialDistortionK1, radialDistortionK2 };
            cameraCalibration.TangentialDistortion = new[] { tangentialDistortionP1, tangentialDistortionP2 };

            var interiorOrientation = new InteriorOrientation();

            interiorOrientation.CameraCalibration = cameraCalibration;
            interiorOrientation.FocalLength = ((IImage)image).FocalLength();
            // The base is the pixel-coordinate image centre plus the parsed shift; for example,
            // width 4000 gives 1999.5, and a shift of 1.2 gives 2000.7.
            interiorOrientation.PrincipalPoint = (new Vector2D((((IImage)image).Width - 1) / 2.0 + principalPointShiftX, (((IImage)image).Height - 1) / 2.0 + principalPointShiftY));

            return interiorOrientation;
        }
    }
}
