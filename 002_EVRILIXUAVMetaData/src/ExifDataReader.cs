/*
 * Reads a JPEG's EXIF tags through ExifLib into an ImageInformation, converts the digitized
 * capture time to UTC, and takes a number from file names that match a fixed pattern. Any
 * exception is swallowed. The result is null if the reader cannot be created, or a partly filled
 * object if a later step fails.
 */
using ExifLib;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace EVRILIX.UAV.MetaData
{
    public class ExifDataReader
    {
        /// <summary>
        /// Matches names such as 12345678_V_3.jpg or 12345678B.jpg: eight digits, an optional
        /// letter from A to I, an optional tag and trailing digits; the extension must be a
        /// lowercase .jpg.
        /// </summary>
        private static Regex _FileNameRegex = new Regex(@"^(\d{8})([A-I]?)(_CCN_|_V_|_S_)?(\d*)(\.jpg)$");

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ImageInformation GetImageInformation(string fullName)
        {
            ImageInformation ret = null;
            try
            {
                FileInfo f = new FileInfo(fullName);
                using (ExifReader reader = new ExifReader(f.FullName))
                {
                    ret = new ImageInformation();
                    ret.Filename = fullName;

                    // Each tag is copied only when GetTagValue reports success, so an absent tag
                    // leaves its property at the default.
                    if (reader.GetTagValue<DateTime>(ExifTags.DateTimeDigitized, out DateTime datePictureTaken))
                    { ret.ImageUtcTime = datePictureTaken; }
                    if (reader.GetTagValue<int>(ExifTags.ImageWidth, out int sensorWidth))
                    { ret.Width = sensorWidth; }
                    if (reader.GetTagValue<int>(ExifTags.ImageLength, out int sensorHeight))
                    { ret.Height = sensorHeight; }
                    if (reader.GetTagValue<int>(ExifTags.ISOSpeed, out int iso))
                    { ret.Iso = iso; }
                    if (reader.GetTagValue<string>(ExifTags.Model, out string cameraModel))
                    { ret.CameraModel = cameraModel; }

                    if (reader.GetTagValue<string>(ExifTags.LensModel, out string lensMaker))
                    { ret.LensModel = lensMaker; }
                    if (reader.GetTagValue<string>(ExifTags.LensModel, out string lensModel))
                    { ret.LensModel = lensModel; }
                    if (reader.GetTagValue<string>(ExifTags.LensModel, out string lenSpecs))
                    { ret.LensModel = lenSpecs; }
                    if (reader.GetTagValue<double>(ExifTags.FocalLength, out double FocalLength))
                    { ret.FocalLength = FocalLength; }
                    if (reader.GetTagValue<double>(ExifTags.DigitalZoomRatio, out double DigitalZoomRatio))
                    { ret.DigitalZoomRatio = DigitalZoomRatio; }
                    if (reader.GetTagValue<double>(ExifTags.ExposureTime, out double ExposureTime))
                    { ret.ExposureTime = ExposureTime; }
                    if (reader.GetTagValue<string>(ExifTags.BodySerialNumber, out string CameraSerialNumber))
                    { ret.BodySerialNumber = CameraSerialNumber; }
                    if (reader.GetTagValue<string>(ExifTags.LensSerialNumber, out string LensSerialNumber))
                    { ret.LensSerialNumber = LensSerialNumber; }

                    if ((ret != null) && ret.ImageUtcTime.HasValue)
                    {
                        // Local creation time minus UTC creation time gives the local offset in
                        // force when the file was created. The EXIF time is treated as local and
                        // shifted by that offset; for example, at UTC+2 a capture time of 14:00
                        // becomes 12:00.
                        TimeSpan tzDecalage = System.IO.File.GetCreationTime(fullName) - System.IO.File.GetCreationTimeUtc(fullName);
                        ret.ImageUtcTime = (ret.ImageUtcTime ?? default) - tzDecalage;
                        // Subtraction keeps the original DateTimeKind, so the value is rebuilt
                        // from the same ticks with the Utc kind.
                        ret.ImageUtcTime = new DateTime(ret.ImageUtcTime.Value.Ticks, DateTimeKind.Utc);
                        ret.TimeZoneOffset = tzDecalage;
                    }


                    Match m = _FileNameRegex.Match(f.Name);
                    if (m.Success)
                    {
                        int i;
                        // Group 1 is the eight leading digits, which always fit in an int; for
                        // example, 12345678_V_3.jpg sets SuffixNumber to 12345678.
                        if (int.TryParse(m.Groups[1].ToString(), out i))
                        {
                            ret.SuffixNumber = i;
                        }
                    }

                }
            }
            catch (System.Exception)
            {

            }

            // ret is null when the reader failed to open; otherwise it holds every field that was
            // set before any exception occurred.
            return ret;

        }

    }
}
