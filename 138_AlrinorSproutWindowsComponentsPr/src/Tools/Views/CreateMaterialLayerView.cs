/*
 * A WPF user control whose content is defined in its XAML markup; creating the control only loads
 * that markup.
 */
using System.Windows.Controls;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.Views
{
    /// <summary>
    /// Interaction logic for CreateMaterialLayerView.xaml
    /// </summary>
    public partial class CreateMaterialLayerView : UserControl
    {
        public CreateMaterialLayerView()
        {
            // Without this call the control shows nothing.
            this.InitializeComponent();
        }
    }
}
