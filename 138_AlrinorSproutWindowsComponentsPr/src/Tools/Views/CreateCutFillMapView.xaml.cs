/*
 * Code-behind for a WPF UserControl whose layout is declared in its paired XAML.
 */
#region Namespaces

using System.Windows.Controls;

#endregion

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.Views
{
    /// <summary>
    /// Interaction logic for CreateCutFillMapView.xaml
    /// </summary>
    public partial class CreateCutFillMapView : UserControl
    {
        public CreateCutFillMapView()
        {
            // Builds those XAML elements when the control is created.
            this.InitializeComponent();
        }
    }
}
