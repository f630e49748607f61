namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Kind of the geodetic datum.
    /// </summary>
    public enum GeodeticDatumKind
    {
        /// <summary>
        /// Zero is Undefined, so an unset field reads as no datum.
        /// </summary>
        Undefined = 0,
        WGS84 = 1,
        Local = 2,
        Local2 = 3
    }
}
