namespace Alrinor.Sprout.Dom.Bim

{
using Alrinor.Sprout.Model.Measures;
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IIfcQuantity"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(IfcQuantityMetadata))]
public interface IIfcQuantity : IIfcProperty, IIfcRoot, IMetadataProvider, IEquatable<IIfcRoot>, IEquatable<IIfcProperty>, IEquatable<IIfcQuantity>
{
        object Value { get; set; }
        MeasureBase Measure { get; set; }
}
}
