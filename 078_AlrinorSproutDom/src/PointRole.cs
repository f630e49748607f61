namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Role of a technical point.
    /// </summary>
    public enum PointRole
    {
        /// <summary>
        /// Values are grouped in blocks of ten, with subroles numbered inside a block, e.g.
        /// Adjusted 120 and AdjustedTraverse 121.
        /// </summary>
        Unknown = 0,
        UserEntered = 1,

        /// <summary>
        /// A point that is new in the survey.
        /// </summary>
        New = 2,

        /// <summary>
        /// A point whose position is known beforehand.
        /// </summary>
        Known = 3,
        Navigated = 10,
        SPP = 20,
        Offset = 30,
        Automatic = 40,
        Calculated = 50,
        Scanned = 60,
        Measured = 70,
        LevelMeasured = 80,
        LevelMeasuredReduced = 81,
        TPSMeasured = 90,
        TPSMeasuredReflectorless = 91,
        TPSMeasuredReflector = 92,
        TPSMeasuredReduced = 93,
        GNSSMeasured = 100,
        GNSSMeasuredPP = 101,
        GNSSMeasuredRTK = 102,
        GNSSCodeMeasuredPP = 103,
        GNSSCodeMeasuredRTK = 104,
        GNSSFloatMeasuredPP = 105,
        GNSSFloatMeasuredRTK = 106,
        GNSSPhaseMeasuredPP = 107,
        GNSSPhaseMeasuredRTK = 108,
        /// <summary>
        /// The PPP and PPXRTK roles use four-digit values such as 1084, outside the 100 block, so
        /// range tests on the 100 to 109 block miss them.
        /// </summary>
        GNSSPhaseMeasuredPPPConverging = 1084,
        GNSSPhaseMeasuredPPPConverged = 1086,
        GNSSPhaseMeasuredPPXRTK = 1088,
        GNSSPhaseMeasuredXRTK = 109,
        Averaged = 110,
        Adjusted = 120,
        AdjustedTraverse = 121,
        AdjustedLeastSquare = 122,
        AdjustedLevel = 123,
        AdjustedLeastSquare1D = 124,
        AdjustedLeastSquare2D = 125,
        AdjustedLeastSquare1D_2D = 126,
        AdjustedLeastSquare2D_1D = 127,
        Setup = 130,
        LevelSetup = 131,
        TPSSetup = 132,
        GNSSSetup = 133,
        Control = 140,
        ControlFixed1D = 150,
        ControlFixed2D = 151,
        ControlFixed3D = 152,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        GNSSBaseStation = 1089,

        // Point symbol names that 127 (Alrinor.Sprout.Interactivity) uses.
        AlignmentMarks = 2001,
        AlignmentPointOfInterest = 2002,
        BackupPoint1 = 2003,
        BackupPoint2 = 2004,
        Base = 2005,
        ComputedPoint = 2006,
        CrossSectionConstruction = 2007,
        DerivedPoint = 2008,
        DuplicatedAntenna = 2009,
        EccentricPosition = 2010,
        FictitiousPoint = 2011,
        Floor = 2012,
        FreeStation = 2013,
        GCPosition = 2014,
        GCPositionCaptured = 2015,
        GNSSProposedBaseStation = 2016,
        GNSSRover = 2017,
        GenericTargetPoint = 2018,
        GenericTargetPointSelected = 2019,
        LaserTracker = 2020,
        LevelingMeasurement = 2021,
        LevelingSetupCalculated = 2022,
        LevelingSetupMeasured = 2023,
        MVSProcessed = 2024,
        MeasuredOffset = 2025,
        MeasuredOffsetForThreeD = 2026,
        MeasuredOffsetForThreeDCaptured = 2027,
        MeasuredPointWithInfo = 2028,
        Origin = 2029,
        OriginSelected = 2030,
        Pedestal = 2031,
        PointOnLine = 2032,
        PositionChanged = 2033,
        PositioningCross = 2034,
        PreviewPoint = 2035,
        ProposedBaseStationSelected = 2036,
        ReferencePoint = 2037,
        SetupReferencePoint = 2038,
        Symbol16 = 2039,
        TangencyIntersection = 2040,
        TangencyIntersectionPoint = 2041,
        TangencyPoint = 2042,
        TemperatureMeasurement = 2043,
        ThreeDTotalStationDerivedPoint = 2044,
        ThreeDTotalStationMeasuredPoint = 2045,
        TrackLine = 2046,
        TunnelMeasurement = 2047,
        TunnelReference = 2048,
        VectorEndPoint = 2049,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        Design = 2050,
        GnssControl = 2051,
        TpsReferenceOrigin = 2052,
        LevelRelative = 2053,
        GnssUncertaint = 2054,
        GnssMeasuredRtkRoverAndBase = 2055,
        GnssMeasuredRtkRoverAndReferenceAndBase = 2056,
        TraversedPoint = 2057,
        Device = 2058,
        CameraStation = 2059,
        MeasuredWithUnknownReflector = 2060,
        MeasuredAsStationPoint = 2061,
        NetworkAdjustment = 2062,
        // Observation modes that 106's NGS Blue Book export names (no role of that meaning above).
        GnssRapidStatic = 2063,
        GnssRapidStaticFloat = 2064,
        GnssKinematic = 2065,
        GnssKinematicFloat = 2066,
        // Names that 028 (Alrinor.Sprout.Data.Elmenex) uses.
        GpsDifferentialCode = 2067,
        GpsReferencePoint = 2068,
        GpsControlPoint = 2069,
        GpsCode = 2070,
        GpsFloat = 2071,
        GpsFixed = 2072,
        XnavigationGpsRtkVirtualCamera = 2073,
        XGPSGpsRtkBaseStation = 2074,

        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        PositionAndHeight = 2075,
        PositionOnly = 2076,
        HeightOnly = 2077,
        PositionWithFixedHeight = 2078,
        HeightWithFixedPosition = 2079,
        // Point symbol name that 067 (Alrinor.Sprout.Dom.Extended) uses for a comparison map's plane points.
        NotInRoleOfNominalPoint = 2080,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        Auto = 2081,
        ControlXY = 2082,
        ControlZ = 2083,
        FixedHeight = 2084,
        FixedPosition = 2085,
        FullyFixed = 2086,
        Image = 2087,
        Plain = 2088,

        // Zeno survey roles that 056 (Alrinor.Sprout.Data.ShapeFile) uses.
        Combined = 2089,
        MeasuredIsa = 2090,
        MeasuredIsaRtk = 2091,
        Unprogressed = 2092,
        Construction = 2093,
        Interpolated = 2094,

        // Names that 106's AlrinorXml import uses.
        PlumbLocation = 2095,
        TachymeterCenter = 2096,
        Virtual = 2097,
        Target = 2098,
        TpsAutoLocation = 2099,
        TpsAutoLocationRequired = 2100,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        Default = 2101,
        SemiControl = 2102,
        Check = 2103,
        EstablishPoint = 2104,
        KnownGround = 2105,

        // Names that 106's TDS import uses.
        Scannable = 2106,
        Normal = 2107,
        Backsight = 2108,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Internal = 2109,
        Measurement = 2110,
        None = 2111,
        P2P = 2112,
        Raw = 2113,
        ReducedObservation = 2114,
        Reference = 2115,
        TPSSetupPoint = 2116,
        TpsOrientationTarget = 2117,
        // Name that 076 (Alrinor.Sprout.Windows.Components.Geospatial) uses for a web image's camera pose point.
        FoundedPoint = 2118,
        // Name that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses for stereo-pair measured points.
        Perimeter = 2119,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer ProjectPropertyGridViewModel) uses.
        Geometric = 2120,
        StereoPairObject = 2121,
        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        RefPoint = 2122,
        SurveyShot = 2123,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        AntennaPhaseCenter = 2124,
        Needed = 2125,
        NewStationPoint = 2126,
        POINT_IN_SWINGLINE = 2127,
        Pillar = 2128,
        TransformTarget = 2129,
        Uncontrolled = 2130,
        // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
        KnownStation = 2131,
        KnownTarget = 2132,
        ExcessCoordinate = 2133,
        CrossingReference = 2134,
        ConstructedPoint = 2135,
        BridgeControl = 2136,
        EccentricReference = 2137,
        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        RefelectionPoint = 2138,
        StackPoint = 2139,
        CollimationPlugic = 2140
    }
}
