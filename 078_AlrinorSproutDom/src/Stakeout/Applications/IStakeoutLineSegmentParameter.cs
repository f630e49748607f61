namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StakeoutLineSegmentParameterMetadata))]
    public interface IStakeoutLineSegmentParameter : IStakeoutPointParameter, IEquatable<IStakeoutLineSegmentParameter>
    {
        string FeatureId { get; set; }
        string StartPointId { get; set; }
        IPosition StartPosition { get; set; }
        string EndPointId { get; set; }
        IPosition EndPosition { get; set; }
        double Length { get; set; }
        double Azimuth { get; set; }
        double Grade { get; set; }
    }
}
