using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    /// <summary>
    /// Column for plain numbers with no unit. Its text does not depend on the unit parameter, so
    /// unit changes only update the header.
    /// </summary>
    public sealed class UnitLessColumn : UnitAwareBaseColumn
    {
        public static readonly DependencyProperty PrecisionProperty = DependencyProperty.Register(nameof(Precision), typeof(int), typeof(UnitLessColumn), new PropertyMetadata(0, OnPrecisionPropertyChanged));
        public static readonly DependencyProperty EmptyValueProperty = DependencyProperty.Register(nameof(EmptyValue), typeof(double), typeof(UnitLessColumn), new PropertyMetadata(double.NaN, OnEmptyValuePropertyChanged));

        private readonly UnitLessValueConverter converter = new UnitLessValueConverter();

        public UnitLessColumn()
        {
            // Field initialisers run before the constructor, so the converter gets the default
            // EmptyValue here. Later changes reach it through the property callback.
            converter.EmptyValue = EmptyValue;
        }

        /// <summary>
        /// Gets or sets the value for which the result string is empty.
        /// </summary>
        public double EmptyValue
        {
            // In cases where a view model property has type double,
            // e.g. SocsUnits.Convert.BodyStateBackground, and the only
            // sensible value is null, double.NaN should be used
            // to make the column empty.
            get { return (double)GetValue(EmptyValueProperty); }
            set { SetValue(EmptyValueProperty, value); }
        }

        /// <summary>
        /// Gets the precision of the converted string.
        /// </summary>
        public int Precision
        {
            get { return (int)GetValue(PrecisionProperty); }
            set { SetValue(PrecisionProperty, value); }
        }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            var unitTb = new UnitLessTextBox();
            SetValueBinding(unitTb);
            return unitTb.WrapWithGrid();
        }

        protected override bool CanRefresh(UnitConverterParameter newUnitConverterParameter)
        {
            // Unit changes never change the text of this column, so its cells are not redrawn.
            return false;
        }

        protected override IValueConverter GetValueConverter()
        {
            return converter;
        }

        /// <summary>
        /// Passes the new value of the "Precision" dependency property to the converter.
        /// </summary>
        /// <param name="d">The column whose property changed.</param>
        /// <param name="e">The dependency property change event data.</param>
        private static void OnPrecisionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((UnitLessColumn)d).converter.Precision = (int)e.NewValue;
        }

        /// <summary>
        /// Passes the new value of the "Empty value" dependency property to the converter.
        /// </summary>
        /// <param name="d">The column whose property changed.</param>
        /// <param name="e">The dependency property change event data.</param>
        private static void OnEmptyValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((UnitLessColumn)d).converter.EmptyValue = (double)e.NewValue;
        }

        private sealed class UnitLessValueConverter : IValueConverter
        {
            public double EmptyValue { get; set; } = double.NaN;

            /// <summary>
            /// Gets or sets the precision of the converted string.
            /// </summary>
            public int Precision { get; set; }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Null and the filter's unset marker are both shown as the NaN text.
                if ((value == null) || (value == OperatorValueFilterDescriptorBase.UnsetValue))
                {
                    return Settings.Instance.NaNText;
                }

                double dblValue = System.Convert.ToDouble(value);
                // EmptyValue NaN turns this check off. NaN values are then shown as the NaN text
                // further down anyway.
                if (!double.IsNaN(EmptyValue) && dblValue == EmptyValue)
                {
                    return Settings.Instance.NaNText;
                }

                // When Precision is 0, an int is formatted as a whole number. A double is rounded
                // to Precision decimals.
                if ((Precision == 0) && (value is int))
                {
                    return FastConvert.ToString((int)value);
                }

                return !double.IsNaN(dblValue) ? FastConvert.ToString(dblValue, Precision) : Settings.Instance.NaNText;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var strValue = value as string;
                if (string.IsNullOrEmpty(strValue))
                {
                    return OperatorValueFilterDescriptorBase.UnsetValue;
                }

                int intValue;
                // When Precision is 0, whole numbers are read back as int so an int property gets
                // the type it expects. Anything else is read as a double.
                if ((Precision == 0) && int.TryParse(strValue, NumberStyles.Integer, culture, out intValue))
                {
                    return intValue;
                }

                double dblValue;
                // Text that cannot be parsed gives the unset marker, not an exception.
                return double.TryParse(strValue, NumberStyles.Number, culture, out dblValue) ? (object)dblValue : OperatorValueFilterDescriptorBase.UnsetValue;
            }
        }
    }
}
