/*
 * WPF user control whose code-behind does nothing but load the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Interaction logic for BentleyProjectWiseExportNodeView.xaml
    /// </summary>
    public partial class BentleyProjectWiseExportNodeView : UserControl
    {
        public BentleyProjectWiseExportNodeView()
        {
            // Without this call none of the XAML elements exist and the control renders empty.
            InitializeComponent();
        }
    }
}
