using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
  /// <summary>
  ///   Represents a grid view column holding line style values.
  /// </summary>
  public sealed class LineStyleColumn : GridViewBoundColumnBase
  {
    private Binding advancedLineStylesBinding;

    private Binding cellVisibilityBinding;

    private Binding customDefinitionBinding;

    private Binding lineStyleNameBinding;

    /// <summary>
    /// Initializes a new instance of the <see cref="LineStyleColumn"/> class.
    /// </summary>
    public LineStyleColumn()
    {
      // Filtering is switched off and every filter button and list is hidden for this column.
      IsFilterable = false;

      ShowDistinctFilters = false;
      ShowFieldFilters = false;
      ShowFilterButton = false;
    }

    /// <summary>
    ///   Gets or sets the source of the "AdvancedLineStyles" property.
    /// </summary>
    /// <value>
    ///   The source of the "AdvancedLineStyles" property.
    /// </value>
    public Binding AdvancedLineStylesBinding
    {
      get { return advancedLineStylesBinding; }
      set
      {
        // Assigning the same Binding instance again raises no change notification.
        if (advancedLineStylesBinding == value)
        {
          return;
        }

        advancedLineStylesBinding = value;
        OnPropertyChanged(nameof(AdvancedLineStylesBinding));
      }
    }

    /// <summary>
    ///   Gets or sets the source of the "CellVisibility" property.
    /// </summary>
    /// <value>
    ///   The source of the "CellVisibility" property.
    /// </value>
    public Binding CellVisibilityBinding
    {
      get { return cellVisibilityBinding; }
      set
      {
        if (cellVisibilityBinding == value)
        {
          return;
        }

        cellVisibilityBinding = value;
        OnPropertyChanged(nameof(CellVisibilityBinding));
      }
    }

    /// <summary>
    ///   Gets or sets the source of the "CustomDefinition" property.
    /// </summary>
    /// <value>
    ///   The source of the "CustomDefinition" property.
    /// </value>
    public Binding CustomDefinitionBinding
    {
      get { return customDefinitionBinding; }
      set
      {
        if (customDefinitionBinding == value)
        {
          return;
        }

        customDefinitionBinding = value;
        OnPropertyChanged(nameof(CustomDefinitionBinding));
      }
    }

    /// <summary>
    ///   Gets or sets the binding.
    /// </summary>
    /// <value>
    ///   The binding.
    /// </value>
    public Binding LineStyleNameBinding
    {
      get { return lineStyleNameBinding; }
      set
      {
        if (lineStyleNameBinding == value)
        {
          return;
        }

        lineStyleNameBinding = value;
        OnPropertyChanged(nameof(lineStyleNameBinding));
      }
    }

    /// <summary>
    ///   Creates the cell edit element for a cell in the column.
    /// </summary>
    /// <param name="cell">The cell for which to create an element.</param>
    /// <param name="dataItem">The data item from which to read a value.</param>
    /// <returns>
    ///   The newly created element.
    /// </returns>
    public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
    {
      var control = new LineStyleSelector
      {
        HorizontalAlignment = HorizontalAlignment.Stretch,
        ValueSource = SelectorValueSource.Custom,
        HasLayer = false,
        HasCode = false
      };

      // Each binding is optional and is applied only when it has been set.
      if (DataMemberBinding != null)
      {
        control.SetBinding(LineStyleSelector.LineStyleProperty, DataMemberBinding);
      }

      // The name and advanced-style bindings are applied only as a pair. If either is missing,
      // neither is set.
      if (LineStyleNameBinding != null && AdvancedLineStylesBinding != null)
      {
        control.SetBinding(LineStyleSelector.LineStyleNameProperty, LineStyleNameBinding);
        control.SetBinding(LineStyleSelector.AdvancedLineStylesProperty, AdvancedLineStylesBinding);
      }

      // The drop-down opens as soon as the cell enters edit mode, so the choices show without a
      // further click.
      control.IsDropDownOpen = true;
      return control.WrapWithGrid();
    }

    /// <summary>
    ///   Creates the cell element for a cell in the column.
    /// </summary>
    /// <param name="cell">The cell for which to create an element.</param>
    /// <param name="dataItem">The data item from which to read a value.</param>
    /// <returns>
    ///   The newly created element.
    /// </returns>
    public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
    {
      // A cell that already holds a LineStyleControl keeps it and only re-measures. Bindings are
      // attached only when the control is created, so binding properties changed later do not
      // reach reused controls.
      var control = cell.Content as LineStyleControl;
      if (control == null)
      {
        control = new LineStyleControl();
        if (DataMemberBinding != null)
        {
          control.SetBinding(LineStyleControl.ValueProperty, DataMemberBinding);
        }

        if (CellVisibilityBinding != null)
        {
          control.SetBinding(UIElement.VisibilityProperty, CellVisibilityBinding);
        }

        if (CustomDefinitionBinding != null)
        {
          control.SetBinding(LineStyleControl.CustomDefinitionProperty, CustomDefinitionBinding);
        }

        if (LineStyleNameBinding != null)
        {
          control.SetBinding(LineStyleControl.LabelProperty, LineStyleNameBinding);
        }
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
      // Copying is cancelled for every cell of this column, so line styles never go to the
      // clipboard.
      cancelledCell = true;
      return null;
    }
  }
}
