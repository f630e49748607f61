namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(StakeoutResultMetadata))]
    public abstract class StakeoutResultViewModel : SproutDomainViewModel, IStakeoutResult, IMetadataProvider, IEquatable<IStakeoutResult>
    {
        protected StakeoutResultViewModel()
        {
        }

        public bool Equals(IStakeoutResult other) => 
            StakeoutResultMetadata.AreEqual(this, other);
    }
}
