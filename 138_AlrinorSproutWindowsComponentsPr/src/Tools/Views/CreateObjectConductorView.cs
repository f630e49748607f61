/*
 * A WPF user control defined by its XAML markup, with no behaviour of its own in this code.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.Views
{
    /// <summary>
    /// Interaction logic for CreateObjectConductorView.xaml
    /// </summary>
    public partial class CreateObjectConductorView : UserControl 
    {
        public CreateObjectConductorView()
        {
            // Builds the element tree from the markup.
            this.InitializeComponent();
        }
    }
}
