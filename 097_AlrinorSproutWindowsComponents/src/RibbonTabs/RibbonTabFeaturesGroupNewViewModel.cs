/*
 * Ribbon group view model whose constructor sets a localized caption and a 16x16 icon path, and
 * only then calls the inherited Bind.
 */
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    public sealed class RibbonTabFeaturesGroupNewViewModel : RibbonGroupViewModel
    {
        public RibbonTabFeaturesGroupNewViewModel()
        {
            Text = Properties.Resources.RibbonTab_Features_Group_PointLineArea;
            ImageKey = @"/Alrinor.Sprout.Windows.Components;component/Images/16x16/ImageRibbonScript16.png";

            Bind();
        }
    }
}
