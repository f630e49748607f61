namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadReferenceDTMSurveyResultMetadata))]
    public interface IRoadReferenceDTMSurveyResult : IMetadataProvider, IEquatable<IRoadReferenceDTMSurveyResult>
    {
        string Name { get; set; }
        double DTMHeight { get; set; }
        double DeltaHeightDTM { get; set; }
        double FlowRatio { get; set; }
        double FlowDirection { get; set; }
    }
}
