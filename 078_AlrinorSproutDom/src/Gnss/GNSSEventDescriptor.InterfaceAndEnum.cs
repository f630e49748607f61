using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss;

#region PolarityKind
[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum PolarityKind
{
    [EnumMember]
    Unknown,

    [EnumMember]
    Rising,

    [EnumMember]
    Falling
}
#endregion

#region GNSSEventDescriptor
[MetadataType(typeof(GNSSEventDescriptorMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSEventDescriptor : IMetadataProvider, IEquatable<IGNSSEventDescriptor>
{
    DateTime Created { get; set; }

    string Description { get; set; }

    int Port { get; set; }

    int InternalBias { get; set; }

    int ExternalBias { get; set; }

    PolarityKind Polarity { get; set; }
}
#endregion
