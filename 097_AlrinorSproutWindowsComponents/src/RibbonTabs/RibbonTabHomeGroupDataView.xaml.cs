/*
 * Code-behind for a WPF user control; the constructor loads the control's visual tree from its
 * paired XAML file.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    /// <summary>
    /// Interaction logic for RibbonTabHomeGroupDataView.xaml
    /// </summary>
    public partial class RibbonTabHomeGroupDataView : UserControl
    {
        public RibbonTabHomeGroupDataView()
        {
            InitializeComponent();
        }
    }
}
