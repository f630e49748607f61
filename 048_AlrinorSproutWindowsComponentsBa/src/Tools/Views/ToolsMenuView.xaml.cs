/*
 * Code-behind for the tools menu control, whose content is defined entirely in its XAML.
 */
using System.Windows.Controls;
using System.Windows.Markup;

namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.Views
{
    /// <summary>
    /// Interaction logic for ToolsMenuView.xaml
    /// </summary>
    public partial class ToolsMenuView : UserControl
    {
        public ToolsMenuView()
        {
            // Builds the menu's visual content from its XAML markup.
            InitializeComponent();
        }
    }
}
