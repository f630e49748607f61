// Stands in for Telerik.Windows.Controls.GridView.GridViewEditorPresenter of Telerik UI for WPF: the content of a cell in edit mode, holding the editor.
using System.Windows.Controls;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewEditorPresenter : ContentControl
    {
    }
}
