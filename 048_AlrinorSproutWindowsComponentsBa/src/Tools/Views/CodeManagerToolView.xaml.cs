/*
 * Code-behind for a user control built from its XAML; besides loading that markup, it lets callers
 * commit pending edits in its grid.
 */
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.Views
{
    /// <summary>
    /// Interaction logic for CodeManagerToolView.xaml
    /// </summary>
    public partial class CodeManagerToolView : UserControl
    {
        public CodeManagerToolView()
        {
            InitializeComponent();
        }

        public void EndEdit()
        {
            // Commits any cell or row edit still open in gridCodeTables, so pending values are
            // written to the bound items.
            gridCodeTables.CommitEdit();
        }
    }
}
