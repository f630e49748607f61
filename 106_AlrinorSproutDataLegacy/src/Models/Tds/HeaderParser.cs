/*
 * Holds the two-character tags of the repeat backsight and off-center shot fields.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Field headers of the TDS repeat backsight and off-center shot records.
    /// </summary>
    internal static class HeaderParser
    {
        internal const string OP = "OP";
        /// <summary>
        /// The constant BS holds the text "BP", the same as TdsFileFormat.Tokens.Back, while the
        /// text "BS" belongs to TdsFileFormat.Tokens.Backsight.
        /// </summary>
        internal const string BS = "BP";
        internal const string ANGLE_RIGHT = "AR";
        internal const string ZENITH_ANGLE = "ZE";
        internal const string SLOPE_DISTANCE = "SD";
        internal const string HEIGHT_OF_ROD_AT_BS = "HR";
        internal const string SURVEY_CODE = "--";
        internal const string OFFSET_LENGTH = "OL";
        internal const string HORIZONTAL_DISTANCE = "HD";
        internal const string VERTICAL_DISTANCE = "VD";
        internal const string LEFT_RIGHT_OFFSET = "LR";
    }
}
