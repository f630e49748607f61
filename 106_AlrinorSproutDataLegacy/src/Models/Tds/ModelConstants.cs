/*
 * Holds the whole-word headers of the slope staking reference offset record, reached through the
 * nested class as ModelConstants.Tds.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Field headers of the TDS slope staking reference offset record.
    /// </summary>
    internal static class ModelConstants
    {
        /// <summary>
        /// Unlike the two-character tags in the other classes, these headers vary in length, from
        /// three characters in STA to ten in LHORZHINGE and LVERTHINGE, so matching one needs the
        /// full word.
        /// </summary>
        internal static class Tds
        {
            internal const string StationHeader = "STA";
            internal const string OffsetDirValueHeader = "OFFDIR";
            internal const string LHorzOffsetHeader = "LHORZOFF";
            internal const string LHorzHingeHeader = "LHORZHINGE";
            internal const string LVertHingeHeader = "LVERTHINGE";
            internal const string CenterDistanceHeader = "CDIST";
            internal const string SlopeUsedHeader = "SLOPEUSED";
            internal const string DesignSlopeHeader = "DSLOPE";
            internal const string GradeHeader = "GRADE";
            internal const string OCatchHeader = "OCATCH";
            internal const string HTCatchHeader = "HTCATCH";
            internal const string AheadOnStaHeader = "AHEAD";
            internal const string LineDistHeader = "LDIST";
        }
    }
}
