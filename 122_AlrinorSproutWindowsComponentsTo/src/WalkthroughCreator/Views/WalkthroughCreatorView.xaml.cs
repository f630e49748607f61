/*
 * WPF user control code-behind whose constructor only loads its XAML-declared content.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.Views
{
    public partial class WalkthroughCreatorView : UserControl
    {
        public WalkthroughCreatorView()
        {
            this.InitializeComponent();
        }

    }
}
