namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Kind of the height.
    /// </summary>
    public enum HeightKind
    {
        /// <summary>
        /// Zero is Undefined, so an unset field reads as no height kind.
        /// </summary>
        Undefined = 0,
        Ellipsoidal = 1,
        Orthometric = 2,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        VerticalOffset = 3,

        // Name that 088 (Alrinor.Sprout.Geomatics.Imaging) uses.
        Geoid = 4,

        // Name that 094 (Alrinor.Sprout.Data) uses.
        AbsoluteHeight = 5,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        GeocentricHeight = 6,
        // Name that 065 (Alrinor.Sprout.Data.Oda) uses.
        ProjectLocal = 7,
        NormalHeight = 8,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        MSL = 9,
        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        None = 10,
        Geometric = 11,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        NotAvailable = 12,
        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        MaximumValue = 13,
        Local = 14,
        Unknown = 15,
        ElevationAboveMeanSeaLevel = 16,
        Ellipsoid2LevelCorrection = 17,
        EllipsoidHeight = 18,
        WGS84 = 19,
        Default = 20,
        EllipsoidalGeodetic = 21,
        HeightFromEllipsoid = 22,
        Normal = 23,
        OrthometricOrElevational = 24,
        ElevationAboveMsl = 25,
        EllipsoidalWgs84 = 26,
        UndefinedHeight = 27,
        Fixed = 28,
        Elevation = 29,
        Native = 30,
        NoHeight = 31,
        OrthometricLocal = 32,
        OrthometricNN = 33
    }
}
