/*
 * WPF user control whose code-behind only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Interaction logic for Bricsys247ExportNodeView.xaml
    /// </summary>
    public partial class Bricsys247ExportNodeView : UserControl
    {
        public Bricsys247ExportNodeView()
        {
            // Creates the XAML-declared elements; skipping it leaves the control blank.
            InitializeComponent();
        }
    }
}
