/*
 * Code-behind for the flyout view; it only loads the XAML-defined content.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.Views
{
    public partial class LocalGridTechnicalPointSelectorFlyoutView : UserControl
    {
        public LocalGridTechnicalPointSelectorFlyoutView()
            => InitializeComponent();
    }
}
