/*
 * Code-behind for a WPF user control whose content is defined entirely in markup.
 */
namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for InfrastructureParameterView.xaml
    /// </summary>
    public partial class InfrastructureParameterView : UserControl
    {
        public InfrastructureParameterView()
        {
            // Without this call the markup is never loaded and the control shows nothing.
            this.InitializeComponent();
        }
    }
}
