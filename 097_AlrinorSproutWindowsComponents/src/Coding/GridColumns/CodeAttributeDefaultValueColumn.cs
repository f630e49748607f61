/*
 * Grid column that shows and edits a code attribute value, choosing the layout from the row's
 * attribute type. Display cells are text blocks, right-aligned for Int and Real rows and
 * left-aligned for other types. Edit cells come from AttributeValueControlFactory, bound to the
 * column's member path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Windows.Components.Coding.Converter;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Alrinor.Sprout.Windows.Controls.Telerik.Columns;
using Telerik.Windows.Controls.GridView;
using Binding = System.Windows.Data.Binding;

namespace Alrinor.Sprout.Windows.Components.Coding.GridColumns
{
  public class CodeAttributeDefaultValueColumn : ConverterBaseColumn
  {
    /// <summary>
    /// One converter instance per column, handed out by GetValueConverter on every call.
    /// </summary>
    private readonly CodeAttributeValueConverter converter = new CodeAttributeValueConverter();

    public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
    {
      var vm = dataItem as CodeAttributeGridViewModel;

      if (vm == null)
        return base.CreateCellElement(cell, dataItem);

      // The cast throws if DataMemberBinding is not a plain Binding, because the path string is
      // needed to bind the factory's editor to the same member.
      return AttributeValueControlFactory.GetEditElement(vm, ((Binding) DataMemberBinding).Path.Path);
    }

    public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
    {
      HorizontalAlignment textBlockAlignment = HorizontalAlignment.Left;

      CodeAttributeGridViewModel vm = dataItem as CodeAttributeGridViewModel;
      if (vm != null)
      {
        // Rows that are not CodeAttributeGridViewModel keep the Left default.
        if (vm.AttributeType == CodeAttributeType.Int || vm.AttributeType == CodeAttributeType.Real)
          textBlockAlignment = HorizontalAlignment.Right;
      }

      TextBlock textBlock = CreateTextBlock(cell, dataItem, textBlockAlignment, true);

      // Forces the chosen alignment whatever CreateTextBlock applied.
      if (textBlock.HorizontalAlignment != textBlockAlignment)
        textBlock.HorizontalAlignment = textBlockAlignment;

      return textBlock;
    }

    protected override IValueConverter GetValueConverter()
    {
      return converter;
    }
  }
}
