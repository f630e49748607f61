/*
 * Code-behind for the root container view, whose constructor loads the control's XAML content.
 */
namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Views
{
    using System.Windows.Controls;

    public partial class RootContainerView : UserControl
    {
        public RootContainerView()
        {
            this.InitializeComponent();
        }
    }
}
