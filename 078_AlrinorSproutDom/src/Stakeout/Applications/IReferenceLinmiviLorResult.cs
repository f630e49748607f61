namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ReferenceLinmiviLorResultMetadata))]
    public interface IReferenceLinmiviLorResult : IPointStakeoutResult, IEquatable<IReferenceLinmiviLorResult>
    {
        double Offset { get; set; }
        double HorizontalDistanceStartPoint { get; set; }
        double HorizontalDistanceEndPoint { get; set; }
        double SlopeRatio { get; set; }
        double SlopeRatioDesign { get; set; }
        double HorizontalOffsetHinge { get; set; }
        double VerticalOffsetHinge { get; set; }
        double SlopeDistanceHinge { get; set; }
        double HorizontalDistanceHinge { get; set; }
        double HeightDifferenceHinge { get; set; }
        double HeightDifferenceSlope { get; set; }
        double HorizontalDistancePerpendicular { get; set; }
        double HeightDifferenceStart { get; set; }
        double HeightDifferencePerpendicular { get; set; }
        double DeltaChainage { get; set; }
        IPosition BasePoint { get; set; }
        int SegmentId { get; set; }
        bool LineReversed { get; set; }
    }
}
