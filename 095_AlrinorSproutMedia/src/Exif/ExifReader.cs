/*
 * Opens an image file, decodes its first frame and keeps a clone of that frame's metadata, then
 * answers query strings such as the inherited constants against that copy. Read returns the raw
 * object. Read<T> and TryRead<T> convert the result: an "a/b" string becomes a float or double,
 * and anything else goes through Convert.ChangeType. The file stream stays open until Dispose.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Media.Imaging;

namespace Alrinor.Sprout.Media.Exif
{
    public sealed class ExifReader : ExifQuery, IDisposable
    {
        private readonly Stream ifs;
        private readonly BitmapMetadata metadata;

        public ExifReader(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            ifs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                var bi = BitmapDecoder.Create(ifs, BitmapCreateOptions.PreservePixelFormat | BitmapCreateOptions.IgnoreColorProfile, BitmapCacheOption.None);
                // Only frame 0 is used. Cloning gives the reader its own metadata object, and when
                // the frame has none, an empty jpg BitmapMetadata is used instead.
                metadata = bi.Frames[0]?.Metadata?.Clone() as BitmapMetadata ?? new BitmapMetadata("jpg");
            }
            catch
            {
                // Closes the stream when decoding fails, because the constructor then throws and
                // no caller receives an object to Dispose.
                ifs.Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            ifs?.Dispose();
        }

        public object Read(string query)
        {
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }

            return metadata.GetQuery(query);
        }

        public T Read<T>(string query)
        {
            // Unlike Read, this method does no null check on query. When the tag is absent,
            // ChangeType receives null, which throws for value types such as int; TryRead is the
            // form that reports absence.
            var queryResult = metadata.GetQuery(query);
            if (TryReadRational(queryResult, out T value))
            {
                return value;
            }

            return (T)Convert.ChangeType(queryResult, typeof(T), CultureInfo.InvariantCulture);
        }

        public bool TryRead<T>(string query, out T value)
        {
            var queryResult = metadata.GetQuery(query);
            if (queryResult == null)
            {
                value = default;
                return false;
            }

            if (TryReadRational(queryResult, out value))
            {
                return true;
            }

            // A failed conversion still throws here, so false means only that the value was
            // absent.
            value = (T)Convert.ChangeType(queryResult, typeof(T), CultureInfo.InvariantCulture);
            return true;
        }

        private static bool TryReadRational<T>(object queryResult, out T value)
        {
            value = default;
            if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
            {
                // For example, "28/10" read as a double gives 28 / 10 = 2.8. "5", "1/2/3" and
                // "1/0" all return false here and fall through to ChangeType.
                if (queryResult is string rational && rational.Contains("/"))
                {
                    var split = rational.Split('/');
                    if (split.Length == 2 &&
                        int.TryParse(split[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out int enumerator) &&
                        int.TryParse(split[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out int denominator) &&
                        denominator != 0)
                    {
                        // Dividing as a double keeps 1/3 at about 0.333 instead of truncating it
                        // to 0.
                        value = (T)Convert.ChangeType((double)enumerator / denominator, typeof(T), CultureInfo.InvariantCulture);
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
