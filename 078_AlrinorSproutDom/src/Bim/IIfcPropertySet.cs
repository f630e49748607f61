namespace Alrinor.Sprout.Dom.Bim

{
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IIfcPropertySet"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(IfcPropertySetMetadata))]
public interface IIfcPropertySet : IIfcRoot, IMetadataProvider, IEquatable<IIfcRoot>, IEquatable<IIfcPropertySet>
{
        List<IIfcProperty> Properties { get; set; }
}
}
