/*
 * WPF user control for export options whose code-behind only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Interaction logic for GsiExportOptionsView.xaml
    /// </summary>
    public partial class GsiExportOptionsView : UserControl
    {
        public GsiExportOptionsView()
        {
            // Builds the visual tree from XAML; nothing else is initialized here.
            InitializeComponent();
        }
    }
}
