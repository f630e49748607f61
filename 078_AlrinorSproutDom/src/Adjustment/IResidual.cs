namespace Alrinor.Sprout.Dom.Adjustment

{
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IResidual"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(ResidualMetadata))]
public interface IResidual : IMetadataProvider, IEquatable<IResidual>
{
        double Value { get; set; }
}
}
