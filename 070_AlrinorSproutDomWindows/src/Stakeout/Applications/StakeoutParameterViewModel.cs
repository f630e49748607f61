namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;

    /// <inheritdoc cref="IStakeoutParameter" />
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StakeoutParameterMetadata))]
    public abstract class StakeoutParameterViewModel : SproutDomainViewModel, IStakeoutParameter
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="StakeoutParameterViewModel"/> class.
        /// </summary>
        protected StakeoutParameterViewModel()
        {
        }

        /// <inheritdoc />
        public bool Equals(IStakeoutParameter other) => StakeoutParameterMetadata.AreEqual(this, other);
    }
}
