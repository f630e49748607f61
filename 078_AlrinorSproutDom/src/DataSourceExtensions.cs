/*
 * Answers questions about an IDataSource: the format checks compare its DataFormat string, the
 * predefined and virtual checks test its runtime type, TryGetGpsTime reads a GPS week and time of
 * week from its Properties dictionary, and VersionInfo renders its version with a format-specific
 * number of parts. The format checks and VersionInfo return false or an empty string for a null
 * source, whereas TryGetGpsTime throws.
 */
using Alrinor.Sprout.Math.Units;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Dom
{   // an extension to Alrinor.Sprout.Dom.DataSource which can be easily queried for these properties
    public static class DataSourceExtensions
    {
        public static bool IsImage(this IDataSource dataSource)
        {
            if (dataSource == null)
            {
                return false;
            }

            // Static String.Equals compares ordinally and case-sensitively, so a null or
            // differently cased DataFormat matches none of the three formats.
            return String.Equals(dataSource.DataFormat, DataFormats.JPEG) ||
                   String.Equals(dataSource.DataFormat, DataFormats.TIFF) ||
                   String.Equals(dataSource.DataFormat, DataFormats.MeasureJCam);
        }

        public static bool IsPredefined(this IDataSource dataSource)
        {
            // The is test is false for null, so no explicit null check is needed here.
            return (dataSource is IPredefinedDataSource);
        }
        
        public static bool IsUserEntered(this IDataSource dataSource)
        {
            if (dataSource == null)
            {
                return false;
            }

            return String.Equals(dataSource.DataFormat, DataFormats.UserEntered);
        }
        public static bool IsVirtual(this IDataSource dataSource)
        {
            return (dataSource is VirtualDataSource);
        }

        public static bool TryGetGpsTime(this IDataSource dataSource, out GPSTime gpsTime)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException(nameof(dataSource));
            }

            const string GpsTimeSecondsKey = "GpsTimeSeconds";
            const string GpsTimeMsecsKey = "GpsTimeMsecs";

            IDictionary<string, object> properties = dataSource.Properties;
            if (properties == null)
            {
                gpsTime = null;
                return false;
            }

            if (!properties.ContainsKey(GpsTimeSecondsKey))
            {
                gpsTime = null;
                return false;
            }

            try
            {
                double timeOfWeek;
                if (properties.ContainsKey(GpsTimeMsecsKey))
                {
                    // Milliseconds become fractional seconds, e.g. 345600500 gives 345600.5; when
                    // the key is absent the time of week stays 0.
                    timeOfWeek = Convert.ToInt32(properties[GpsTimeMsecsKey]) / 1000.0;
                }
                else
                {
                    timeOfWeek = 0;
                }


                int week = Convert.ToInt32(properties[GpsTimeSecondsKey]);
                gpsTime = new GPSTime(week, timeOfWeek);
                // gpsTime is assigned before validation, so a false result can still come with a
                // non-null gpsTime; conversion exceptions fall to the catch and yield null.
                return GPSTime.IsValidGPSWeek(week) && GPSTime.IsValidTimeOfWeek(timeOfWeek);
            }
            catch (Exception)
            { }

            gpsTime = null;
            return false;
        }

        public static string VersionInfo(this IDataSource dataSource)
        {
            if (dataSource == null)
            {
                return String.Empty;
            }

            VersionInfo v = dataSource.Version;
            // An all-zero version counts as no version and yields an empty string.
            if (v.Major == 0 && v.Minor == 0 && v.Revision == 0 && v.Patch == 0)
            {
                return String.Empty;
            }

            string dataSetType = dataSource.DataFormat;

            if(dataSetType == DataFormats.RaveStaticLdmData ||
               dataSetType == DataFormats.RaveRinex)
            {
                return String.Format(CultureInfo.InvariantCulture, "{0}.{1}", v.Major, v.Minor);
            }


            if (dataSetType == DataFormats.DorJobRaveXml)
            {
                return String.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", v.Major,
                    v.Minor.ToString("D", CultureInfo.InvariantCulture),
                    v.Revision.ToString("D", CultureInfo.InvariantCulture));
            }

            return v.ToString();
        }

        
    }
}
