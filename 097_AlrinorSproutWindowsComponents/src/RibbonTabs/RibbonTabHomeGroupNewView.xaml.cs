/*
 * WPF user control code-behind whose constructor only builds the element tree declared in its
 * XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    /// <summary>
    /// Interaction logic for RibbonTabHomeGroupNewView.xaml
    /// </summary>
    public partial class RibbonTabHomeGroupNewView : UserControl
    {
        public RibbonTabHomeGroupNewView()
        {
            InitializeComponent();
        }
    }
}
