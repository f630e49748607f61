// Ignore Spelling: Reports

using Alrinor.Sprout.Windows.Components.Adjustment.Properties;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Adjustment.RibbonTab
{
    /// <summary>
    /// A ribbon group with only a label and an icon; unlike the reports group it takes no event
    /// aggregator, handles no events and holds no state.
    /// </summary>
    public sealed class RibbonTabAdjustmentsGroupSettingsViewModel : RibbonGroupViewModel
    {
        public RibbonTabAdjustmentsGroupSettingsViewModel()
        {
            Text = Properties.Resources.RibbonTab_Adjustments_Group_Settings;
            ImageKey = "KX.Geo.Reports.Adjustments.Icon_5300.png";
            Bind();
        }
    }
}
