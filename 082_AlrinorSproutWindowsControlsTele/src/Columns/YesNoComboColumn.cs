/*
 * Boolean column shown as centered text through YesNoLabelConverter and edited with a RadComboBox
 * offering two entries labeled from resources. SelectedValuePath picks Value from the anonymous
 * items, so choosing an entry writes true or false to the bound property.
 */
using Alrinor.Sprout.Windows.Controls.Converters;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class YesNoComboColumn : ConverterBaseColumn
    {
        private readonly IValueConverter converter = new YesNoLabelConverter();

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            var cb = new RadComboBox
            {
                ItemsSource = new[]
                {
                    new
                    {
                        Value = true,
                        Text = Properties.Resources.YesNoComboColumn_Yes
                    }
                    , new
                    {
                        Value = false,
                        Text = Properties.Resources.YesNoComboColumn_No
                    }
                },
                DisplayMemberPath = "Text",
                SelectedValuePath = "Value"
            };
            // Reuses the column's own DataMemberBinding, so the edit writes to the same member the
            // cell displays.
            cb.SetBinding(Selector.SelectedValueProperty, DataMemberBinding);
            return cb.WrapWithGrid();
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            return CreateTextBlock(cell, dataItem, HorizontalAlignment.Center, true);
        }

        protected override IValueConverter GetValueConverter()
        {
            return converter;
        }
    }
}
