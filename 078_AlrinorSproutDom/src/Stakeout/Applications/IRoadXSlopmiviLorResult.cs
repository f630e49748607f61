namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadXSlopmiviLorResultMetadata))]
    public interface IRoadXSlopmiviLorResult : IRoadSurveyResult, IEquatable<IRoadXSlopmiviLorResult>
    {
        double DeltaHeightLeftStringline { get; set; }
        double DeltaHeightRightStringline { get; set; }
        double DeltaHeightReferenceStringline { get; set; }
        double DeltaHeightSurfaceGrade { get; set; }
        double OffsetLeftStringline { get; set; }
        double OffsetRightStringline { get; set; }
        double OffsetSurfaceGrade { get; set; }
        double OffsetReferenceStringline { get; set; }
        double PerpendicularOffset { get; set; }
        double SurfaceGradeRatio { get; set; }
        double SurfaceGradeWidth { get; set; }
        string SurfaceGradeTask { get; set; }
        string ReferenceStringlineName { get; set; }
    }
}
