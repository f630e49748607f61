using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss;

#region PositionKind
[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum PositionKind
{
    [EnumMember]
    Unknown,

    [EnumMember]
    KinematicPosition,

    [EnumMember]
    KinematicRTKPosition,

    [EnumMember]
    KinematicDGPSPosition,

    [EnumMember]
    KinematicRTXPosition,

    [EnumMember]
    AverageSingleBaseMeasurement,

    [EnumMember]
    WeightedSingleBaseMeasurement,

    [EnumMember]
    SimpleDifferenceMeasurement,

    [EnumMember]
    AveragedDifferenceMeasurement,

    [EnumMember]
    WeightedDifferenceMeasurement,

    [EnumMember]
    KinematicFlypass,

    [EnumMember]
    KinematicDecimeter,

    [EnumMember]
    KinematicCentimeter,

    [EnumMember]
    KinematicRTXFlypass,

    [EnumMember]
    KinematicRTXDecimeter,

    [EnumMember]
    KinematicRTXCentimeter,

    [EnumMember]
    Correlated30IodePosition
}
#endregion

#region ErrorKind
[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum ErrorKind
{
    [EnumMember]
    Unknown,

    [EnumMember]
    Theoretical,

    [EnumMember]
    Empirical,

    [EnumMember]
    Actual
}
#endregion

#region GNSSBaselineFlags
[DataContract(Namespace = Constants.SproutModelNamespace)]
[Flags]
public enum GNSSBaselineFlags
{
    [EnumMember]
    None = 0,

    [EnumMember]
    L1Float = 0x00000001,

    [EnumMember]
    L1Fix = 0x00000002,

    [EnumMember]
    L1L2Float = 0x00000004,

    [EnumMember]
    L1L2Fix = 0x00000008,

    [EnumMember]
    ConstrainedL1L2 = 0x00000010,

    [EnumMember]
    ConstrainedL1 = 0x00000020,

    [EnumMember]
    EpochFixed = 0x00000040,

    [EnumMember]
    Iterated = 0x00000080,

    [EnumMember]
    Lambda = 0x00000100,

    [EnumMember]
    EpochHopping = 0x00000200,

    [EnumMember]
    EpochCounting = 0x00000400,

    [EnumMember]
    LinearCombination = 0x00000800,

    [EnumMember]
    Converged = 0x00001000,

    [EnumMember]
    Hopeless = 0x00002000,

    [EnumMember]
    Kalman = 0x00004000,

    [EnumMember]
    MipmaSmoothed = 0x00008000,

    [EnumMember]
    L1L2Vote = 0x00010000,

    [EnumMember]
    MeterBased = 0x00020000,

    [EnumMember]
    NaviPosition = 0x00040000,

    [EnumMember]
    PppConvergence = 0x00080000,

    [EnumMember]
    PhasesPowerLoss = 0x00100000,

    [EnumMember]
    PseudoranegesPowerLoss = 0x00200000,

    [EnumMember]
    LossOfLock = 0x00400000,

    [EnumMember]
    StandardTmad = 0x00800000,

    [EnumMember]
    RefinedTmad = 0x01000000,

    [EnumMember]
    VerticalConstraint = 0x02000000,

    [EnumMember]
    Kalman1 = 0x04000000,

    [EnumMember]
    Kalman2 = 0x08000000,

    [EnumMember]
    Kalman3 = 0x10000000,

    [EnumMember]
    Kalman4 = 0x20000000,

    [EnumMember]
    HeightConstraint = 0x40000000,

    [EnumMember]
    MixModeSolution = unchecked((int)0x80000000)
}
#endregion

#region GNSSMeasurement
[MetadataType(typeof(GNSSMeasurementMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSMeasurement : IMeasurement, IEquatable<IGNSSMeasurement>
{
    Math.Units.GPSTime StartOfOccupation { get; set; }

    double DX { get; set; }

    double DY { get; set; }

    double DZ { get; set; }

    IQuality Quality { get; set; }

    GNSSBaselineFlags BaselineFlags { get; set; }

    SatelliteSystem SystemUsed { get; set; }

    SatelliteSystem SystemUsedToFix { get; set; }

    PositionKind PositionKind { get; set; }

    FrequencyBand FrequencyBand { get; set; }
}
#endregion
