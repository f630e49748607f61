/*
 * Code-behind for the map services view: it builds its XAML and, when a grid's context menu opens,
 * moves selection to the clicked row.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.Views
{
  /// <summary>
  /// Interaction logic for MapServicesView.xaml
  /// </summary>
  public partial class MapServicesView : UserControl
  {
    public MapServicesView()
    {
      InitializeComponent();
    }

    private void OnContextMenuOpening(object sender, RadRoutedEventArgs e)
    {
      var contextMenu = sender as RadContextMenu;

      if (contextMenu != null)
      {
        // Either lookup can come back null, and the row is used only when the grid was also found.
        var element = contextMenu.GetClickedElement<GridViewRow>();
        var sourceGrid = contextMenu.GetClickedElement<RadGridView>();
        if (sourceGrid != null)
        {
          // Clicking an already selected row keeps a multi-row selection intact, while an
          // unselected row replaces the whole selection so the menu acts on it.
          if (element != null && !element.IsSelected)
          {
            sourceGrid.SelectedItems.Clear();
            element.IsSelected = true;
          }
        }
      }
      else
        e.Handled = true;
    }
  }
}
