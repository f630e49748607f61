using System;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Flags describing how a baseline was processed.
    /// </summary>
    [Flags]
    public enum GNSSBaselineFlags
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
        Averaging,
        Fixed,
        FixedSolution,
        Localization,
        NetworkRtk,
        RealTime,
        kBASEFixWarningLateObs,
        kBASEFixWarningUnacceptableObsM,
        InRTKNetwork,
        InsiteRTKNetwork,
        CalculatedAverage,
        HasRtkInfo,
        IsUpdating,
        EnableLBL,
        EnableMsas,
        FixedPToA,
        IsNetworkOff,
        IsNetworkSolution,
        PositiveGlonass,
        Single,
        SolutionTypeSpecified
    } // GNSSBaselineFlags
} // Alrinor.Sprout.Dom.Gnss
