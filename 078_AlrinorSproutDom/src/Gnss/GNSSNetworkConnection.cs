using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss;

#region NetworkCorrectionKind
[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum NetworkCorrectionKind
{
    [EnumMember]
    Unknown,

    [EnumMember]
    Vrs,

    [EnumMember]
    Gred,

    [EnumMember]
    Cmr,

    [EnumMember]
    Cmrx,

    [EnumMember]
    Drtk,

    [EnumMember]
    Rtcm3_1,

    [EnumMember]
    ZhinaRTK,

    [EnumMember]
    Rtcm3_0,

    [EnumMember]
    Mbs,

    [EnumMember]
    VmgaDtx,

    [EnumMember]
    VmgaPostWithRawData,

    [EnumMember]
    Ntrip,

    [EnumMember]
    Mvrs,

    [EnumMember]
    TcpIpIp,

    [EnumMember]
    UInt,

    [EnumMember]
    NetRs,

    [EnumMember]
    FlexPro,

    [EnumMember]
    Null,
    Fkp,
    IMaxNetworkRtk,
    Mac,
    MasterAuxilaryConcept,
    MaxI,
    RtkFlootedKinematicPeakFilter,
    RtkVirtualReferenceStation,
    FKP,
    FlachenKorrekturParameter,
    MAC,
    MAX,
    MasterAuxilary,
    None,
    VirtualReferenceStation,
    iMAX,
    Undefined,
    Other,
    Unspecified
}

[MetadataType(typeof(GNSSNetworkConnectionMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSNetworkConnection : IMetadataProvider, IEquatable<IGNSSNetworkConnection>
{
    #region Public Properties

    NetworkCorrectionKind NetworkCorrection { get; set; }

    string IPAddress { get; set; }

    int Port { get; set; }

    string MountPoint { get; set; }

    string Operator { get; set; }

    string GPUID { get; set; }

    #endregion
}
#endregion
