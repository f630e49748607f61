/*
 * WPF user control whose code-behind only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Interaction logic for ProcoreImportNodeView.xaml
    /// </summary>
    public partial class ProcoreImportNodeView : UserControl
    {
        public ProcoreImportNodeView()
        {
            // Creates the elements declared in XAML; skipping it leaves the control blank.
            InitializeComponent();
        }
    }
}
