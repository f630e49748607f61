using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss;

#region PositionKind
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
