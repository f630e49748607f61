/*
 * WPF user control for the search-and-replace tab, built entirely from its XAML markup.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.RenameTool.Views
{
    /// <summary>
    /// Interaction logic for SearchAndReplaceTabView.xaml.
    /// </summary>
    public partial class SearchAndReplaceTabView : UserControl
    {
        public SearchAndReplaceTabView()
        {
            // Must run in the constructor so the XAML elements exist.
            this.InitializeComponent();
        }
    }
}
