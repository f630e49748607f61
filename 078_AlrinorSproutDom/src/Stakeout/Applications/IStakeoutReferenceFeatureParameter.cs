namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StakeoutReferenceFeatureParameterMetadata))]
    public interface IStakeoutReferenceFeatureParameter : IStakeoutPointParameter, IEquatable<IStakeoutReferenceFeatureParameter>
    {
        IFeature ReferenceFeature { get; set; }
    }
}
