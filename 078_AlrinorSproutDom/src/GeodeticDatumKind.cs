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
        Local2 = 3,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        NAD83 = 4,

        // Names that 088 (Alrinor.Sprout.Geomatics.Imaging) uses.
        Wgs84 = 5,
        SwissLV03 = 6,
        SwissLV95 = 7,

        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        Global = 8,
        GlobalCoordinates = 9,
        LocalHorizontalCoordinates = 10,
        LocalReference = 11,
        GaussBoaga = 12,

        // Names that 067 (Alrinor.Sprout.Dom.Extended) uses for geoid models (global and local grid files).
        Ntv1 = 13,
        Ntv2 = 14,
        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        Ellipsoidal = 15,
        Grid = 16,
        Geographic = 17,
        Geocentric = 18,

        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        AbsoluteTerrestrial = 19,
        Default = 20,
        Earth = 21,
        Horizontal = 22,
        None = 23,
        Unknown = 24,
        Utm = 25,
        Vertical = 26,
        Clarke1866 = 27,
        MeasurementFrame = 28,
        UserDefined = 29,
        World = 30,
        NAD27 = 31,
        European1950 = 32,
        Satellite = 33,
        SixParameter = 34
    }
}
