/*
 * WPF user control whose code-behind only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Interaction logic for ProcoreExportNodeView.xaml
    /// </summary>
    public partial class ProcoreExportNodeView : UserControl
    {
        public ProcoreExportNodeView()
        {
            // Builds the XAML-declared elements; the constructor performs no other setup.
            InitializeComponent();
        }
    }
}
