namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadCrownSurveyResultMetadata))]
    public interface IRoadCrownSurveyResult : IRoadSurveyResult, IEquatable<IRoadCrownSurveyResult>
    {
        Sprout.Dom.Stakeout.Applications.SurfaceGradeKind ActiveSurfaceGrade { get; set; }
        double DeltaHeightLeftStringline { get; set; }
        double DeltaHeightRightStringline { get; set; }
        double DeltaHeightMiddleStringline { get; set; }
        double DeltaHeightLeftSurfaceGrade { get; set; }
        double DeltaHeightRightSurfaceGrade { get; set; }
        double OffsetLeftStringline { get; set; }
        double OffsetRightStringline { get; set; }
        double OffsetMiddleStringline { get; set; }
        double LeftSurfaceGradeRatio { get; set; }
        double RightSurfaceGradeRatio { get; set; }
        double LeftSurfaceGradeWidth { get; set; }
        double RightSurfaceGradeWidth { get; set; }
        double DeltaHeightCrown { get; set; }
        double DeltaHeightRight { get; set; }
        double DeltaHeightLeft { get; set; }
    }
}
