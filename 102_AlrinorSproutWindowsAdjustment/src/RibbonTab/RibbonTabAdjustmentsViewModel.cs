/*
 * Defines the ribbon tab view model named "Adjustments" at tab position 50, whose name the three
 * group view models repeat in their TabName.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Core.Modularity;
using NLog;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Windows.Adjustment.RibbonTab
{
    [RibbonTabPosition(50)]
    [Name("Adjustments")]
    [SproutExport(typeof(RibbonTabViewModel))]
    public class RibbonTabAdjustmentsViewModel : RibbonTabViewModel
    {
        [ImportingConstructor]
        public RibbonTabAdjustmentsViewModel()
        {
        }

        /// <summary>
        /// Returns true with no condition, so this override reports a license as available in every
        /// case.
        /// </summary>
        public override bool IsLicenseAvailable()
        {
            return true;
        }
    }
}
