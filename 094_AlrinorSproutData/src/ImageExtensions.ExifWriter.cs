/*
 * Writes a camera's WGS84 position, ellipsoidal height, capture time and focal length into an
 * image file's EXIF data. UpdateEXIF first tries to change the existing tags in place through
 * ExifFile, chaining each UpdateTagValue result into one updated flag. If that does not fully
 * succeed, or the image belongs to a mobile-mapping or panorama camera pose, an ExifCreator is
 * used instead. It sets image-size queries, rewrites the GPS, time and focal tags when the
 * in-place pass failed, copies XMP layer elements as user data, and saves.
 */
using System;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.XmpMeta;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Imaging;
using Alrinor.Sprout.Geomatics.Contracts.Media;
using Alrinor.Sprout.Geomatics.Contracts.Media.Image;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media.Exif;
using Alrinor.Sprout.Media.Xmp;
using Alrinor.Sprout.Operations.Contracts.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;

namespace Alrinor.Sprout.Data
{
    public static partial class ImageExtensions
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds the singleton tiff service
        /// </summary>
        private static readonly Lazy<ITiff> Tiff = new Lazy<ITiff>(() => TiffImageManager.SingleTon.GetOptimalImplementation());

        /// <summary>
        /// Writes the WGS84 position, time and focal length of the image into the EXIF data of the image file
        /// </summary>   
        private static void UpdateEXIF(this IImage image, ITransformationSetProvider transformationSetProvider, HeightKind heightKind, string imageFilename)
        {
            // Read position
            IPosition position;
            double ellipsoidalHeight;
            // With no WGS84 pose available nothing is written, neither in place nor through the
            // fallback.
            if (!image.TryGetWGS84CameraPosePosition(transformationSetProvider, heightKind, out position, out ellipsoidalHeight))
                return;
            var longitude = new Longitude(position.X);
            var latitude = new Latitude(position.Y);

            double[] gpsLongitude;
            // The hemisphere is written separately as N/S and E/W, so these arrays are expected to
            // hold the degrees-minutes-seconds of the absolute angle.
            ToAbsDms((double)longitude, out gpsLongitude);
            double[] gpsLatitude;
            ToAbsDms((double)latitude, out gpsLatitude);

            // Read time of the image
            var time = DateTime.MinValue;
            object timeTag;
            // The tag value is used only when it equals image.TimeStamp, and it is then rounded to
            // whole seconds. Otherwise time stays DateTime.MinValue, which later means that no
            // time is written. The cast throws if the tag is not a DateTime.
            if (image.MediaTags.TryGetValue(TagNames.TimeStamp, out timeTag))
            {
                time = (DateTime)timeTag;
                if (time == image.TimeStamp)
                    time = DateTimeFormatter.Default.Round(image.TimeStamp, TimeSpan.FromSeconds(1));  // exif can only store hours, minutes, seconds
                else
                    time = DateTime.MinValue;
            }

            // NaN and 0 mark values that were never computed. The fallback block tests these
            // markers before writing the focal tags.
            var focalLength = double.NaN;
            short focalLength35MM = 0;
            var updated = false;

            try
            {
                using (var imageExifData = new ExifFile(imageFilename, FileAccess.ReadWrite))
                {
                    // The && chain short-circuits, so after the first failed update no later tag
                    // is attempted. A failed altitude-ref write is tolerated for non-negative
                    // heights, because 0 (above sea level) is the value needed there. The time
                    // write is skipped entirely when time is DateTime.MinValue.
                    updated = imageExifData.UpdateTagValue(ExifTags.GPSLatitudeRef,
                                  latitude.Hemisphere == Hemisphere.South ? "S" : "N")
                              && imageExifData.UpdateTagValue(ExifTags.GPSLatitude, gpsLatitude)
                              && imageExifData.UpdateTagValue(ExifTags.GPSLongitudeRef,
                                  longitude.Hemisphere == Hemisphere.West ? "W" : "E")
                              && imageExifData.UpdateTagValue(ExifTags.GPSLongitude, gpsLongitude)
                              && (imageExifData.UpdateTagValue(ExifTags.GPSAltitudeRef, (byte)(ellipsoidalHeight >= 0 ? 0x00 : 0x01)) || ellipsoidalHeight >= 0)
                              && imageExifData.UpdateTagValue(ExifTags.GPSAltitude, System.Math.Abs(ellipsoidalHeight))
                              && (time == DateTime.MinValue || imageExifData.UpdateTagValue(ExifTags.DateTime, time));

                    // Focal length is only computed and written when the media tags do not already
                    // carry one.
                    if (!image.MediaTags.ContainsKey(CustomTags.FocalLength))
                    {
                        var interiorOrientation = GetInteriorOrientation(image) ?? image.InteriorOrientation;
                        if (interiorOrientation != null)
                        {
                            focalLength = interiorOrientation.FocalLength * 1000d;
                            // Once updated is false, the focal-length tag is not written here; the
                            // fallback writes it instead.
                            updated = updated && imageExifData.UpdateTagValue(ExifTags.FocalLength, focalLength);

                            if (!image.MediaTags.ContainsKey(CustomTags.FocalLengthIn35mmFormat))
                            {
                                var pixelSize = image.PixelSize;
                                if (!double.IsNaN(pixelSize) && !MathPrecision.AlmostZero(pixelSize))
                                {
                                    var sensorDiagonal = System.Math.Sqrt(image.Width * image.Width + image.Height * image.Height);
                                    var fullFrameDiagonal = System.Math.Sqrt(1872d);  // diagonal of a 36mm x 24mm sensor
                                    // The factor is the 36x24 mm diagonal, sqrt(1872) ≈ 43.27. For
                                    // example, focalLength 8, pixelSize 5.5e-6 and a 4000x3000
                                    // image (diagonal 5000) give 8*43.27/(5.5e-6*5000)/1000 ≈
                                    // 12.6, which the short cast truncates to 12.
                                    focalLength35MM = (short)(focalLength * fullFrameDiagonal / (pixelSize * sensorDiagonal) / 1000d);
                                    updated = updated && imageExifData.UpdateTagValue(ExifTags.FocalLengthIn35mmFormat, focalLength35MM);
                                }
                            }
                        }
                    }
                }
            }
            catch (ExifNotFoundException)
            {
                // still can be a valid jpeg image
            }

            // Camera-pose images of these kinds always go through ExifCreator, so their XMP data
            // can be attached even after a successful in-place update.
            var isCameraPose = image.Parent is ICameraPose
                               && (image.CameraKind == CameraKind.MobileMapping || image.Camera?.Name == CameraNames.Panorama);

            if (updated && !isCameraPose)
                return;

            XmpMeta xmpMeta = null;
            if (isCameraPose)
                xmpMeta = GetXmpMeta(image, transformationSetProvider, position);

            var exifFile = new ExifCreator(imageFilename);

            uint maxImageLine;
            // The largest image line plus one is rounded up to a multiple of 2048, with 2048 as
            // the minimum. For example, a maximum line of 3000 gives ceil(3001/2048) = 2, so 4096.
            if (xmpMeta != null)
                maxImageLine = (uint)System.Math.Max(2048d, System.Math.Ceiling((xmpMeta.ImageLines.Max() + 1) / 2048d) * 2048d);
            else
                maxImageLine = 2048;   // default max image line

            exifFile.SetQuery(ActivityLogQueries.Exif.ImageWidth, maxImageLine);
            exifFile.SetQuery(ActivityLogQueries.Exif.ImageLength, maxImageLine);
            exifFile.SetQuery(CustomTags.MaxImageLine, maxImageLine);

            // The GPS, time and focal queries are only repeated when the in-place pass failed. If
            // ExifNotFoundException was caught, focalLength may still be NaN and is then skipped.
            if (!updated)
            {
                exifFile.SetQuery(ActivityLogQueries.Exif.GPSLatitudeRef, latitude.Hemisphere == Hemisphere.South ? "S" : "N");
                exifFile.SetQuery(ActivityLogQueries.Exif.GPSLatitude, gpsLatitude);
                exifFile.SetQuery(ActivityLogQueries.Exif.GPSLongitudeRef, longitude.Hemisphere == Hemisphere.West ? "W" : "E");
                exifFile.SetQuery(ActivityLogQueries.Exif.GPSLongitude, gpsLongitude);
                exifFile.SetQuery(ActivityLogQueries.Exif.GPSAltitudeRef, (byte)(ellipsoidalHeight >= 0 ? 0x00 : 0x01));
                exifFile.SetQuery(ActivityLogQueries.Exif.GPSAltitude, System.Math.Abs(ellipsoidalHeight));
                if (time != DateTime.MinValue)
                    exifFile.SetQuery(ActivityLogQueries.Exif.PlatformTimeStamp, time.ToString(Date_Format.M_YYYY_d_HH_mm_ss, CultureInfo.InvariantCulture));
                if (!double.IsNaN(focalLength))
                    exifFile.SetQuery(ActivityLogQueries.Exif.FocalLength, focalLength);
                if (focalLength35MM > 0)
                    exifFile.SetQuery(ActivityLogQueries.Exif.FocalLengthIn35mmFormat, focalLength35MM);
            }

            if (xmpMeta != null)
            {
                // Each element under the first V3 Layer element becomes a user-data query. Its key
                // is built from the element's local name and trimmed value, and its data is the
                // element's string value.
                var layer = xmpMeta.XMPMeta.Descendants().FirstOrDefault(o => o.Name == XmpNamespace.V3 + "Layer");
                if (layer != null)
                {
                    foreach (var element in layer.DescendantNodes().OfType<XElement>())
                    {
                        exifFile.SetQuery(ActivityLogQueries.Exif.UserData + element.Name.LocalName + ActivityLogQueries.Exif.UserTagName + element.Value.Trim(), (string)element);
                    }
                }
            }

            // The queries set above reach the file only through this Save call.
            exifFile.Save();
        }
    }
}
