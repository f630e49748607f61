using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Telerik.Properties;
using Telerik.Windows.Controls.GridView;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
  /// <summary>
  /// Represents a not yet implemented grid view column.
  /// </summary>
  public sealed class ToDoColumn : GridViewColumn
  {
    /// <summary>
    /// Creates the cell edit element for a cell in the column.
    /// </summary>
    /// <param name="cell">The cell for which to create an element.</param>
    /// <param name="dataItem">The data item from which to read a value.</param>
    /// <returns>
    /// The newly created element.
    /// </returns>
    public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
    {
      // Edit mode shows the same read-only placeholder as display mode, so entering edit changes
      // nothing.
      return CreateCellElement(cell, dataItem).WrapWithGrid();
    }

    /// <summary>
    /// Creates the cell element for a cell in the column.
    /// </summary>
    /// <param name="cell">The cell for which to create an element.</param>
    /// <param name="dataItem">The data item from which to read a value.</param>
    /// <returns>
    /// The newly created element.
    /// </returns>
    public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
    {
      // The placeholder text comes from resources and so can be localised. The cell and data item
      // are not read.
      return new TextBlock
      {
        Text = Properties.Resources.CellElementText_TODO,
        FontWeight = FontWeights.Bold
      };
    }
  }
}
