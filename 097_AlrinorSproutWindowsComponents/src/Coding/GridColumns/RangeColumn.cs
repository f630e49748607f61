/*
 * Provides a grid column for code attributes that shows values as right-aligned text and offers
 * typed editors only in certain cases. Only rows of the RadianRange region get an editor, picked
 * by attribute type: an integer editor for Int and a double editor for Real. Every other row shows
 * the same read-only text in edit mode. Filtering is turned off for the column, and one shared
 * converter is handed to the base column.
 */
#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Windows.Components.Coding.Converter;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Alrinor.Sprout.Windows.Controls.Telerik.Columns;
using Telerik.Windows.Controls.GridView;

#endregion

namespace Alrinor.Sprout.Windows.Components.Coding.GridColumns
{
    public class RangeColumn : ConverterBaseColumn
    {
        #region Fields

        /// <summary>
        /// Created once in the constructor and returned by GetValueConverter, so all cells of this
        /// column use the same converter instance.
        /// </summary>
        readonly IValueConverter converter;

        #endregion

        #region Constructors and Destructors

        public RangeColumn()
        {
            converter = new CodeAttributeValueConverter();

            // All filtering is switched off, including both filter lists and the header button, so
            // users cannot filter on this column.
            IsFilterable = false;
            ShowFieldFilters = false;
            ShowDistinctFilters = false;
            ShowFilterButton = false;
        }

        #endregion

        #region Public Methods and Operators

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            var gridItem = dataItem as CodeAttributeGridViewModel;
            // Items that are null, not a CodeAttributeGridViewModel, or outside RadianRange skip
            // the typed editors and fall through to the read-only element at the end.
            if (gridItem != null && gridItem.ValueRegion == CodeAttributeRegion.RadianRange)
            {
                var codeAttributeType = gridItem.AttributeType;

                // Handling the code attributes of type Integer:
                // Binding our edit control with ValidatesOnNotifyDataErrors enabled.
                if (codeAttributeType == CodeAttributeType.Int)
                {
                    // The edit binding reuses the path of DataMemberBinding, so that binding must
                    // be set before a cell enters edit mode; ValidatesOnNotifyDataErrors shows
                    // errors reported by the bound view model on the editor.
                    var binding = new Binding(DataMemberBinding.Path.Path)
                                      {                                          
                                          ValidatesOnNotifyDataErrors = true
                                      };
                    binding.Mode = BindingMode.TwoWay;
                    // Passing int.MinValue and int.MaxValue means the control adds no range limit
                    // beyond that of int itself.
                    return AttributeValueControlFactory.GetEditControlForInt(binding, int.MinValue, int.MaxValue, false);
                }

                // Handling the code attributes of type Double:
                // While editing the cell, we are adding a custom Double edit control
                // validating the input data.
                if (codeAttributeType == CodeAttributeType.Real)
                {
                    // Like the Int case, this binding is two-way and validated, and it allows the
                    // full double range.
                    return
                        AttributeValueControlFactory.GetEditControlForDouble(
                            new Binding(DataMemberBinding.Path.Path)
                                {
                                    Mode = BindingMode.TwoWay, ValidatesOnNotifyDataErrors = true
                                },
                            double.MinValue,
                            double.MaxValue
                            );
                }
            }
            // Default: There is nothing much to be edited here.
            return CreateCellElement(cell, dataItem);
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // Display cells, and edit cells that fall back to this method, are right-aligned text
            // blocks built by the base class.
            return CreateTextBlock(cell, dataItem, HorizontalAlignment.Right, true);
        }

        #endregion

        #region Methods

        protected override IValueConverter GetValueConverter()
        {
            return converter;
        }
        #endregion
    }
}
