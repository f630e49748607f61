using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Gnss.RibbonTabs
{
    /// <summary>
    /// Interaction logic for RibbonTabProcessingGroupGNSSView.xaml
    /// </summary>
    public partial class RibbonTabProcessingGroupGNSSView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabProcessingGroupGNSSView"/> class.
        /// </summary>
        public RibbonTabProcessingGroupGNSSView()
        {
            // Creates the drop-down and clear button declared in the XAML; the named fields are
            // not set before this call runs.
            this.InitializeComponent();
        }
    }

}
