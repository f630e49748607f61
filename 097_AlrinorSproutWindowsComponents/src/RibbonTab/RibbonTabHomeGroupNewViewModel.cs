namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
    using System.ComponentModel.Composition;

    using Alrinor.Sprout.Configuration;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Utility;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Windows.Components.UserControls;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Windows.Controls.Primitives;

    /// <summary>
    /// Represents the home ribbon group new view model.
    /// </summary>
    [SproutExport(typeof(RibbonGroupViewModel))]
    [RibbonGroupPosition(TabName = "Home", GroupPosition = 2)]
    public class RibbonTabHomeGroupNewViewModel : RibbonGroupViewModel
    {
        /// <summary>
        /// The ribbon group identifier.
        /// </summary>
        internal const string Identifier = "New";

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabHomeGroupNewViewModel"/> class.
        /// </summary>
        [ImportingConstructor]
        public RibbonTabHomeGroupNewViewModel()
            : base(Identifier)
        {
        }
    }
}
