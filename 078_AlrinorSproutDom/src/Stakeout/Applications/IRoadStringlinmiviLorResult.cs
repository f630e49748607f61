namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadStringlinmiviLorResultMetadata))]
    public interface IRoadStringlinmiviLorResult : IRoadSurveyResult, IEquatable<IRoadStringlinmiviLorResult>
    {
        double StringlineOffset { get; set; }
        double DeltaHeightStringline { get; set; }
    }
}
