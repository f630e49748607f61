namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadStakeoutResultMetadata))]
    public interface IRoadStakeoutResult : IRoadSurveyResult, IEquatable<IRoadStakeoutResult>
    {
        IPosition DesignPosition { get; set; }
        double DeltaNorthing { get; set; }
        double DeltaEasting { get; set; }
        double DeltaHeight { get; set; }
        double SlopeDistance { get; set; }
        double VerticalDistance { get; set; }
        double HorizontalDistance { get; set; }
        double Azimuth { get; set; }

    }
}
