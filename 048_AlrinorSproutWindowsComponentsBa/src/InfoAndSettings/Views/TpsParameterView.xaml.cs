/*
 * Code-behind for a WPF user control defined wholly in its markup.
 */
namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for TpsParameterView.xaml
    /// </summary>
    public partial class TpsParameterView : UserControl
    {
        public TpsParameterView()
        {
            // Loads and connects the XAML content.
            this.InitializeComponent();
        }
    }
}
