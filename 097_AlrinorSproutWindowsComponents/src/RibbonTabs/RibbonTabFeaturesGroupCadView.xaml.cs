using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    /// <summary>
    /// Interaction logic for RibbonTabFeaturesGroupCadView.xaml
    /// </summary>
    public partial class RibbonTabFeaturesGroupCadView : UserControl
    {
        /// <summary>
        /// c'tor
        /// </summary>
        public RibbonTabFeaturesGroupCadView()
        {
            // Loads the XAML-defined content; the view has no behaviour of its own beyond its
            // markup.
            this.InitializeComponent();
        }
    }
}
