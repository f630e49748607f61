/*
 * User control defined in XAML, loaded once at construction.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for LayersTabView.xaml
    /// </summary>
    public partial class LayersTabView : UserControl
    {
        public LayersTabView()
        {
            // Without this call the control shows none of its markup content.
            this.InitializeComponent();
        }
    }
}
