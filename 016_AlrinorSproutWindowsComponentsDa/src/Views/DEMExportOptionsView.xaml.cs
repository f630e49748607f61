/*
 * WPF user control for export options whose code-behind only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Interaction logic for DEMExportOptionsView.xaml
    /// </summary>
    public partial class DEMExportOptionsView : UserControl
    {
        public DEMExportOptionsView()
        {
            // Creates the XAML-declared elements; without it the control shows nothing.
            InitializeComponent();
        }
    }
}
