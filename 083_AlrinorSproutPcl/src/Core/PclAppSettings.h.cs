/*
 * Reads encoder profile settings by key from the application configuration and either maps the
 * text to a codec or compressor enum value or parses a double and checks its range. An accepted
 * value is logged and returned. A missing, empty, unrecognised or out-of-range value, or any
 * exception, yields the caller's default instead. The parameterless overloads supply fixed
 * defaults, and the down-sampling precision is derived from the configured point precision.
 */
using System;
using NLog;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Pcl.Core
{
    internal sealed class PclAppSettings
    {
        /// <summary>
        /// Fallback point precision when its setting is missing or invalid; it also seeds the
        /// down-sampling default and limit.
        /// </summary>
        private const double DefaultPointPrecision = 0.00025;

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public static PclCodec GetEncoderCodec(PclCodec defaultValue)
        {
            try
            {
                var appSettings = System.Configuration.ConfigurationManager.AppSettings;
                var value = appSettings["Sprout.Data.Pcl.EncoderProfile.Codec"];
                // A missing or empty value goes straight to the default without any log entry.
                if (!string.IsNullOrEmpty(value))
                {
                    logger.Info(string.Format("Sprout.Data.Pcl.EncoderProfile.Codec = {0}", value));
                    // The comparison is exact and case-sensitive, so "hspc" or " HSPC" is not
                    // recognised.
                    if (value == "None")
                        return PclCodec.None;
                    if (value == "Octree")
                        return PclCodec.Octree;
                    if (value == "QuantOctree")
                        return PclCodec.QuantOctree;
                    if (value == "HSPC")
                        return PclCodec.HSPC;
                    // Unrecognised text is logged as an error, and control falls through to return
                    // the default.
                    logger.Error("Unsupported Sprout.Data.Pcl.EncoderProfile.Codec value");
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading the configuration is logged, and the default is
                // returned instead of throwing.
                logger.Error(ex, "Failed to read the Sprout.Data.Pcl.EncoderProfile.Codec from the application settings");
            }
            return defaultValue;
        }
        
        public static PclCodec GetEncoderCodec()
        {
            // HSPC is the codec when nothing valid is configured.
            return GetEncoderCodec(PclCodec.HSPC);
        }

        public static PclSliceCompressor GetEncoderCompressor(PclSliceCompressor defaultValue)
        {
            try
            {
                var appSettings = System.Configuration.ConfigurationManager.AppSettings;
                var value = appSettings["Sprout.Data.Pcl.EncoderProfile.Compressor"];
                if (!string.IsNullOrEmpty(value))
                {
                    logger.Info(string.Format("Sprout.Data.Pcl.EncoderProfile.Compressor = {0}", value));
                    if (value == "None")
                        return PclSliceCompressor.None;
                    if (value == "Bzip2")
                        return PclSliceCompressor.Bzip2;
                    if (value == "Gzip")
                        return PclSliceCompressor.Gzip;
                    if (value == "Zlib")
                        return PclSliceCompressor.Zlib;
                    if (value == "Lz4")
                        return PclSliceCompressor.Lz4;
                    if (value == "Lz4HC")
                        return PclSliceCompressor.Lz4HC;
                    logger.Error("Unsupported Sprout.Data.Pcl.EncoderProfile.Compressor value");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Failed to read the Sprout.Data.Pcl.EncoderProfile.Compressor from the application settings");
            }
            return defaultValue;
        }

        public static PclSliceCompressor GetEncoderCompressor()
        {
            // Compression stays off unless a recognised compressor is configured.
            return GetEncoderCompressor(PclSliceCompressor.None);
        }

        public static double GetEncoderPointPrecision(double defaultValue)
        {
            try
            {
                var appSettings = System.Configuration.ConfigurationManager.AppSettings;
                var value = appSettings["Sprout.Data.Pcl.EncoderProfile.PointPrecision"];
                if (!string.IsNullOrEmpty(value))
                {
                    // Parsing uses the invariant culture, and a parse failure falls through to the
                    // catch block and the default.
                    var prec = double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                    // The accepted range is (0, 0.1]: zero, negatives and anything above 0.1 are
                    // logged, and the default is used.
                    if (prec > 0 && prec <= 0.1)
                    {
                        logger.Info(string.Format("Sprout.Data.Pcl.EncoderProfile.PointPrecision = {0}", prec));
                        return prec;
                    }
                    logger.Info(string.Format("Sprout.Data.Pcl.EncoderProfile.PointPrecision value {0} out or valid range [0.0 0.1]", value));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Failed to read the Sprout.Data.Pcl.EncoderProfile.PointPrecision from the application settings");
            }
            return defaultValue;
        }
        public static double GetEncoderPointPrecision()
        {
            return GetEncoderPointPrecision(DefaultPointPrecision);
        }

        public static double GetEncoderDownSamplingPrecision(double defaultValue, double maxDownSamplingPrecision)
        {
            try
            {
                var appSettings = System.Configuration.ConfigurationManager.AppSettings;
                var value = appSettings["Sprout.Data.Pcl.EncoderProfile.DownSamplingPrecision"];
                if (!string.IsNullOrEmpty(value))
                {
                    var prec = double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                    // Unlike point precision, zero is accepted here, and the upper bound comes
                    // from the caller.
                    if (prec >= 0 && prec <= maxDownSamplingPrecision)
                    {
                        logger.Info(string.Format("Sprout.Data.Pcl.EncoderProfile.DownSamplingPrecision = {0}", prec));
                        return prec;
                    }
                    logger.Info(string.Format("Sprout.Data.Pcl.EncoderProfile.DownSamplingPrecision value {0} out or valid range [0.0 {1}]", value, maxDownSamplingPrecision));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Failed to read the Sprout.Data.Pcl.EncoderProfile.DownSamplingPrecision from the application settings");
            }
            return defaultValue;
        }

        public static double GetEncoderDownSamplingPrecision()
        {
            // Point precision is the configured value when valid, otherwise 0.00025.
            var pointPrecision = GetEncoderPointPrecision(DefaultPointPrecision);
            // Example: a point precision of 0.002 gives a default of 0.0005 and a limit of 0.001,
            // so a configured 0.0008 is accepted while 0.0015 is rejected and 0.0005 is returned.
            var suggestedDownSamplingPrecision = pointPrecision * 0.25;
            var maxDownSamplingPrecision = pointPrecision * 0.5;
            return GetEncoderDownSamplingPrecision(suggestedDownSamplingPrecision, maxDownSamplingPrecision);
        }
    }
}
