namespace Alrinor.Sprout.Dom.Bim

{
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IIfcObject"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(IfcObjectMetadata))]
public interface IIfcObject : IIfcRoot, IMetadataProvider, IEquatable<IIfcRoot>, IEquatable<IIfcObject>
{
        long InstanceId { get; set; }
        int TypeId { get; set; }
        Dictionary<int, string> Arguments { get; set; }
        List<IIfcObject> Children { get; set; }
        List<IIfcPropertySet> PropertySets { get; set; }
        List<IIfcQuantitySet> QuantitySets { get; set; }
        List<IIfcObject> IsDecomposedBy { get; set; }
        List<IIfcObject> Contains { get; set; }
        IShape Shape { get; set; }
        IFeatureStyle Style { get; set; }
        ILayer Layer { get; set; }
}
}
