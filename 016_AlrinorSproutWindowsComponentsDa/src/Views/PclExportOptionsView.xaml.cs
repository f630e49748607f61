/*
 * WPF user control for export options whose code-behind only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Interaction logic for PclExportOptionsView.xaml
    /// </summary>
    public partial class PclExportOptionsView : UserControl
    {
        public PclExportOptionsView()
        {
            // Creates the elements declared in XAML; the control is empty without it.
            InitializeComponent();
        }
    }
}
