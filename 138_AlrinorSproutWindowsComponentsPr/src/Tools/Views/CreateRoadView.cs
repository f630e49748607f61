/*
 * A WPF user control whose interface is declared in XAML; this code does nothing beyond loading
 * it.
 */
using System.Windows.Controls;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.Views
{
    /// <summary>
    /// Interaction logic for CreateRoadView.xaml
    /// </summary>
    public partial class CreateRoadView : UserControl
    {
        public CreateRoadView()
        {
            // Loads the markup into this instance.
            this.InitializeComponent();
        }
    }
}
