namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StakeoutApplicationMetadata))]
    public interface IStakeoutApplication : IApplication, IEquatable<IStakeoutApplication>
    {
        IStakeoutParameter Parameter { get; set; }
        List<IStakeoutResult> Results { get; }
    }
}
