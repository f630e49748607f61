namespace Alrinor.Sprout.Data.Ascii
{
    /// <summary>
    /// How geodetic coordinates are written in the text columns.
    /// </summary>
    public enum GeodeticCoordinateFormatKind
    {
        /// <summary>Decimal degrees (DD.DDDD).</summary>
        DD_DDDD,

        /// <summary>Degrees and minutes (DD.DDMM).</summary>
        DD_DDSS,

        /// <summary>Degrees, minutes, seconds and hemisphere (DD MM SS.S N|S|E|W).</summary>
        DD_DD_SS_NSEW
    }
}
