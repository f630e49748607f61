namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadSlopmiviLorResultMetadata))]
    public interface IRoadSlopmiviLorResult : IRoadSurveyResult, IEquatable<IRoadSlopmiviLorResult>
    {
        string SlopeTask { get; set; }
        double Ratio { get; set; }
        double SlopeRatio { get; set; }
        double DeltaHeightSecondLine { get; set; }
        double DeltaHeightSlope { get; set; }
        double DeltaHeightHinge { get; set; }
        double OffsetHinge { get; set; }
        double OffsetSlope { get; set; }
        double OffsetSecondLine { get; set; }
        double SlopeDistanceHinge { get; set; }
        double PerpendicularOffset { get; set; }
        double TravellerHeight { get; set; }
        SlopeAndDirectionKind SlopeType { get; set; }
        string SlopeManualDesign { get; set; }
        double DeltaNorthing { get; set; }
        double DeltaEasting { get; set; }
        double DeltaHeight { get; set; }
        double SlopeDistance { get; set; }
        double VerticalDistance { get; set; }
        double HorizontalDistance { get; set; }
        double Azimuth { get; set; }

    }
}
