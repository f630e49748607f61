/*
 * Provides a display-only grid column for TimeSpan values, shown as right-aligned text through a
 * per-column converter that delegates to TimeSpanFormatter. TimeSpanFormat and ShowZeroAsUndefined
 * are copied into the converter both by their CLR setters and by their change callbacks. The
 * callbacks also refresh the column when it already shows items. CreateCellEditElement throws, so
 * the column must not enter edit mode.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Windows.Controls.Converters;
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using global::Telerik.Windows.Controls.GridView;

    public sealed class TimeSpanColumn : ConverterBaseColumn
    {
        /// <summary>
        /// Defaults to TimeSpanFormat.Default, the same value the converter's constructor sets, so
        /// the two agree before any change.
        /// </summary>
        public static readonly DependencyProperty TimeSpanFormatProperty = DependencyProperty.Register(
            nameof(TimeSpanFormat),
            typeof(TimeSpanFormat),
            typeof(TimeSpanColumn),
            new PropertyMetadata(
                TimeSpanFormat.Default,
                OnTimeSpanFormatPropertyChanged));

        /// <summary>
        /// Defaults to true, matching the converter's initial ShowZeroAsUndefined.
        /// </summary>
        public static readonly DependencyProperty ShowZeroAsUndefinedProperty = DependencyProperty.Register(
            nameof(ShowZeroAsUndefined),
            typeof(bool),
            typeof(TimeSpanColumn),
            new PropertyMetadata(
                true,
                OnShowZeroAsUndefinedPropertyChanged));

        /// <summary>
        /// One converter per column rather than a static one, because it carries this column's
        /// format settings.
        /// </summary>
        private readonly TimeSpanConverter converter = new TimeSpanConverter();

        public TimeSpanColumn()
        {
            // Lets filtering treat the column's values as TimeSpan.
            this.FilterMemberType = typeof(TimeSpan);
        }

        public bool ShowZeroAsUndefined
        {
            get
            {
                return (bool)this.GetValue(ShowZeroAsUndefinedProperty);
            }

            set
            {
                this.SetValue(ShowZeroAsUndefinedProperty, value);
                // Bindings and XAML set the dependency property without calling this setter; that
                // is why the change callback also updates the converter.
                this.converter.ShowZeroAsUndefined = value;
            }
        }

        /// <summary>
        /// Gets or sets the time span format.
        /// </summary>
        public TimeSpanFormat TimeSpanFormat
        {
            get
            {
                return (TimeSpanFormat)this.GetValue(TimeSpanFormatProperty);
            }

            set
            {
                this.SetValue(TimeSpanFormatProperty, value);
                this.converter.TimeSpanFormat = value;
            }
        }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            throw new NotSupportedException();
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            return this.CreateTextBlock(cell, dataItem, HorizontalAlignment.Right, true);
        }

        protected override IValueConverter GetValueConverter()
        {
            return this.converter;
        }

        private static void OnShowZeroAsUndefinedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var timeSpanColumn = (TimeSpanColumn)d;
            // The converter is updated before Refresh so that re-rendered cells use the new
            // setting.
            timeSpanColumn.converter.ShowZeroAsUndefined = (bool)e.NewValue;

            // Skips the refresh when the column has no data control or the control has no items.
            if (timeSpanColumn.DataControl != null && timeSpanColumn.DataControl.HasItems)
            {
                timeSpanColumn.Refresh();
            }
        }

        private static void OnTimeSpanFormatPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var column = (TimeSpanColumn)d;
            column.converter.TimeSpanFormat = (TimeSpanFormat)e.NewValue;

            if (column.DataControl != null && column.DataControl.HasItems)
            {
                column.Refresh();
            }
        }

        private sealed class TimeSpanConverter : IValueConverter
        {
            private readonly TimeSpanFormatter timeSpanFormatter;

            /// <summary>
            /// The getter is private: only the column writes this value and only Convert reads it.
            /// </summary>
            public bool ShowZeroAsUndefined { private get; set; } = true;

            public TimeSpanConverter()
            {
                this.timeSpanFormatter = TimeSpanFormatter.Default;
                this.TimeSpanFormat = TimeSpanFormat.Default;
            }

            public TimeSpanFormat TimeSpanFormat { private get; set; }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Null or any non-TimeSpan value shows the formatter's undefined text. Otherwise
                // the current format and zero flag are passed to the formatter.
                return !(value is TimeSpan timeSpan)
                    ? TimeSpanFormatter.UndefinedText
                    : this.timeSpanFormatter.ToString(timeSpan, this.TimeSpanFormat, this.ShowZeroAsUndefined);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // The converter is one-way; no text is parsed back.
                throw new NotSupportedException();
            }
        }
    }
}
