/*
 * Code-behind for the selector view; it only loads its XAML content.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.Views
{

    public partial class LocalGridTechnicalPointSelectorView : UserControl
    {
        public LocalGridTechnicalPointSelectorView()
            => InitializeComponent();
    }
}
