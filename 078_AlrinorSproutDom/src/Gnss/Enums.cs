namespace Alrinor.Sprout.Dom.Gnss
{





    /// <summary>
    /// Method used for tropospheric model.
    /// </summary>
    public enum TroposphericModel
    {
        /// <summary>
        /// The tropospheric model is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// The tropospheric model is given by the engine.
        /// </summary>
        Automatic,

        /// <summary>
        /// No tropospheric model is used.
        /// </summary>
        NoModel,

        /// <summary>
        /// The tropospheric model is computed from SPP positions.
        /// </summary>
        Computed,

        /// <summary>
        /// The tropospheric model is set accordingly to the Hopfield model.
        /// </summary>
        Hopfield,

        /// <summary>
        /// The tropospheric model is set accordingly to the simplified Hopfield model.
        /// </summary>
        SimplifiedHopfield,

        /// <summary>
        /// The tropospheric model is set accordingly to the Saastamoinen model.
        /// </summary>
        Saastamoinen,

        /// <summary>
        /// The tropospheric model is set accordingly to the Essen and Froome model.
        /// </summary>
        EssenAndFroome,

        /// <summary>
        /// The tropospheric model is set accordingly to the UNB (a, b, c) model.
        /// </summary>
        UNBabc,

        /// <summary>
        /// The tropospheric model is set accordingly to the VMF model.
        /// </summary>
        VMF,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        MOPS,
        // Names that 069 (Alrinor.Sprout.Windows.Components.Gnss) uses.
        CoBlenda1,
        CoBlenda2,
        Guo03,
        Guo03WPUB,
        Guo10,
        Guo10WPUB
    }

    /// <summary>
    /// Method used for interpolation when epehmerides are provided.
    /// </summary>
    public enum InterpolationKind
    {
        /// <summary>
        /// The interpolation kind is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// The interpolation kind is set accordingly to use the Lagrange			method.
        /// </summary>
        Lagrange,

        /// <summary>
        /// The interpolation kind is set accordingly to use a polynomial method.
        /// </summary>
        Polynom

    }


    /// <summary>
    /// Method to be used for each global station ionospheric delay computation.
    /// </summary>
    public enum IonosphericModel
    {
        /// <summary>
        /// The ionospheric model is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Automatic is used for each global station computation.
        /// </summary>
        Automatic,

        /// <summary>
        /// No model is used for each global station computation.
        /// </summary>
        NoModel,

        /// <summary>
        /// Standard is used for each global station computation.
        /// </summary>
        Standard,

        /// <summary>
        /// Klobuchar is used for each global station computation.
        /// </summary>
        Klobuchar,

        /// <summary>
        /// Computed is used for each global station computation.
        /// </summary>
        Computed,

        /// <summary>
        /// GlobalRegional is used for each global station computation.
        /// </summary>
        GlobalRegional,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        Iono2,
        // Name that 069 (Alrinor.Sprout.Windows.Components.Gnss) uses.
        KloboucharL1L2
    }

    /// <summary>
    /// Degree of fitting for each global station computation.
    /// </summary>
    public enum DegreeOfFitting
    {
        /// <summary>
        /// No fitting.
        /// </summary>
        None = 0,

        /// <summary>
        /// Degree M.
        /// </summary>
        DegreeM,

        /// <summary>
        /// Degree M plus. 
        /// </summary>
        DegreeMPlus,

        /// <summary>
        /// Degree M plus plus.
        /// </summary>
        DegreeMPlusPlus
    }

    /// <summary>
    /// Method to be used for each global station DCB computation.
    /// </summary>
    public enum DCBComputation
    {
        /// <summary>
        /// Disable DCB computation.
        /// </summary>
        Disable = 0,

        /// <summary>
        /// Enable DCB computation considering all satellite system.
        /// </summary>
        EnableAllSatelliteSystem,

        /// <summary>
        /// Enable DCB computation only for GPS.
        /// </summary>
        EnableOnlyGPS,

        /// <summary>
        /// Enable DCB computation only for Glonass.
        /// </summary>
        EnableOnlyGlonass,

        /// <summary>
        /// Enable DCB computation only for Galileo.
        /// </summary>
        EnableOnlyGalileo
    }

    /// <summary>
    /// Method to be used for InputWL4 computation instead of combining WLCs.
    /// </summary>
    public enum InputWL4CompMethod
    {
        /// <summary>
        /// Disable InputWL4 computation.
        /// </summary>
        Disable = 0,

        /// <summary>
        /// Enable InputWL4 computation only considering float ambiguity.
        /// </summary>
        EnableFloatAmbOnly,

        /// <summary>
        /// Enable InputWL4 computation only considering ambiguity set.
        /// </summary>
        EnableAmbSetOnly,

        /// <summary>
        /// Enable InputWL4 computation considering both float ambiguity and ambiguity set.
        /// </summary>
        EnableFloatAmbAndAmbSet
    }

    /// <summary>
    /// Role of the points in a baseline.
    /// </summary>
    public enum ProcessingTool
    {
        /// <summary>
        /// The type of processing tool is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Take point as a known point.
        /// </summary>
        Reference = 1,

        /// <summary>
        /// A point computed automatically.
        /// </summary>
        InitAutomatic = 2,

        /// <summary>
        /// The point is initialized with given coordinates.
        /// </summary>
        InitOnKnownMarker = 3,

        /// <summary>
        /// The point is computed with the pseudo range engine.
        /// </summary>
        SPP = 4,

        /// <summary>
        /// The point is automatically computed.
        /// </summary>

        AutoProcessing = 5,

        // Names that 047 (Alrinor.Sprout.Geomatics.Gnss) uses.
        Rover = 6,
        ReferenceAndRover = 7,
        AutoprocReference = 8,
        AutoprocRover = 9,

        // Names that 127 (Alrinor.Sprout.Interactivity) uses.
        Manual = 10,
        MDB = 11,
        BAE = 12,
        Trimble = 13,
        GeoOfficeTilt = 14,
        GNSSDataProcessingToolPlus = 15,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        Auto = 16,
        FloatRTK = 17,
        Unprocessed = 18,

        // Names that 069 (Alrinor.Sprout.Windows.Components.Gnss) uses.
        Skyplot = 19,
        SingleBaseRTK = 20,
        Relative = 21,
        NetworkAdjustment = 22,
        Cml = 23,
        Ppp = 24,
        GrafNav = 25,
        Excluded = 26,
        Csrs = 27,
        CorrectionServices = 28,
        Single = 29,
        Rtk = 30,
        OrbitCharacterization = 31,
        Kalman = 32,
        Fusion = 33,
        Dynamic = 34,
        AlrinorInfinity = 35,
        AlrinorInfinityNoPostProcessing = 36,
        AlrinorInfinitySdStaticPpSolution = 37,
        Alrinor = 38,
        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        GrafDown = 39,
        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        PostProcessing = 40,
        Kinematic = 41
    }

    /// <summary>
    /// Method of occupationing a point.
    /// The values of the occupation mode is not directly interpreted within Sprout,
    /// but is passed on to the Smart Receiver. Through the Smart Receiver the occupation
    /// mode is passed to the GPS firmware.
    /// </summary>
    public enum OccupationMode
    {
        /// <summary>
        /// The occupation mode is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Occupation by hand.
        /// </summary>
        Manually = 1,

        /// <summary>
        /// Automatic occupation.
        /// </summary>
        Automatic = 2,

        /// <summary>
        /// Occupation by time.
        /// </summary>
        AutomaticByTime = 3,

        /// <summary>
        /// Occupation by distance.
        /// </summary>
        AutomaticByDistance = 4,

        /// <summary>
        /// Occupation by height.
        /// </summary>
        AutomaticByHeight = 5,

        /// <summary>
        /// Occupation by distance and height.
        /// </summary>
        AutomaticByDistanceAndHeight = 6,

        /// <summary>
        /// Occupation by automatic stop and go.
        /// </summary>
        AutomaticStopAndGo = 7,

        /// <summary>
        /// Occupation by event.
        /// </summary>
        Event = 8,

        /// <summary>
        /// Recording while translating in 3D (first of the recording modes).
        /// </summary>
        Rec3DTranslating = 9,

        /// <summary>
        /// Recording while translating in 3D every 30 s (last of the recording modes).
        /// </summary>
        Rec3DTranslatingEvery30s = 10,

        /// <summary>
        /// Observation (last of the modes that count as an observation).
        /// </summary>
        Observation = 11,
        // Names that 028 (Alrinor.Sprout.Data.Elmenex) uses.
        Static = 12,
        Moving = 13,
        // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
        AutoPoint = 14
    }



    /// <summary>
    /// Method of interpreting the position reference type.
    /// </summary>
    public enum PositionReferenceKind
    {
        /// <summary>
        /// The position reference kind is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Static position is reference to the position of the marker.
        /// </summary>
        Marker,

        /// <summary>
        /// Static position is reference to the position of the ARP.
        /// </summary>
        AntennaReferencePoint,

        /// <summary>
        /// Static position is reference to the position of the phase center.
        /// </summary>
        L1PhaseCenter,
        // Names that 028 (Alrinor.Sprout.Data.Elmenex) uses.
        Approximate,
        // Name that 106's TDS import uses for a base or rover set up over a staked point.
        Stakeout,
        CoordinateSystem = 1,
        EllipsoidHeightReference = 2,
        StaticPoint = 3
    }

    /// <summary>
    /// Satellite system (or type of satellite) to use.
    /// </summary>
    [System.Flags]
    public enum SatelliteSystem
    {
        /// <summary>
        /// The processing of the satellite system could not be identified.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// NONE
        /// </summary>
        None = 0,

        /// <summary>
        /// Automatic
        /// </summary>
        Automatic = 0,

        /// <summary>
        /// Only GPS satellites.
        /// </summary>
        GPS = 1,

        /// <summary>
        /// Only GLONASS satellites.
        /// </summary>
        Glonass = 2,

        /// <summary>
        /// Only GALILEO satellites.
        /// </summary>
        Galileo = 4,

        /// <summary>
        /// Only BeiDou satellites.
        /// </summary>
        Beidou = 8,

        /// <summary>
        /// QZSS
        /// </summary>        
        QZSS = 16,

        /// <summary>
        /// SBAS
        /// </summary>
        SBAS = 32,

        // Name that 047 (Alrinor.Sprout.Geomatics.Gnss) uses.
        IRNSS = 64,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        All = GPS | Glonass | Galileo | Beidou | QZSS | SBAS | IRNSS
    }

    /// <summary>
    /// The solution type.
    /// </summary>
    public enum SolutionKind
    {
        /// <summary>
        /// The solution kind is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The solution kind is set accordingly to the smart solution kind,
        /// chosen automatically on base of the sample interval and the length of the track as follows:
        /// - RAW data for observational timestep &lt; 30s and observation length &lt; 2 minutes
        /// - Iono-free data for observational timestep &lt; 30s and observation length &gt;= 2 minutes
        /// - RAW for observational timestep &gt;= 30s.
        /// </summary>
        Automatic = 1,

        /// <summary>
        /// The solution kind is set accordingly to raw data.
        /// </summary>
        Raw = 2,

        /// <summary>
        /// The solution kind is set accordingly to iono-free data.
        /// </summary>
        IonoFree = 3,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        Single = 4,

        // Name that 069 (Alrinor.Sprout.Windows.Components.Gnss) uses.
        ATK = 5,
        Fixed = 6,
        WidelaneSolution = 7
    }


    /// <summary>
    /// Defines the granularity type of the antenna positions.
    /// </summary>
    public enum PositionKind
    {
        /// <summary>
        /// Unknown positions.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Uses the earth rotation parameter (ERP) found in the RINEX
        /// navigation message during post processing. 
        /// This data type uses the following observation types: L1, P1 and D1.
        /// </summary>
        Automatic = 0,

        /// <summary>
        /// Uses broadcast earth rotation parameters in the RINEX navigation 
        /// message during post processing. This data type uses the 
        /// following observation types: L1, P1 and D1.
        /// </summary>
        Navigated = 1,

        /// <summary>
        /// Coordinates were determined using only the code observations.
        /// This data type uses the following observation types: L1 and P1.
        /// </summary>
        Code = 2,

        /// <summary>
        /// Coordinates were determined using the double-difference carrier 
        /// phase observation equations with ambiguities determined as float.
        /// This data type uses the following observation types: L1 and P1. 
        /// </summary>
        PhaseFloat = 3,

        /// <summary>
        /// Coordinates were determined using the double-difference carrier 
        /// phase observation equations with ambiguities determined as 
        /// float by the automatic real time kinematic(RTK) solution.
        /// This data type uses the following observation types: L1 and P1.
        /// </summary>
        xRTK = 4,

        /// <summary>
        /// Coordinates were determined using the double-difference carrier phase
        /// observation equations with ambiguities determined as integer.
        /// This data type uses the following observation types: L1 and P1.
        /// </summary>
        PhaseFixed = 5,
        // Names that 028 (Alrinor.Sprout.Data.Elmenex) uses.
        Reference = 6,

        // Name that 081 (Alrinor.Sprout.Reporting) uses.
        SinglePointPosition = 7,

        // Names that 069 (Alrinor.Sprout.Windows.Components.Gnss) uses.
        Phase = 8,
        CodePhase = 9,
        SProcessing = 10,
        CodeAndPhase = 11,
        Fixed = 12,
        Float = 13,
        SingleFrequency = 14,
        Calculated = 15,
        RTKBase = 16,
        RTKRover = 17,
        SBAS = 18
    }

    /// <summary>
    /// Different observable data types.
    /// </summary>
    public enum ObservableKind
    {
        /// <summary>
        /// Zero is the default value of any enum field, so an observable that was never set or read
        /// reads as Unknown rather than as Code. Code and Phase carry explicit numbers, so
        /// reordering the members does not change the values that are stored or compared.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The code measurements are made by the receiver by correlating
        /// the satellite code and an internally generated code.
        /// </summary>
        Code = 1,

        /// <summary>
        /// The carrier phase typically is measured by the receiver itself
        /// accumulating the beat between the satellite generated carrier
        /// phase and an internally generated and controlled carrier signal.
        /// This is a fundamental data type of processing carrier phase 
        /// position determination.
        /// </summary>
        Phase = 2,
    }


    /// <summary>
    /// The reliability type of the ambiguities.
    /// </summary>
    public enum AmbiguityReliability
    {
        /// <summary>
        /// The type of the reliability ambiguity is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The ambiguity vector has lower reliability (standard).
        /// </summary>
        Standard = 1,

        /// <summary>
        /// Uses higher reliability using more ambiguity and error combinations.
        /// </summary>
        Hard = 2
    }



    /// <summary>
    /// This enumeration is used to store a processing state. This enumeration describes if a position result is still
    /// valid with the current processing parameters.
    /// </summary>
    [System.Flags]
    public enum StoreProcessingResultFilter
    {
        /// <summary>
        /// Returns all processing results.
        /// </summary>
        None = 0,

        /// <summary>
        /// Ignore all processing results that are not solved.
        /// </summary>
        ExcludeNotFixed = 2,

        /// <summary>
        /// Ignore all processing results with a static single point position.
        /// </summary>
        ExcludeStaticSPP = 4,

        /// <summary>
        /// Ignore all processing results with a single instantaneous single point position.
        /// This excludes only a single sample. Multiple neighbored epochs with more than one
        /// sample are kept.
        /// </summary>
        ExcludeInstantaneousSPP = 8,

        /// <summary>
        /// Ignore all processing results with a instantaneous single point position.
        /// This excludes only a single sample. Multiple neighbored epochs with more than one
        /// sample are kept.
        /// </summary>
        ExcludeNextEpochSPP = 16,

        /// <summary>
        /// Ignore all processing results with a moving single point position.
        /// </summary>
        ExcludeMovingSPP = 32,

        /// <summary>
        /// Exclude all single point positions.
        /// </summary>
        ExcludeSPP = ExcludeStaticSPP | ExcludeInstantaneousSPP | ExcludeNextEpochSPP | ExcludeMovingSPP,

        // Names that 033 (Alrinor.Sprout.Operations.Gnss) uses.
        ExcludeQuestionedPositions = 64,
        ExcludeDeletedPositions = 128,
        ExcludeResetPositions = 256,
        ExcludeVirtualPositions = 512,
        ExcludeBaselines = 1024,
        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        Fixed = 2048,
        Kinematic = 4096,
        Undefined = 8192,
    }

    /// <summary>
    /// The occupation kind.
    /// </summary>
    public enum OccupationKind
    {
        /// <summary>
        /// The occupation kind is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Static occupation.
        /// </summary>
        Static = 1,

        /// <summary>
        /// Instantaneous occupation.
        /// </summary>
        Instantaneous = 2,

        /// <summary>
        /// Next epoch ocuupation.
        /// </summary>
        NextEpoch = 3,

        /// <summary>
        /// Moving occupation.
        /// </summary>
        Moving = 4,

        // Names that 047 (Alrinor.Sprout.Geomatics.Gnss) uses.
        Experiment = 5,
        ReferenceObservation = 6,
        RoverAndStaticObservation = 7,

        // Names that 033 (Alrinor.Sprout.Operations.Gnss) uses.
        Questioned = 8,
        Deleted = 9,
        Reset = 10,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        Auto = 11,

        // Names that 127 (Alrinor.Sprout.Interactivity) uses.
        Control = 12,

        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        Kinematic = 13,
        // Names that 028 (Alrinor.Sprout.Data.Elmenex) uses.
        GnssRtkCoeMode = 14,
        // Name that 097 (Alrinor.Sprout.Windows.Components) uses.
        Dynamic = 15,
        // Names that 069 (Alrinor.Sprout.Windows.Components.Gnss) uses.
        KinematicBase = 16,
        StaticReference = 17,
        Reference = 18,
        Roving = 19,
        Operational = 20,
        Dummy = 21,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        MATCHED = 22,
        UNMATCHED = 23,
        GnssTrack = 24,
        // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
        Stop = 25
    }



    /// <summary>
    /// The status of the receiver time.
    /// </summary>
    public enum TimeStatus
    {
        /// <summary>
        /// Invalid.
        /// </summary>
        Invalid = 0,

        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 20,

        /// <summary>
        /// Approximate.
        /// </summary>
        Approximate = 60,

        /// <summary>
        /// Coarse adjusting.
        /// </summary>
        CoarseAdjusting = 80,

        /// <summary>
        /// Coarse.
        /// </summary>
        Coarse = 100,

        /// <summary>
        /// Coarse steering.
        /// </summary>
        CoarseSteering = 120,

        /// <summary>
        /// Free wheeling.
        /// </summary>
        FreeWheeling = 130,

        /// <summary>
        /// Fine adjusting.
        /// </summary>
        FineAdjusting = 140,

        /// <summary>
        /// Fine.
        /// </summary>
        Fine = 160,

        /// <summary>
        /// Fine steering.
        /// </summary>
        FineSteering = 180
    }

    /// <summary>
    /// Flags which display the satellite tracking and usage status.
    /// </summary>
    [System.Flags]
    public enum TrackingStatus
    {
        /// <summary>
        /// Tracking status is unknown. This is an error condition.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Satellite is being tracked.
        /// </summary>
        Tracked = 1,

        /// <summary>
        /// Satellite is being used.
        /// </summary>
        Used = 2,

        /// <summary>
        /// Antenna is being blocked on this channel; antenna status is
        /// reported in the extended range.
        /// </summary>
        MaxCoverage = 4,

        // Names that 151 (Alrinor.Sprout.Data.EllipseNeo) uses; Rejected also 069 and 081.
        NotTracked = 8,
        Rejected = 16,
        CycleSlip = 32,

        // Names that 069 (GNSS charts' fixed/float ambiguity status and availability ranges) uses.
        FIXED = 64,
        FLOAT = 128,
        NoChange = 256,
        // Name that 069's tracked-satellite count uses as a full mask (ChartUtility.SatelliteCountsAndAxisRanges).
        Slot = 512
    }

    /// <summary>
    /// Defines the valid frequency bands.
    /// </summary>
    public enum Signal
    {
        /// <summary>
        /// Zero is the default value of the field, so a signal that was never assigned reads as
        /// Unknown rather than L1CA. Every member carries an explicit number from 1 to 11, so
        /// inserting or reordering members keeps the existing mapping. The enum is not marked as
        /// flags, so a value names exactly one signal and values must not be OR-ed together. For
        /// example, L1CA | L1P gives 3, which is L2PY.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// L1 C/A.
        /// </summary>
        L1CA = 1,

        /// <summary>
        /// L1 P.
        /// </summary>
        L1P = 2,

        /// <summary>
        /// L2 P(Y).
        /// </summary>
        L2PY = 3,

        /// <summary>
        /// L2 P.
        /// </summary>
        L2P = 4,

        /// <summary>
        /// L2 C.
        /// </summary>
        L2C = 5,

        /// <summary>
        /// L5 Q.
        /// </summary>
        L5 = 6,

        /// <summary>
        /// E5a, Q component.
        /// </summary>
        E5A = 7,

        /// <summary>
        /// E5b, I component.
        /// </summary>
        E5B = 8,

        /// <summary>
        /// E1 B.
        /// </summary>
        E1 = 9,

        /// <summary>
        /// E5 ALTBOC.
        /// </summary>
        E5AB = 10,

        /// <summary>
        /// E6 C.
        /// </summary>
        E6 = 11
    }
}
