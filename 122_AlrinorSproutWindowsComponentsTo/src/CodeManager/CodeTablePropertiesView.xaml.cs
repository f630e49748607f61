/*
 * Code-behind for a WPF user control whose constructor only loads the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    /// <summary>
    /// Interaction logic for CodeTablePropertiesView.xaml
    /// </summary>
    public partial class CodeTablePropertiesView : UserControl
    {
        public CodeTablePropertiesView()
        {
            // Without this call, none of the XAML-declared content is created.
            this.InitializeComponent();
        }
    }
}
