/*
 * Code-behind for the OpenStreetMap view, whose constructor only builds the control tree declared
 * in its paired XAML file.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.Views
{
    /// <summary>
    /// Interaction logic for OpenStreetMapView.xaml
    /// </summary>
    public partial class OpenStreetMapView : UserControl
    {
        public OpenStreetMapView()
        {
            InitializeComponent();
        }
    }
}
