/*
 * Grid column for numeric code attribute values. Display cells are always right-aligned text
 * blocks. In edit mode, Real rows get a double editor and Int rows get an int editor, each
 * spanning its type's full range. Rows of any other type, and rows that are not
 * CodeAttributeGridViewModel, fall back to the base cell element. The converter is created once in
 * the constructor and returned by GetValueConverter.
 */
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
  public class CodeAttributeNumericColumn : ConverterBaseColumn
  {
    private readonly IValueConverter converter;

    public CodeAttributeNumericColumn()
    {
      converter = new CodeAttributeValueConverter();
    }

    public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
    {
      var vm = dataItem as CodeAttributeGridViewModel;

      if (vm == null)
        return base.CreateCellElement(cell, dataItem);

      var codeAttributeType = vm.AttributeType;
      if (codeAttributeType == CodeAttributeType.Real)
      {
        // A fresh TwoWay binding on the column's member path lets edits write back to the row, and
        // ValidatesOnNotifyDataErrors is off for this editor's binding.
        var path1 = new Binding(((Binding) DataMemberBinding).Path.Path) {ValidatesOnNotifyDataErrors = false, Mode = BindingMode.TwoWay};
        // Passing double.MinValue and double.MaxValue as bounds leaves any finite double accepted.
        return AttributeValueControlFactory.GetEditControlForDouble(path1, new double?(double.MinValue), new double?(double.MaxValue));
      }

      // Only Int continues past this point, so a Text row, for example, gets the base element.
      if (codeAttributeType != CodeAttributeType.Int)
        return base.CreateCellElement(cell, dataItem);

      Binding path = new Binding(((Binding) DataMemberBinding).Path.Path) {ValidatesOnNotifyDataErrors = false, Mode = BindingMode.TwoWay};
      // The int editor is bounded by int.MinValue and int.MaxValue, the whole int range.
      return AttributeValueControlFactory.GetEditControlForInt(path, new int?(int.MinValue), new int?(int.MaxValue), false);
    }

    public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
    {
      return CreateTextBlock(cell, dataItem, HorizontalAlignment.Right, true);
    }

    protected override IValueConverter GetValueConverter()
    {
      return converter;
    }
  }
}
