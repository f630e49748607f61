/*
 * An IValueConverter that pipes a value through the Converters collection in order, each output
 * becoming the next converter's input. The same target type, parameter and culture are passed to
 * every step. An empty chain returns the value unchanged, and converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Alrinor.Sprout.Windows
{
    [ContentProperty("Converters")]
    [ContentWrapper(typeof(ValueConverterCollection))]
    public class ConverterChain : IValueConverter
    {
        private ValueConverterCollection converters;

        public ValueConverterCollection Converters
        {
            get
            {
                // Created on first read, so XAML content can be added to the collection without
                // setting it first.
                if (converters == null)
                {
                    converters = new ValueConverterCollection();
                }

                return converters;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            foreach (IValueConverter converter in Converters)
            {
                value = converter.Convert(value, targetType, parameter, culture);
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
