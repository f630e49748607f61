/*
 * Defines the third group, at position 30, of the "Adjustments" ribbon tab, exported to the ribbon
 * as a RibbonGroupViewModel.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Core.Modularity;
using NLog;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Windows.Adjustment.RibbonTab
{
  [SproutExport(typeof(RibbonGroupViewModel))]
  [RibbonGroupPosition(TabName = "Adjustments", GroupPosition = 30)]
  public class RibbonTabAdjustmentsGroupSettingsViewModel : RibbonGroupViewModel

  {
    /// <summary>
    /// MEF selects this constructor and supplies the event aggregator when it composes the export.
    /// </summary>
    [ImportingConstructor]
    public RibbonTabAdjustmentsGroupSettingsViewModel(IEventAggregator eventAggregator)
    {
    }
  }
}
