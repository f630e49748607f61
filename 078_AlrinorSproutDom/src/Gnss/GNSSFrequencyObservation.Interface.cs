using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss;

#region FrequencyObservationStatus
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
