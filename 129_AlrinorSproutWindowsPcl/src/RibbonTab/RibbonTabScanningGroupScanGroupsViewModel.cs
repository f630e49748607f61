/*
 * Ribbon group view model placed on the Scanning tab at group position 10, created through MEF as
 * a RibbonGroupViewModel export.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Interaction;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Events;
using Alrinor.Sprout.Interactivity.Events;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Pcl.Units;
using Telerik.Windows.Data;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Windows.Pcl.RibbonTab
{
   [SproutExport(typeof(RibbonGroupViewModel))]
   [RibbonGroupPosition(TabName = "Scanning", GroupPosition = 10)]
    public sealed class RibbonTabScanningGroupScanGroupsViewModel : RibbonGroupViewModel
    {
        /// <summary>
        /// MEF calls this constructor and passes an IEventAggregator export as its argument.
        /// </summary>
        [ImportingConstructor]
        public RibbonTabScanningGroupScanGroupsViewModel(IEventAggregator eventAggregator)
        {
        }
    }
}
