using System;
using System.Globalization;
using Alrinor.Sprout.Dom;
using NLog;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Holds how a satellite-measured point was taken. Either property stays at its default when
    /// its field is missing or cannot be read.
    /// </summary>
    internal sealed class GpsEditPointRecord
    {
        #region Fields

        private GeodeticFlags geodeticFlags;

        private string setupGroup;
        #endregion

        #region Properties
        
        /// <summary>
        /// The geodetic flags used when collecting this point.
        /// </summary>
        public GeodeticFlags GeodeticFlags
        {
            get => geodeticFlags;
            private set
            {
                geodeticFlags = value;
            }
        }

        /// <summary>
        /// The name of the setup group when the point was collected.
        /// </summary>
        public string SetupGroup
        {
            get => setupGroup;
            private set
            {
                setupGroup = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Parses the specified gps edit point instance from a string representation.
        /// </summary>
        /// <param name="value">The string representation of the instance.</param>
        /// <returns>The gps edit point instance.</returns>
        public static GpsEditPointRecord Parse(string value)
        {
            // Null or empty input returns null rather than an empty record.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            var fieldHeaders = Conversion.GetFieldHeaders(value);
            if (fieldHeaders == null)
            {
                return null;
            }
            var gpsEditPointRecord = new GpsEditPointRecord();
            // Enum.IsDefined only accepts a single named value, so a combination of several flags
            // is rejected even if each bit is defined. A rejected value leaves the flags at 0.
            if (fieldHeaders.TryGetValue(Fields.PointFIndicator, out var text) && int.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var result) && Enum.IsDefined(typeof(GeodeticFlags), result))
            {
                gpsEditPointRecord.GeodeticFlags = (GeodeticFlags)result;
            }
            // The setup text is copied as given, with no trimming or check. An empty value is
            // stored as an empty string, while a missing field leaves SetupGroup null.
            if (fieldHeaders.TryGetValue(Fields.Setup, out var text2))
            {
                gpsEditPointRecord.SetupGroup = text2;
            }
            return gpsEditPointRecord;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public GpsEditPointRecord()
        {
        }
        #endregion
    }
}
