/*
 * Shows a bound value as read-only text with a configurable horizontal alignment. The converter is
 * the one on the column's own binding when that exists, otherwise a shared LabelTextConverter, and
 * edit mode shows the same text inside a Grid.
 */
using Alrinor.Sprout.Windows.Controls.Converter;
using System;
using System.Windows;
using System.Windows.Data;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public class LabelColumn : ConverterBaseColumn
    {
        private static readonly LabelTextConverter Converter = new LabelTextConverter();

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public override bool IsReadOnly
        {
            get
            {
                // The column is always read-only, and assigning false through the setter is
                // silently ignored.
                return true;
            }

            set
            {
            }
        }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // Edit mode shows a fresh copy of the display text wrapped in a Grid, so nothing is
            // editable.
            return this.CreateCellElement(cell, dataItem).WrapWithGrid();
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            return this.CreateTextBlock(cell, dataItem, this.HorizontalAlignment, true);
        }

        protected override IValueConverter GetValueConverter()
        {
            // A converter set on DataMemberBinding wins; the shared static converter serves only
            // as the fallback, and it is shared by every instance.
            return this.DataMemberBinding?.Converter ?? Converter;
        }
    }
}
