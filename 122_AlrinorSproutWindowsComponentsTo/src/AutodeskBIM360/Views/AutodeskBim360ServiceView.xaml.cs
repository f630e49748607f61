/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.AutodeskBIM360.Views
{
    using System.Windows.Controls;
    
    public partial class AutodeskBim360ServiceView : UserControl
    {
        public AutodeskBim360ServiceView()
        {
            // Without this call the markup is never loaded and the control stays empty.
            InitializeComponent();
        }
    }
}
