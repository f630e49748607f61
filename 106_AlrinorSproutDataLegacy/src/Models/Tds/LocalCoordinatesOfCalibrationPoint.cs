using System;
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Represents a Local Coordinates Of Calibration Point Record.
    /// </summary>
    internal sealed class LocalCoordinatesOfCalibrationPoint
    {
        /// <summary>
        /// Gets the Calibration Point Description (QQ)
        /// </summary>
        /// <remarks>
        /// Calibration Point Description (QQ) specifies the description of the calibration point local coordinate.
        /// </remarks>
        public string Description { get; private set; }

        /// <summary>
        /// Gets the Calibration Point Local Easting (EE), Y-coordinate of the calibration point.
        /// </summary>
        /// <remarks>
        /// Calibration Point Local Easting (EE) gets the first value in the computation set of a localized site.
        /// Local easting is the X-value in the right-handed coordinate set. This computed value
        /// is in ground units.
        /// </remarks>
        public double Easting { get; private set; }

        /// <summary>
        /// Gets the Calibration Point Local Elevation (H), Z-coordinate of the calibration point.
        /// </summary>
        /// <remarks>
        /// Calibration Point Local Elevation (H) gets the elevation of the calibration point in the localized
        /// system and is third value in the computation set of the calibration. The value is in ground
        /// units.
        /// </remarks>
        public double Elevation { get; private set; }

        /// <summary>
        /// Gets the Calibration Point Local Northing (NN), X-coordinate of the calibration point.
        /// </summary>
        /// <remarks>
        /// Calibration Point Local Northing (NN) gets the second value in the computation set that defines
        /// a localized system. Local Northing is the Y-value in the right-handed coordinate set. This
        /// value are in ground units.
        /// </remarks>
        public double Northing { get; private set; }

        /// <summary>
        /// Gets the Calibration Point Point Name (PTID)
        /// </summary>
        /// <remarks>
        /// Calibration Point Point Name gets a four character text description of the local control point.
        /// </remarks>
        public string PointName { get; private set; }

        /// <summary>
        /// Parses the given string and returns a Localize Point Record.
        /// </summary>
        /// <param name="value">This string should contain a valid Localize Point Record</param>
        /// <returns>Returns a Localize Point Record object</returns>
        public static LocalCoordinatesOfCalibrationPoint Parse(string value)
        {
            // Null or empty input gives null, and so does a null field dictionary, so callers must
            // handle a null record.
            if (String.IsNullOrEmpty(value))
                return null;

            // Create dictionary for the fields and add the fields
            Dictionary<string, string> fields = Conversion.GetFieldHeaders(value);
            if (fields == null)
                return null;

            LocalCoordinatesOfCalibrationPoint localizedPointRecord = new LocalCoordinatesOfCalibrationPoint();

            // Northing - NN
            string NN;
            // Fields that are absent or fail to parse keep the NaN set in the constructor, so
            // Northing, Easting and Elevation can each be unset on their own.
            if (fields.TryGetValue("NN", out NN))
            {
                double doub;
                // NumberStyles.Any with InvariantCulture reads '.' as the decimal point and ',' as
                // a thousands separator, so "1,234.5" parses as 1234.5 whatever the machine locale
                // is.
                if (Double.TryParse(NN, NumberStyles.Any, CultureInfo.InvariantCulture, out doub))
                    localizedPointRecord.Northing = doub;
            }

            // Easting - EE
            string EE;
            if (fields.TryGetValue("EE", out EE))
            {
                double doub;
                if (Double.TryParse(EE, NumberStyles.Any, CultureInfo.InvariantCulture, out doub))
                    localizedPointRecord.Easting = doub;
            }

            // Elevation - HH
            string HH;
            // In this record HH is the point elevation, while in the projection record the same
            // key is the height of origin.
            if (fields.TryGetValue("HH", out HH))
            {
                double doub;
                if (Double.TryParse(HH, NumberStyles.Any, CultureInfo.InvariantCulture, out doub))
                    localizedPointRecord.Elevation = doub;
            }

            // Description - QQ
            string QQ;
            // Description and PointName are copied as given, with no trimming or length check.
            // When absent they stay null, not empty.
            if (fields.TryGetValue("QQ", out QQ))
                localizedPointRecord.Description = QQ;

            // PointName - PTID
            string PTID;
            if (fields.TryGetValue("PTID", out PTID))
                localizedPointRecord.PointName = PTID;

            // A record is returned even when none of the known keys were present. In that case all
            // coordinates are NaN and both strings are null.
            return localizedPointRecord;
        }

        /// <summary>
        /// Creates a Local Coordinates Of Calibration Point Record
        /// </summary>
        public LocalCoordinatesOfCalibrationPoint()
        {
            // Only the doubles are set to NaN here. The string properties are left null to mark
            // them as unset.
            this.Easting = Double.NaN;
            this.Elevation = Double.NaN;
            this.Northing = Double.NaN;
        }
    }
}
