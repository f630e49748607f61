namespace Alrinor.Sprout.Dom.Bim

{
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IIfcPropertySingleValue"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(IfcPropertySingleValueMetadata))]
public interface IIfcPropertySingleValue : IIfcQuantity, IIfcProperty, IIfcRoot, IMetadataProvider, IEquatable<IIfcRoot>, IEquatable<IIfcProperty>, IEquatable<IIfcQuantity>, IEquatable<IIfcPropertySingleValue>
{
        IfcPhysicalQuantity PhysicalQuantity { get; set; }
}
}
