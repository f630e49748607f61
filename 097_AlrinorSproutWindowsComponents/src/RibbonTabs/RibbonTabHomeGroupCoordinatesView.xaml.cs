using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    /// <summary>
    /// Interaction logic for RibbonTabHomeGroupCoordinatesView.xaml
    /// </summary>
    public partial class RibbonTabHomeGroupCoordinatesView : UserControl
    {
        /// <summary>
        /// c'tor
        /// </summary>
        public RibbonTabHomeGroupCoordinatesView()
        {
            // Loads the XAML-defined content; the view has no behaviour of its own beyond what its
            // markup declares.
            this.InitializeComponent();
        }
    }
}
