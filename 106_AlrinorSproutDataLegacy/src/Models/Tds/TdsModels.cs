/*
 * Turns three kinds of Auto-3d record text (COGO settings, coordinate system identity and
 * calibration point) into objects. Each class's static Parse passes the text to
 * Conversion.GetFieldHeaders to get a map from field key to text. It then looks up each field
 * under a key from Tokens and copies the value in only when the key is present and the text
 * converts. A missing or bad field leaves that property at its default and does not fail the
 * record. The private setters mean only code inside each class, here just Parse, fills the
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    public enum AzimuthOrientation
    {
        AzimuthZeroForward = 1, // default reference direction is equal to azimuth reference direction.
        AzimuthZeroBackward = 2  // default reference direction is the direction towards the station occupied (i.e. 180 degrees).
    }

    public enum GridOrientation
    {
        DEFAULT = 1,
        AppliedToGridCoordinate= 2,
        /// <summary>
        /// This member has no explicit value, so it takes 3, one past AppliedToGridCoordinate;
        /// inserting a member before it would change the number the parser accepts for it.
        /// </summary>
        GridConvergenceReadWrite
    }

    /*"FieldHeader"	"Block"	"Section" "Field"	"Description"
    0x0020000A	Auto-3d	COGO	SettingsRecord	    Cogo Settings
    */
    internal sealed class CogoSettingsRecord
    {
        /// <summary>
        /// Neither enum defines 0, so either property stays at 0 when its field is missing, is not
        /// an integer, or names no member; callers can test for 0 to tell "not given" apart.
        /// </summary>
        public AzimuthOrientation AzimuthOrientation { get; private set; }
        public GridOrientation GridOrientation { get; private set; }

        /// <summary>
        /// Returns null for null or empty text or when no field map comes back; otherwise it always
        /// returns a record, even one with no properties set.
        /// </summary>
        public static CogoSettingsRecord Parse(string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;

            Dictionary<string, string> fields = Conversion.GetFieldHeaders(value);
            if (fields == null)
                return null;

            CogoSettingsRecord record = new CogoSettingsRecord();
            int iValue;
            if (fields.TryGetValue(Tokens.Auto3dSurvey_CogoSettingsRecord_AzimuthOrientation, out string attribute1))
            {
                // The invariant culture keeps parsing independent of the machine's regional
                // settings.
                if (int.TryParse(attribute1, NumberStyles.Any, CultureInfo.InvariantCulture, out iValue))
                {
                    // IsDefined rejects integers that parse but name no member; for example, 5
                    // leaves the property unchanged instead of casting to an unnamed value.
                    if (Enum.IsDefined(typeof(AzimuthOrientation), iValue))
                        record.AzimuthOrientation = (AzimuthOrientation)iValue;
                }
            }

            // These guard returns match the nested ifs above: each failed step returns the record
            // built so far, with GridOrientation left at 0.
            if (!fields.TryGetValue(Tokens.Auto3dSurvey_CogoSettingsRecord_GridOrientation, out string attribute2))
                return record;

            if (!int.TryParse(attribute2, NumberStyles.Any, CultureInfo.InvariantCulture, out iValue))
                return record;
            if (!Enum.IsDefined(typeof(GridOrientation), iValue))
                return record;
            record.GridOrientation = (GridOrientation)iValue;

            return record;
        }
    }


    /*"FieldHeader"	"Block"	"Section" "Sub Type""Field"	"Description"
     * 0x0020000A	Auto-3d	COGO	Point	CoordinateSystemIdentity	Definition Of The Coordinate System
     */
    internal sealed class CoordinateSystemIdentity
    {
        public CoordinateSystemOption CoordinateSystemOption { get; private set; } // Type of map projection.
        public string DatumName { get; private set; }
        public string ZoneGroupName { get; private set; }
        public string ZoneName { get; private set; }

        /// <summary>
        /// The zone group, zone and datum names are copied verbatim, without trimming or checks; a
        /// missing key leaves that name null.
        /// </summary>
        public static CoordinateSystemIdentity Parse(string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;

            Dictionary<string, string> fields = Conversion.GetFieldHeaders(value);
            if (fields == null)
                return null;

            CoordinateSystemIdentity record = new CoordinateSystemIdentity();
            int iValue;
            if (fields.TryGetValue(Tokens.Auto3dSurvey_CoordinateSystemIdentity_CoordinateSystemOption, out string attribute1))
            {
                if (int.TryParse(attribute1, NumberStyles.Any, CultureInfo.InvariantCulture, out iValue))
                {
                    // CoordinateSystemOption is set only to a defined member; otherwise it keeps
                    // the enum's default value.
                    if (Enum.IsDefined(typeof(CoordinateSystemOption), iValue))
                        record.CoordinateSystemOption = (CoordinateSystemOption)iValue;
                }
            }

            if (fields.TryGetValue(Tokens.Auto3dSurvey_CoordinateSystemIdentity_ZoneGroupName, out string attribute2))
                record.ZoneGroupName = attribute2;

            if (fields.TryGetValue(Tokens.Auto3dSurvey_CoordinateSystemIdentity_ZoneName, out string attribute3))
                record.ZoneName = attribute3;

            if (!fields.TryGetValue(Tokens.Auto3dSurvey_CoordinateSystemIdentity_DatumName, out string attribute4))
                return record;
            record.DatumName = attribute4;

            return record;
        }
    }


    /*"FieldHeader"	"Block"	"Section" "Sub Type""Field"	"Description"
    0x0020000A	Auto-3d	Job	Calibration	NdFix	Calibration 3d Fix Using 3 Points
    0x0020000A	Auto-3d	Job	Calibration	NdFix	Calibration 2d Fix Using 2 Points
    0x0020000A	Auto-3d	Job	Calibration	NdFix	Calibration 1d Fix Using 1 Point
    */
    internal sealed class CalibrationPoint
    {
        public NumberOfDimensionsUsedForCalibration DimensionsUsed { get; private set; }
        /// <summary>
        /// NaN marks a residual that was absent or unparsable, so it cannot be mistaken for a real
        /// 0.0; test it with double.IsNaN, because NaN never equals itself.
        /// </summary>
        public double HorizontalResidual { get; private set; } = double.NaN;
        public string PointName { get; private set; }
        public double VerticalResidual { get; private set; } = double.NaN;

        public static CalibrationPoint Parse(string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;

            Dictionary<string, string> fields = Conversion.GetFieldHeaders(value);
            if (fields == null)
                return null;

            CalibrationPoint record = new CalibrationPoint();
            int iValue;
            if (fields.TryGetValue(Tokens.Auto3dSurvey_Calibration_PointName, out string attribute1))
                record.PointName = attribute1;

            // DimensionsUsed goes through the same integer parse and IsDefined check as the enums
            // above.
            if (fields.TryGetValue(Tokens.Auto3dSurvey_Calibration_DimensionsUsed, out string attribute2))
            {
                if (int.TryParse(attribute2, NumberStyles.Any, CultureInfo.InvariantCulture, out iValue))
                {
                    if (Enum.IsDefined(typeof(NumberOfDimensionsUsedForCalibration), iValue))
                        record.DimensionsUsed = (NumberOfDimensionsUsedForCalibration)iValue;
                }
            }

            if (fields.TryGetValue(Tokens.Auto3dSurvey_Calibration_HorizontalResidual, out string attribute3))
            {
                // With the invariant culture, "." is the decimal separator, so "0.012" gives
                // 0.012.
                if (double.TryParse(attribute3, NumberStyles.Any, CultureInfo.InvariantCulture, out double horizontalValue))
                    record.HorizontalResidual = horizontalValue;
            }

            // The vertical residual stays NaN if its key is missing or its text does not parse as
            // a double.
            if (!fields.TryGetValue(Tokens.Auto3dSurvey_Calibration_VerticalResidual, out string attribute4))
                return record;
            if (!double.TryParse(attribute4, NumberStyles.Any, CultureInfo.InvariantCulture, out double doubleValue))
                return record;
            record.VerticalResidual = doubleValue;

            return record;
        }
    }
}
