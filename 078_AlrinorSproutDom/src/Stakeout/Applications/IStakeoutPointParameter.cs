namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StakeoutPointParameterMetadata))]
    public interface IStakeoutPointParameter : IStakeoutParameter, IEquatable<IStakeoutPointParameter>
    {
        double Offset { get; set; }
        double HeightOffset { get; set; }
        double Chainage { get; set; }
        string DTMJobName { get; set; }
        string DTMLayerName { get; set; }
    }
}
