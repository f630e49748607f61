namespace Alrinor.Sprout.Dom.Bim

{
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IIfcQuantitySet"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(IfcQuantitySetMetadata))]
public interface IIfcQuantitySet : IIfcRoot, IMetadataProvider, IEquatable<IIfcRoot>, IEquatable<IIfcQuantitySet>
{
        List<IIfcQuantity> Quantities { get; set; }
}
}
