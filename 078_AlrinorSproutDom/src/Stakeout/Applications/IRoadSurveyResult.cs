namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadSurveyResultMetadata))]
    public interface IRoadSurveyResult : IPointSurveyResult, IEquatable<IRoadSurveyResult>
    {
        double CenterlineGrade { get; set; }
        double CenterlineHeight { get; set; }
        double CenterlineOffset { get; set; }
        double CenterlineRadius { get; set; }
        double CenterlineTangent { get; set; }
        SegmentKind CenterlineType { get; set; }
        double ChainageIncrement { get; set; }
        double CurrentChainage { get; set; }
        IPosition CurrentDesignPosition { get; set; }
        double DefinedChainage { get; set; }
        double DeltaOffset { get; set; }
        double HeightDifference { get; set; }
        double VerticalAlignmentOffset { get; set; }
        double LengthOnVerticalAlignment { get; set; }
        double HeightAtEndOfVerticalAlignment { get; set; }
        double DeltaHeightAtEndOfVerticalAlignment { get; set; }
        double DeltaHeightCenterline { get; set; }
        double DeltaChainageToHorizontalTangentPoint { get; set; }
        double DeltaChainageToVerticalTangentPoint { get; set; }
        double PerpendicularSlopeDistance { get; set; }
        double HorizontalOffsetReferenceFeature { get; set; }
        double VerticalOffsetReferenceFeature { get; set; }
        double ActualOffsetAngletoAlignment { get; set; }
        double DefinedOffsetAngletoAlignment { get; set; }
        OffsetDirectionKind OffsetDirection { get; set; }
        IRoadReferenceLinmiviLorResult ExtraLine { get; set; }
        IRoadReferenceDTMSurveyResult ExtraDTM { get; set; }
    }
}
