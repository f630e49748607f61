using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    /// <summary>
    /// Interaction logic for RibbonTabFeaturesGroupToolsView.xaml
    /// </summary>
    public partial class RibbonTabFeaturesGroupToolsView : UserControl
    {
        /// <summary>
        /// c'tor
        /// </summary>
        public RibbonTabFeaturesGroupToolsView()
        {
            // Loads the XAML-defined content; all state lives in the matching view model.
            this.InitializeComponent();
        }
    }
}
