using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;

namespace Alrinor.Sprout.Media.Exif
{
    /// <summary>
    /// Represents a class to read or write Exif information from/to an image file.
    /// </summary>
    public sealed class ExifCreator : ExifQuery
    {
        #region Private Fields

        private readonly string fileName;
        private readonly Dictionary<string, object> queries;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes an instance of the  <see cref="ExifCreator"/> class.
        /// </summary>
        /// <param name="fileName">The name of the image file from/to which Exif information are read/saved.</param>
        public ExifCreator(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            this.queries = new Dictionary<string, object>();

            this.fileName = fileName;
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Writes all settings done with <code>SetQuery()</code> in the Exif metadata in the file.
        /// </summary>
        public void Save()
		{
            // With no queued queries the file is not re-encoded at all.
            if (this.queries.Count == 0)
            {
                return;
            }

            var tempFileName = Path.GetTempFileName();

            try
            {
                var encoder = new JpegBitmapEncoder();

                using (var inputStream = File.Open(this.fileName, FileMode.Open, FileAccess.Read))
                {
                    var decoder = BitmapDecoder.Create(inputStream, BitmapCreateOptions.PreservePixelFormat | BitmapCreateOptions.IgnoreColorProfile, BitmapCacheOption.None);

                    var bitmapFrame = decoder.Frames[0];
                    var frameMetadata = bitmapFrame != null ? bitmapFrame.Metadata : null;

                    // The metadata is cloned because the decoded frame's metadata is not written
                    // to directly. If the source frame has no metadata, a new JPEG metadata block
                    // is created instead.
                    var metadata = (frameMetadata != null ? frameMetadata.Clone() : null) as BitmapMetadata ?? new BitmapMetadata("jpg");

                    foreach (var pair in this.queries)
                    {
                        metadata.SetQuery(pair.Key, pair.Value);
                    }

                    // Carries over the thumbnail and color contexts so that re-encoding keeps them
                    // alongside the pixels.
                    encoder.Frames.Add(BitmapFrame.Create(decoder.Frames[0], decoder.Frames[0].Thumbnail, metadata, decoder.Frames[0].ColorContexts));

                    using (var outputStream = File.Open(tempFileName, FileMode.Create, FileAccess.ReadWrite))
                    {
                        encoder.Save(outputStream);
                    }
                }

                // The original file is replaced only after the encoder has finished writing the
                // temporary file, so a failure during encoding leaves the original as it was.
                File.Copy(tempFileName, this.fileName, true);
            }
            finally
            {
                // Removes the temporary file whether the save succeeded or threw.
                File.Delete(tempFileName);
            }
        }

        /// <summary>
        /// Sets the value for the query to be set in the Exif metadata when the file is saved.
        /// </summary>
        /// <param name="query">A valid Exif query (i.e. /ifd/{ushort=256}) (http://msdn.microsoft.com/en-us/library/ms534413.aspx).</param>
        /// <param name="value">The value to be written.</param>
        public void SetQuery(string query, object value)
        {
            if (String.IsNullOrEmpty(query))
            {
                throw new ArgumentNullException("query");
            }

            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // A repeated query replaces the earlier value, so only the last value set for that
            // query is written.
            this.queries.AddOrUpdate(query, value);
        }

        /// <summary>
        /// Sets the value for the <code>double</code> type query to be set in the Exif metadata when the file is saved.
        /// </summary>
        /// <param name="query">A valid Exif query (i.e. /ifd/exif/subifd/{ushort=42036}) (http://msdn.microsoft.com/en-us/library/ms534413.aspx).</param>
        /// <param name="value">The value to be written.</param>
        public void SetQueryRational(string query, double value)
        {
            // The value is approximated as a fraction with a denominator of at most 1000 and a
            // tolerance of 1e-9, so values needing finer precision are rounded.
            var rational = Rational<int>.FromDouble(value, 1000, 1e-9);

            // Packs the fraction into one 64-bit value: numerator in the low 32 bits, denominator
            // in the high 32 bits. Each part is first cast to uint, so a negative numerator keeps
            // its 32-bit pattern and does not sign-extend into the denominator. For example, 3/4
            // becomes 0x0000000400000003.
            this.SetQuery(query, (ulong)(uint)rational.Numerator | ((ulong)(uint)rational.Denominator << 32));
        }

        /// <summary>
        /// Sets the value for the <code>double</code> array type query to be set in the Exif metadata when the file is saved.
        /// </summary>
        /// <param name="query">A valid Exif query (i.e. /ifd/exif/subifd/{ushort=534}) (http://msdn.microsoft.com/en-us/library/ms534413.aspx).</param>
        /// <param name="value">The value to be written.</param>
        public void SetQueryRational(string query, double[] value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Each element is packed the same way as in the single-value overload.
            this.SetQuery(query, value.Select(v => { var rational = Rational<int>.FromDouble(v, 1000, 1e-9); return (ulong)(uint)rational.Numerator | ((ulong)(uint)rational.Denominator << 32); }).ToArray());
        }

        #endregion Public Methods
    }
}
