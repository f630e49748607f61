/*
 * WPF user control for the advanced rename tab, whose only logic is building its content from its
 * XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.RenameTool.Views
{
    /// <summary>
    /// Interaction logic for AdvancedRenameTabView.xaml.
    /// </summary>
    public partial class AdvancedRenameTabView : UserControl
    {
        public AdvancedRenameTabView()
        {
            // Loads the XAML-defined layout; without this call the control shows nothing.
            this.InitializeComponent();
        }
    }
}
