using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
  /// <summary>
  /// Represents a grid view column holding shading style values.
  /// </summary>
  public sealed class ShadingStyleColumn : GridViewBoundColumnBase
  {
    /// <summary>
    /// Creates the cell edit element for a cell in the column.
    /// </summary>
    /// <param name="cell">The cell for which to create an element.</param>
    /// <param name="dataItem">The data item from which to read a value.</param>
    /// <returns>The newly created element.</returns>
    public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
    {
      // The edit combo holds a single swatch, and index 0 is preselected so that swatch shows at
      // once.
      var comboBox = new RadComboBox {Items = {GetControl()}, SelectedIndex = 0};
      return comboBox.WrapWithGrid();
    }

    /// <summary>
    /// Creates the cell element for a cell in the column.
    /// </summary>
    /// <param name="cell">The cell for which to create an element.</param>
    /// <param name="dataItem">The data item from which to read a value.</param>
    /// <returns>The newly created element.</returns>
    public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
    {
      // A cell that already holds a Rectangle keeps it and only re-measures.
      var control = cell.Content as Rectangle;
      if (control == null)
      {
        control = GetControl();
      }
      else
      {
        control.InvalidateMeasure();
      }

      return control;
    }

    /// <summary>
    /// Handles the copying.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <param name="cancelledCell">if set to <c>true</c> [cancelled cell].</param>
    /// <returns></returns>
    public override object OnCopyingCellClipboardContent(object item, out bool cancelledCell)
    {
      // Copying is cancelled for every cell of this column, so shading styles never go to the
      // clipboard.
      cancelledCell = true;
      return null;
    }

    /// <summary>
    /// A new Rectangle is built on each call, since a WPF element can have only one visual parent.
    /// The swatch is 35 × 20 black, with 5 px margins left and right.
    /// </summary>
    private static Rectangle GetControl()
    {
      return new Rectangle
      {
        Height = 20,
        Width = 35,
        Fill = Brushes.Black,
        Margin = new Thickness(5, 0, 5, 0)
      };
    }
  }
}
