using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss;

#region Ephemeris

[MetadataType(typeof(GNSSEphemerisMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSEphemeris : IMetadataProvider, IEquatable<IGNSSEphemeris>
{
    byte SvId { get; set; }

    EphemerisSource Source { get; set; }

    ushort WN { get; set; }

    uint Toe { get; set; }

    double M0 { get; set; }

    double DeltaN { get; set; }

    double Eccentricity { get; set; }

    double SqrtA { get; set; }

    double Omega0 { get; set; }

    double OmegaDot { get; set; }

    double ArgPerigee { get; set; }

    double I0 { get; set; }

    double IDot { get; set; }

    double Cuc { get; set; }

    double Cus { get; set; }

    double Crc { get; set; }

    double Crs { get; set; }

    double Cic { get; set; }

    double Cis { get; set; }

    double Af0 { get; set; }

    double Af1 { get; set; }

    double Af2 { get; set; }
}
#endregion

#region IonosphereModel
[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum ValidAreaKind
{
    [EnumMember]
    Unknown,

    [EnumMember]
    Global,

    [EnumMember]
    Regional
}

[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum MappingFunction
{
    [EnumMember]
    Unknown,

    [EnumMember]
    SingleLayer,

    [EnumMember]
    Klobuchar
}

[MetadataType(typeof(GNSSGlobalRegionalIonoModelMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public interface IGNSSGlobalRegionalIonoModel : IMetadataProvider, IEquatable<IGNSSGlobalRegionalIonoModel>
{
    #region Public Properties

    MappingFunction MappingFunction { get; set; }

    ValidAreaKind ValidArea { get; set; }

    Math.Units.GPSTime Epoch { get; set; }

    TimeSpan Validity { get; set; }

    List<GNSSIonoCoefficient> Coefficients { get; set; }

    double LatitudeGeomagneticPole { get; set; }

    double LongitudeGeomagneticPole { get; set; }

    double MinLatitude { get; set; }

    double MaxLatitude { get; set; }

    bool GeomagneticFrame { get; set; }

    double HeightOfSingleLayer { get; set; }

    int Degree { get; set; }

    int Order { get; set; }

    #endregion
}
#endregion
