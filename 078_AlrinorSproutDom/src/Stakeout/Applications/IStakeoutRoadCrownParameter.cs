namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StakeoutRoadCrownParameterMetadata))]
    public interface IStakeoutRoadCrownParameter : IStakeoutRoadParameter, IEquatable<IStakeoutRoadCrownParameter>
    {
        string LeftStringlineName { get; set; }
        string RightStringlineName { get; set; }
        string MiddleStringlineName { get; set; }
    }
}
