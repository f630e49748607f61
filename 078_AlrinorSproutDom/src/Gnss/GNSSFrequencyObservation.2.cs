using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss;

#region FrequencyObservationStatus
[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum FrequencyObservationStatus
{
    [EnumMember]
    None = 0,

    [EnumMember]
    CodeCorrected = 1,

    [EnumMember]
    LockTimeIn = 2,

    [EnumMember]
    ChannelRangingLocked = 4,

    [EnumMember]
    ChannelProblem = 8,

    [EnumMember]
    HalfCycleAmbiguity = 16,

    [EnumMember]
    ChannelComm = 32
}
#endregion

#region GNSSFrequencyObservation
[MetadataType(typeof(GNSSFrequencyObservationMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSFrequencyObservation : IMetadataProvider, IEquatable<IGNSSFrequencyObservation>
{
    Signal Signal { get; set; }

    FrequencyObservationStatus Status { get; set; }

    double Phase { get; set; }

    double PRange { get; set; }

    double DopplerFrequency { get; set; }

    ushort ContinuousMeasurementCount { get; set; }

    ushort Quality { get; set; }

    ushort PhaseRms { get; set; }

    ushort PRangeRms { get; set; }
}
#endregion
