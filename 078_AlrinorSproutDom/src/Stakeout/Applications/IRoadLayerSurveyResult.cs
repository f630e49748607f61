namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadLayerSurveyResultMetadata))]
    public interface IRoadLayerSurveyResult : IRoadSurveyResult, IEquatable<IRoadLayerSurveyResult>
    {
        double DeltaHeightLeftStringline { get; set; }
        double DeltaHeightRightStringline { get; set; }
        double DeltaHeightLayer { get; set; }
        double OffsetLeftStringline { get; set; }
        double OffsetRightStringline { get; set; }
        double OffsetLayer { get; set; }
        double PerpendicularOffset { get; set; }
        double SurfaceGradeRatio { get; set; }
    }
}
