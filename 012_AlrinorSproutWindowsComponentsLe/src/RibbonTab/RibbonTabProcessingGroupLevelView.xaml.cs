/*
 * WPF user control that builds its visual content from XAML when constructed.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Level.RibbonTab
{
    public partial class RibbonTabProcessingGroupLevelView : UserControl
    {
        public RibbonTabProcessingGroupLevelView()
        {
            // Loads the XAML-defined layout; skipping this leaves the control empty.
            this.InitializeComponent();
        }
    }
}
