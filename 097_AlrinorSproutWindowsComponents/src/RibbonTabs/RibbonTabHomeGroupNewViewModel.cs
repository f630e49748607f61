/*
 * Ribbon group view model for the Home tab whose constructor sets a localized caption and an icon
 * path into this assembly's resources, then calls Bind.
 */
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    public sealed class RibbonTabHomeGroupNewViewModel : RibbonGroupViewModel
    {
        public RibbonTabHomeGroupNewViewModel()
        {
            Text = Properties.Resources.RibbonTab_Home_Group_New;
            ImageKey = "/Alrinor.Sprout.Windows.Components;component/Images/16x16/ImageRibbonGroupNew16.png";

            Bind();
        }
    }
}
