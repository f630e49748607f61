namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Kind of the coordinate system.
    /// </summary>
    public enum CoordinateSystemKind
    {
        /// <summary>
        /// Zero is Undefined, so an unset field reads as no coordinate system.
        /// </summary>
        Undefined = 0,
        Cartesian = 1,
        Ellipsoidal = 2,
        Grid = 3,
        Vertical = 4,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        UTM32N = 5,
        Local = 6,
        Wgs84Datum = 7,
        ProjectionOnRealCoordinates = 8,

        // Names that 088 (Alrinor.Sprout.Geomatics.Imaging) uses.
        Unknown = 9,
        Geographic = 10,
        MapReferenceSystem = 11,
        MeasurementFrame = 12,
        LocalBackwardsCompatibility = 13,

        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        Projected = 14,

        // Name that 067 (Alrinor.Sprout.Dom.Extended) uses: a geoid field file covering the globe.
        Global = 15,

        // Name that 065's DGN reader (Alrinor.Sprout.Data.Oda) uses: latitude and longitude without height.
        Geographic2D = 16,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Ellip = 17,
        EllipsoidalSurface = 18,
        Geocentric = 19,
        Lcs = 20,
        LocalEllipsoidal = 21,
        LocalGrid = 22,
        Wgs84 = 23,
        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        Engineering = 24,

        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        Datum = 25,
        Geodetic = 26,
        Box = 27,
        Default = 28,
        Cscs = 29,
        Current = 30,
        Geodetic2d = 31,
        Geometric = 32,
        NotSet = 33,
        World = 34,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        Fixed = 35,
        Projection = 36,
        Easting_Northing = 37,
        LocalSystem = 38,
        None = 39,
        VerticalOnly = 40,
        MapProjected = 41,
        Spherical = 42,
        GeodeticWGS84 = 43,
        PhysicalDevice = 44,
        Arbitrary = 45,
        Cartesian3D = 46,
        CartesianLocal = 47,
        CoordinateSystem3D = 48,
        OrthometricHeight = 49,
        OrthometricHeight3D = 50,
        Planar = 51,
        RightHandedFrame = 52,
        RightHandedFrame3D = 53,
        TransverseMercatorHeight = 54,
        TransverseMercatorGrid = 55,
        CustomModel = 56,
        GeoGrid = 57,
        Ignored = 58,
        UTM = 59,
        Ellipsoid = 60,
        GlobalGeodetic = 61,
        LinearVertical = 62,
        ProjectedLocal = 63,
        VerticalCoordinateSystem = 64
    }
}
