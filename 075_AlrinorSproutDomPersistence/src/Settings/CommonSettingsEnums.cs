namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    /// <summary>
    /// Enumeration defining which coordinates are displayed.
    /// </summary>
    public enum CoordinateDisplay : int
    {
        /// <summary>
        /// Only local coordinates are displayed.
        /// </summary>
        LocalOnly = 0,

        /// <summary>
        /// Local and WGS84 coordinates are displayed.
        /// </summary>
        LocalAndWGS84 = 1,

        // Name that 048 (Alrinor.Sprout.Windows.Components.Backstage) uses.
        Category = 2,

        // Name that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses: local grid with geoid, geodetic/cartesian and WGS84 views offered.
        LocalGridGeoid = 3,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        Ellipsoidal = 4,
        EllipsoidalHeight = 5,
        Geocentric = 6,
        Geodetic = 7,
        GeodeticWithGeoidHeight = 8,
        GridOnly = 9,
        LocalHeight = 10,
        Transformed = 11
    }

    /// <summary>
    /// Enumeration defining the order of the coordinate components.
    /// </summary>
    public enum CoordinateOrder : int
    {
        /// <summary>
        /// Easting before northing.
        /// </summary>
        EastingNorthing = 0,

        /// <summary>
        /// Northing before easting.
        /// </summary>
        NorthingEasting = 1,

        // Name that 081 (Alrinor.Sprout.Reporting) uses.
        XY = 2,
        EastingNorthingHeightOrder = 3,
        YX = 4,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        EastNorthHeight = 5,
        Easting = 6,
        Global = 7,
        Local = 8,
        Northing = 9,
        XYH = 10,
        Xyz = 11,
        YXH = 12,
        Yxz = 13,

        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses: grid ordinate order of the coordinate conversion and CS manager (Normal: Y first).
        Normal = 14,
        Reverse = 15
    }

    /// <summary>
    /// Enumeration defining how cut and fill are defined.
    /// </summary>
    public enum CutFillDefinitionKind : int
    {
        /// <summary>
        /// Cut is above the reference.
        /// </summary>
        AboveReference = 0,

        /// <summary>
        /// Cut is below the reference.
        /// </summary>
        BelowReference = 1,

        // Names that 120 (Alrinor.Sprout.Windows.Components.Meshing) uses.
        Geometry = 2,
        SpecificationCtmGsm = 3,
        Coherent = 4,
        PlanimetricFill = 5,
        // Name that 048 (Alrinor.Sprout.Windows.Components.Backstage) uses.
        CellDriven = 6
    }

    /// <summary>
    /// Enumeration defining the possible GNSS processing modes.
    /// </summary>
    public enum GNSSProcessingMode : int
    {
        /// <summary>
        /// Unknown GNSS processing mode.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// GNSS processing mode to process imported GNSS data.
        /// </summary>
        Process = 1,

        /// <summary>
        /// GNSS processing mode to process and analyze imported GNSS data.
        /// </summary>
        ProcessAndAnalyse = 2,

        // Names that 069 (Alrinor.Sprout.Windows.Components.Gnss) uses: the single- and dual-frequency processing profiles.
        Single = 3,
        Dual = 4
    }
}
