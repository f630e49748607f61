namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StakeoutArcParameterMetadata))]
    public interface IStakeoutArcParameter : IStakeoutPointParameter, IEquatable<IStakeoutArcParameter>
    {
        string FeatureId { get; set; }
        string StartPointId { get; set; }
        IPosition StartPosition { get; set; }
        string EndPointId { get; set; }
        IPosition EndPosition { get; set; }
        string MidPointId { get; set; }
        IPosition MidPosition { get; set; }
        double Length { get; set; }
        double Radius { get; set; }
    }
}
