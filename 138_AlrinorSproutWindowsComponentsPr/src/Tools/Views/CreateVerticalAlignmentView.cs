/*
 * A WPF user control whose whole interface comes from its XAML markup, loaded once when the
 * control is created.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.Views
{
    /// <summary>
    /// Interaction logic for CreateVerticalAlignmentView.xaml
    /// </summary>
    public partial class CreateVerticalAlignmentView : UserControl
    {
        public CreateVerticalAlignmentView()
        {
            // Creates the child elements declared in the markup.
            this.InitializeComponent();
        }
    }
}
