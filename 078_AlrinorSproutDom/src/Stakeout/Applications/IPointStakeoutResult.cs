namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    public enum CutFillKind
    {
        Undefined=0,
        Cut,
        Fill
    }

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(PointStakeoutResultMetadata))]
    public interface IPointStakeoutResult : IPointSurveyResult, IEquatable<IPointStakeoutResult>
    {
        string DesignPointId { get; set; }
        IPosition DesignPosition { get; set; }
        double DeltaNorthing { get; set; }
        double DeltaEasting { get; set; }
        double DeltaHeight { get; set; }
        double SlopeDistance { get; set; }
        double VerticalDistance { get; set; }
        double HorizontalDistance { get; set; }
        double Azimuth { get; set; }
        double DifferenceLength { get; set; }
        double DifferenceCross { get; set; }
        double HeightOffset { get; set; }
        bool UseDTMHeight { get; set; }
        CutFillKind CutFill { get; set; }
    }
}
