/*
 * Code-behind for the content program view, whose constructor only builds the control tree
 * declared in its paired XAML file.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.Views
{
    /// <summary>
    /// Interaction logic for HexagonContentProgramView.xaml
    /// </summary>
    public partial class HexagonContentProgramView : UserControl
    {
        public HexagonContentProgramView()
        {
            InitializeComponent();
        }
    }
}
