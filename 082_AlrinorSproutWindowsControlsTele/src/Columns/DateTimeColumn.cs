/*
 * Displays and edits DateTime values in a Telerik grid column, with a per-column DateTimeFormat
 * deciding how cells show them. The format lives in a dependency property whose change callback
 * copies it into a private converter, and the converter is handed out through GetValueConverter.
 * Cells show right-aligned text, and editing uses a DateTimePicker bound through the column's
 * DataMemberBinding. When the format changes while the column sits in a grid that has rows, the
 * column refreshes so that existing cells pick up the new format.
 */
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class DateTimeColumn : ConverterBaseColumn
    {
        /// <summary>
        /// Defaults to DateTimeFormat.Default, which matches the converter's own initial format, so
        /// the two agree before anything is set.
        /// </summary>
        public static readonly DependencyProperty DateTimeFormatProperty = DependencyProperty.Register(nameof(DateTimeFormat), typeof(DateTimeFormat), typeof(DateTimeColumn), new PropertyMetadata(DateTimeFormat.Default, OnDateTimeFormatPropertyChanged));

        /// <summary>
        /// Each column owns its converter because the format is stored on the converter and can
        /// differ between columns.
        /// </summary>
        private readonly DateTimeConverter converter = new DateTimeConverter();

        public DateTimeColumn()
        {
            // Filtering treats this column's values as DateTime rather than as the displayed text.
            FilterMemberType = typeof(DateTime);
        }

        public DateTimeFormat DateTimeFormat
        {
            get => (DateTimeFormat)GetValue(DateTimeFormatProperty);
            set
            {
                SetValue(DateTimeFormatProperty, value);
                // Bindings and XAML set the value through SetValue and skip this setter, so the
                // change callback below is what actually keeps the converter in step in those
                // cases.
                this.converter.DateTimeFormat = value;
            }
        }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            var editor = new DateTimePicker();
            // The picker binds directly with the column's own binding, so edits write back to the
            // same member the cell displays.
            editor.SetBinding(DateTimePicker.ValueProperty, this.DataMemberBinding);
            return editor.WrapWithGrid();
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            return this.CreateTextBlock(cell, dataItem, HorizontalAlignment.Right, true);
        }

        protected override IValueConverter GetValueConverter()
        {
            return this.converter;
        }

        private static void OnDateTimeFormatPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dateTimeColumn = (DateTimeColumn)d;
            dateTimeColumn.converter.DateTimeFormat = (DateTimeFormat)e.NewValue;

            // A refresh is skipped while the column has no grid or the grid has no rows, since
            // there are no cells to redraw.
            if (dateTimeColumn.DataControl != null && dateTimeColumn.DataControl.HasItems)
            {
                dateTimeColumn.Refresh();
            }
        }

        private sealed class DateTimeConverter : IValueConverter
        {
            private readonly DateTimeFormatter dateTimeFormatter;

            public DateTimeConverter()
            {
                this.dateTimeFormatter = DateTimeFormatter.Default;
                this.DateTimeFormat = DateTimeFormat.Default;
            }

            public DateTimeFormat DateTimeFormat { get; set; }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Null and any non-DateTime value both fall into this branch and show the
                // undefined text instead of throwing.
                if (!(value is DateTime time))
                {
                    return DateTimeFormatter.UndefinedText;
                }

                return this.dateTimeFormatter.ToString(time, this.DateTimeFormat);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Conversion is one way only; the text cells never write back, and edits go
                // through the picker's binding instead.
                throw new NotSupportedException();
            }
        }
    }
}
