/*
 * Code-behind for a WPF user control; the constructor only loads its markup, so all layout and
 * bindings live in the XAML.
 */
namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;

    using Alrinor.Sprout.Windows.Controls;

    /// <summary>
    /// Interaction logic for SurfacesParametersView.xaml
    /// </summary>
    public partial class SurfacesParametersView : UserControl
    {
        public SurfacesParametersView()
        {
            // Builds the visual tree from the XAML.
            this.InitializeComponent();
        }
    }
}
