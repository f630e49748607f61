namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
    using System.ComponentModel.Composition;

    using Alrinor.Sprout.Configuration;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Operations;

    /// <summary>
    /// Represents the processing ribbon group tps.
    /// </summary>
    [SproutExport(typeof(RibbonGroupViewModel))]
    [RibbonGroupPosition(TabName = "Processing", GroupPosition = 10)]
    public class RibbonTabProcessingGroupTPSViewModel : RibbonGroupViewModel
    {
        /// <summary>
        /// The identifier.
        /// </summary>
        internal const string Identifier = "TPS";

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabProcessingGroupTPSViewModel"/> class.
        /// </summary>
        [ImportingConstructor]
        public RibbonTabProcessingGroupTPSViewModel()
            : base(Identifier)
        {
        }
    }
}
