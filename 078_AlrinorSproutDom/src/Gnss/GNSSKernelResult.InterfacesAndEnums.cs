using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss;

#region Comon

/// <summary>
/// <see cref="GNSSElevationAzimuthType"/> represents the usage of <see cref="GNSSElevationAzimuth"/>.
/// </summary>
[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum GNSSElevationAzimuthType
{
    /// <summary>
    /// <see cref="GNSSElevationAzimuth"/> entries represent the final coordinate determination.
    /// </summary>
    [EnumMember]
    FinalDetermination,

    /// <summary>
    /// <see cref="GNSSElevationAzimuth"/> entries reomesent the visibility from unkown ambguity coordinte determination 
    /// </summary>
    [EnumMember]
    UnknownAmbuiguityDetermination,

    /// <summary>
    /// The <see cref="GNSSElevationAzimuth"/>represent the visibility from the fixed ambuiguty removed and kinematic determined.
    /// Calculation usually done by sophisticated software.
    /// </summary>
    [EnumMember]
    KnownPositionDetermination
}

[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum CycleSlipEvidenceKind
{
    /// <summary>
    /// Unknown
    /// </summary>
    [EnumMember]
    Unknown = 0,

    /// <summary>
    /// CycleSlip is observed using a single transmitter/receiver pair. This means that the cycle slip detection number is computed using only a single track of data. This type of cycle slip detection should never be reported.
    /// </summary>
    [EnumMember]
    Single = 1,

    /// <summary>
    /// CycleSlip is observed by using at least two transmitters and a single receiver, but no other receivers are included in the detection process.
    /// </summary>
    [EnumMember]
    Dual = 2,

    /// <summary>
    /// CycleSlip is observed using at least two transmitters and at least two receivers and may include observations from other receivers in addition to the serial numbers listed above.
    /// </summary>
    [EnumMember]
    Network = 3
}

/// <summary>
/// Represents the type of a cycle slip.
/// </summary>
[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum CycleSlipKind
{
    /// <summary>
    /// Unknown
    /// </summary>
    [EnumMember]
    Unknown = 0,

    /// <summary>
    /// Ionospheric
    /// </summary>
    [EnumMember]
    Ionospheric = 1,

    /// <summary>
    /// Geometric
    /// </summary>
    [EnumMember]
    Geometric = 2,

    /// <summary>
    /// Refined
    /// </summary>
    [EnumMember]
    Refined = 3
}

/// <summary>
/// Represents the ambiguity resolution method used during processing.
/// </summary>
[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum AmbiguityResolutionMethodKind
{
    [EnumMember]
    Unknown,

    [EnumMember]
    LegacyKth,

    [EnumMember]
    RefineIon,

    [EnumMember]
    GRIJONRefIon,

    [EnumMember]
    GRIJONConsIon,

    [EnumMember]
    GRIJONCons,

    [EnumMember]
    GRIJONIono,

    [EnumMember]
    GRIJONIonoAdd,

    [EnumMember]
    GRIJON,

    [EnumMember]
    GRIW,

    [EnumMember]
    PMBW
}

/// <summary>
/// Describes where the ion and tropo refinement is happening
/// </summary>
[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum IonoTropoRefinementKind
{
    [EnumMember]
    Unknown,

    [EnumMember]
    WLSReal,

    [EnumMember]
    AmbEstim
}

/// <summary>
/// Describe which closure loops of ambiguities are already successfully resolved in the DD ambiguitiy starting set.
/// </summary>
[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum AmbiguityClosure
{
    [EnumMember]
    Unknown,

    [EnumMember]
    None,

    [EnumMember]
    L2GL12WL23,

    [EnumMember]
    L2GL12WL12WL23,

    [EnumMember]
    L2GL12WL12WL13WL23
}

/// <summary>
/// Describes in which epoch ambiguities are resolved, might be constraint to the observation period.
/// Epoch base or file based ambiguity resolution.
/// </summary>
[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum AmbiguityResolutionEpochKind
{
    [EnumMember]
    Unknown,

    [EnumMember]
    File,

    [EnumMember]
    Epoch
}

/// <summary>
/// Describes the code used for phase smoothing.
/// </summary>
[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum PhaseSmoothingKind
{
    [EnumMember]
    Unknown,

    /// <summary>
    /// No phase smoothing.
    /// </summary>
    [EnumMember]
    None,

    /// <summary>
    /// Hatch method.
    /// </summary>
    [EnumMember]
    Hatch,

    /// <summary>
    /// Multipath resolution (setting KrpMipapathResolution = Yes).
    /// </summary>
    [EnumMember]
    Mipa
}

/// <summary>
/// Described the iono model selected. Standard mode corresponds to all iono modes selected.
/// </summary>
[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum InOutModeConstraintKind
{
    [EnumMember]
    Unknown,

    [EnumMember]
    Standard,

    [EnumMember]
    NoRefSta,

    [EnumMember]
    RefStaConsref,

    [EnumMember]
    RefStaConSD
}
#endregion

#region IGNSSKernelResult
[MetadataType(typeof(GNSSKernelResultMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSKernelResult : IMetadataProvider, IEquatable<IGNSSKernelResult>
{
    #region Public Properties

    List<IGNSSPosition> Positions { get; }

    List<IGNSSAntenna> Antennas { get; set; }

    IGNSSProcessingParameters UsedProcessingParameters { get; set; }

    IGNSSKernelStatistic KernelStatistic { get; set; }

    IGNSSAmbiguityStatistic AmbiguityStatistic { get; set; }

    Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSCycleSlip>>> CycleSlips { get; set; }

    Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSTrackingStatus>>> TrackingStatus { get; set; }

    List<IGNSSDOP> DOPs { get; set; }

    Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>> ElevationAzimuth { get; set; }

    Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>> ObservationStatistic { get; set; }

    Dictionary<GNSSObservable, Dictionary<GNSSSatelliteId, List<GNSSResidual>>> Residuals { get; set; }

    List<IGNSSProcessingError> Errors { get; set; }

    List<IGNSSComputedIonoModel> CompoutedIonoModels { get; set; }

    List<IGNSSProcessingError> CompoutedIonoModelErrors { get; set; }

    IGNSSKernelResult StaticAsKinematic { get; set; }

    #endregion
}
#endregion

#region IIGNSSKernelResultGroup
[MetadataType(typeof(GNSSKernelResultGroupMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSKernelResultGroup : IMetadataProvider, IEquatable<IGNSSKernelResultGroup>
{
    #region Public Properties

    List<IGNSSKernelResult> KernelResults { get; }

    #endregion
}
#endregion

#region GNSSKernelStatistic
[MetadataType(typeof(GNSSKernelStatisticMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSKernelStatistic : IMetadataProvider, IEquatable<IGNSSKernelStatistic>
{
    long NumberOfUsedObservations { get; set; }

    long NumberOfCommonEpochs { get; set; }

    long NumberOfUsedEpochs { get; set; }

    long NumberOfUnknownAmbiguities { get; set; }

    long NumberOfUnknownCoordinates { get; set; }

    long NumberOfDifferentialStaticPoints { get; set; }

    long NumberOfDifferentialKinematicPoints { get; set; }

    long NumberOfAmbiguityFixedPoints { get; set; }

    long NumberOfNavigatedStaticPoints { get; set; }

    long NumberOfNavigatedKinematicPoints { get; set; }

    long NumberOfEvents { get; set; }

    long NumberOfTimeTaggedPoints { get; set; }

    long NumberOfAutomaticPoints { get; set; }

    Math.Units.GPSTime FirstCommonEpoch { get; set; }

    Math.Units.GPSTime LastCommonEpoch { get; set; }

    DateTime ProcessingStartTime { get; set; }

    TimeSpan ProcessingDuration { get; set; }
}
#endregion
