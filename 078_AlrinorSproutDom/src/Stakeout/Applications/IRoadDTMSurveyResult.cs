namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadDTMSurveyResultMetadata))]
    public interface IRoadDTMSurveyResult : IRoadSurveyResult, IEquatable<IRoadDTMSurveyResult>
    {
        double DTMHeight { get; set; }
        double DeltaHeightDTM { get; set; }
        double FlowRatio { get; set; }
        double FlowDirection { get; set; }
    }
}
