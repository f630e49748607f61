/*
 * Code-behind for a WPF user control; the constructor only builds the element tree declared in the
 * paired XAML file.
 */
using Alrinor.Sprout.Windows.Components.Properties;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    /// <summary>
    /// Interaction logic for RibbonTabFeaturesGroupNewView.xaml
    /// </summary>
    public partial class RibbonTabFeaturesGroupNewView : UserControl
    {
        public RibbonTabFeaturesGroupNewView()
        {
            InitializeComponent();
        }
    }
}
