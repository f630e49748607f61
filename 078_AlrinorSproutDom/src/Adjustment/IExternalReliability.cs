namespace Alrinor.Sprout.Dom.Adjustment

{
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IExternalReliability"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(ExternalReliabilityMetadata))]
public interface IExternalReliability : IMetadataProvider, IEquatable<IExternalReliability>
{
        double ExternalReliabilityX { get; set; }
        ExternalReliabilityReason ReasonX { get; set; }
        string ReasonSourceX { get; set; }
        string ReasonTargetX { get; set; }
        double ExternalReliabilityY { get; set; }
        ExternalReliabilityReason ReasonY { get; set; }
        string ReasonSourceY { get; set; }
        string ReasonTargetY { get; set; }
        double ExternalReliabilityZ { get; set; }
        ExternalReliabilityReason ReasonZ { get; set; }
        string ReasonSourceZ { get; set; }
        string ReasonTargetZ { get; set; }
}
}
