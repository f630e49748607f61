using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Windows.Controls.Primitives;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
    /// <summary>
    ///     View model of the 'Processing' ribbon tab.
    /// </summary>
    [Name(Identifier)]
    [RibbonTabPosition(10)]
    [SproutExport(typeof(RibbonTabViewModel))]
    public class RibbonTabProcessingViewModel : RibbonTabViewModel
    {
        /// <summary>
        /// The tab is exported under this name, and other code in this library refers to it through
        /// this internal constant, so changing it changes the tab's identity.
        /// </summary>
        internal const string Identifier = @"Processing";

        /// <summary>
        ///     Initializes a new instance of the <see cref="RibbonTabProcessingViewModel" /> class.
        /// </summary>
        [ImportingConstructor]
        public RibbonTabProcessingViewModel()
        {          
        }
    }
}
