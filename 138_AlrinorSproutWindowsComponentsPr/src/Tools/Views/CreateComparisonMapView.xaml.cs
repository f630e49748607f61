/*
 * Code-behind for a WPF UserControl; its visual content is declared in the paired XAML file.
 */
#region Namespaces

using System.Windows.Controls;
#endregion

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.Views
{
    /// <summary>
    /// Interaction logic for CreateComparisonMapView.xaml
    /// </summary>
    public partial class CreateComparisonMapView : UserControl
    {
        public CreateComparisonMapView()
        {
            // Builds the markup-defined elements when the control is constructed.
            InitializeComponent();
        }
    }
}
