/*
 * Code-behind for a WPF user control; its constructor does nothing beyond building the visual tree
 * described by the matching XAML.
 */
using Alrinor.Sprout.Windows.Components.Properties;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    /// <summary>
    /// Interaction logic for RibbonTabProcessingGroupTPSView.xaml
    /// </summary>
    public partial class RibbonTabProcessingGroupTPSView : UserControl
    {
        public RibbonTabProcessingGroupTPSView()
        {
            InitializeComponent();
        }
    }
}
