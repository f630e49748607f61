using System;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Flags describing how a baseline was processed.
    /// </summary>
    [Flags]
    public enum GNSSBaselineFlags : long
    {
        /// <summary>The none</summary>
        None = 0,

        /// <summary>The predicted</summary>
        Predicted = 1 << 0,

        /// <summary>The height fixed</summary>
        HeightFixed = 1 << 1,

        /// <summary>The init on known marker</summary>
        InitOnKnownMarker = 1 << 2,

        /// <summary>The maximum track used</summary>
        MaxTrackUsed = 1 << 3,

        /// <summary>The iono free</summary>
        IonoFree = 1 << 4,

        /// <summary>The network solution</summary>
        NetworkSolution = 1 << 5,

        /// <summary>The inside network</summary>
        InsideNetwork = 1 << 6,

        /// <summary>The ambiguity resolved</summary>
        AmbiguityResolved = 1 << 7,

        /// <summary>The no solution</summary>
        NoSolution = 1 << 8,

        /// <summary>The precise ephemeris</summary>
        PreciseEphemeris = 1 << 9,

        /// <summary>The RTK</summary>
        Rtk = 1 << 10,

        // Names that 033 (Alrinor.Sprout.Operations.Gnss) uses.
        Excluded = 1 << 11,
        Virtual = 1 << 12,
        ModifiedToFixAntennaHeight = 1 << 13,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        DataAvailabilityError = 1 << 14,
        MissingBroadcastData = 1 << 15,

        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        SinglePointPosition = 1 << 16,
        Rejected = 1 << 17,
        SlopeDistanceOnly = 1 << 18,
        // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
        Motion = 1 << 19,
        Averaging = 1 << 20,
        Fixed = 1 << 21,
        FixedSolution = 1 << 22,
        Localization = 1 << 23,
        NetworkRtk = 1 << 24,
        RealTime = 1 << 25,
        kBASEFixWarningLateObs = 1 << 26,
        kBASEFixWarningUnacceptableObsM = 1 << 27,
        InRTKNetwork = 1 << 28,
        InsiteRTKNetwork = 1 << 29,
        CalculatedAverage = 1 << 30,
        HasRtkInfo = 1L << 31,
        IsUpdating = 1L << 32,
        EnableLBL = 1L << 33,
        EnableMsas = 1L << 34,
        FixedPToA = 1L << 35,
        IsNetworkOff = 1L << 36,
        IsNetworkSolution = 1L << 37,
        PositiveGlonass = 1L << 38,
        Single = 1L << 39,
        SolutionTypeSpecified = 1L << 40
    } // GNSSBaselineFlags
} // Alrinor.Sprout.Dom.Gnss
