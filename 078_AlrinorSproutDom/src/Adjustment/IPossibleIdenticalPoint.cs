namespace Alrinor.Sprout.Dom.Adjustment

{
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IPossibleIdenticalPoint"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(PossibleIdenticalPointMetadata))]
public interface IPossibleIdenticalPoint : IMetadataProvider, IEquatable<IPossibleIdenticalPoint>
{
        string PointId { get; set; }
        string IdenticalPointId { get; set; }
        double Distance { get; set; }
}
}
