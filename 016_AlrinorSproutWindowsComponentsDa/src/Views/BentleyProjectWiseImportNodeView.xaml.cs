/*
 * WPF user control whose code-behind does nothing but load the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Interaction logic for BentleyProjectWiseImportNodeView.xaml
    /// </summary>
    public partial class BentleyProjectWiseImportNodeView : UserControl
    {
        public BentleyProjectWiseImportNodeView()
        {
            // This builds the visual tree from the XAML; no other setup happens here.
            InitializeComponent();
        }
    }
}
