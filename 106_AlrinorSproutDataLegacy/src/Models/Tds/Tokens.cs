/*
 * Holds the two-character tags of the setup, calibration, coordinate system and COGO settings
 * fields, some of them listed twice under longer names.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Field headers of the TDS setup and calibration records.
    /// </summary>
    internal static class Tokens
    {
        internal const string PointName = "PN";
        internal const string CoefficientA = "CA";
        internal const string CoefficientB = "CB";
        internal const string CoefficientC = "CC";
        internal const string CoefficientD = "CD";
        internal const string Scale = "SC";
        internal const string Rotation = "RO";
        internal const string CoordinateSystem = "CS";
        internal const string Datum = "DT";
        internal const string Hemisphere = "HS";
        internal const string Method = "MD";
        internal const string CustomFileName = "FN";
        /// <summary>
        /// ZN is also Auto3dSurvey_CoordinateSystemIdentity_ZoneName below, just as PN is also
        /// Auto3dSurvey_Calibration_PointName, so both names of each pair match the same field
        /// text.
        /// </summary>
        internal const string Zone = "ZN";
        internal const string Auto3dSurvey_CogoSettingsRecord_AzimuthOrientation = "AO";
        internal const string Auto3dSurvey_CogoSettingsRecord_GridOrientation = "GO";
        internal const string Auto3dSurvey_CoordinateSystemIdentity_CoordinateSystemOption = "CO";
        internal const string Auto3dSurvey_CoordinateSystemIdentity_ZoneGroupName = "ZG";
        internal const string Auto3dSurvey_CoordinateSystemIdentity_ZoneName = "ZN";
        internal const string Auto3dSurvey_CoordinateSystemIdentity_DatumName = "DN";
        internal const string Auto3dSurvey_Calibration_PointName = "PN";
        internal const string Auto3dSurvey_Calibration_DimensionsUsed = "DU";
        /// <summary>
        /// HR is also the text of HeaderParser.HEIGHT_OF_ROD_AT_BS and
        /// TdsFieldHeaderCodes.HeightReferenceToStationPoint, so the tag alone does not say which
        /// field it is.
        /// </summary>
        internal const string Auto3dSurvey_Calibration_HorizontalResidual = "HR";
        internal const string Auto3dSurvey_Calibration_VerticalResidual = "VR";
    }
}
