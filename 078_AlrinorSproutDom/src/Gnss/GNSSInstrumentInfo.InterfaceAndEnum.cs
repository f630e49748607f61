using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss;

#region PhaseShiftCorrectionKind
[DataContract(Namespace = Constants.SproutModelNamespace)]
[Flags]
public enum PhaseShiftCorrectionKind
{
    [EnumMember]
    Unknown = 0,

    [EnumMember]
    Installation = 1,

    [EnumMember]
    FrequencyShift = 2,

    [EnumMember]
    Fixed = 3
}
#endregion

#region GNSSInstrumentInfo
[MetadataType(typeof(GNSSInstrumentInfoMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSInstrumentInfo : IMetadataProvider, IEquatable<IGNSSInstrumentInfo>
{
    DateTime Created { get; set; }

    int CharacterSetId { get; set; }

    VersionInfo BootVersion { get; set; }

    VersionInfo FirmwareVersion { get; set; }

    VersionInfo MeasurementEngineVersion { get; set; }

    string IGSName { get; set; }

    string EquipmentName { get; set; }

    string InstrumentId { get; set; }

    string SerialNumber { get; set; }

    string CreatorSoftwareName { get; set; }

    VersionInfo CreatorSoftwareVersion { get; set; }

    FrequencyBand BadCodeFrequencies { get; set; }

    PhaseShiftCorrectionKind PhaseShiftCorrectionKind { get; set; }

    Dictionary<Signal, double> GlonassCodePhaseBiasCorrections { get; set; }
}
#endregion
