namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadReferenceLinmiviLorResultMetadata))]
    public interface IRoadReferenceLinmiviLorResult : IMetadataProvider, IEquatable<IRoadReferenceLinmiviLorResult>
    {
        string Name { get; set; }
        double Chainage { get; set; }
        double ActualHorizontalOffset { get; set; }
        double ActualVerticalOffset { get; set; }
        double DefinedHorizontalOffset { get; set; }
        double DefinedVerticalOffset { get; set; }
    }
}
