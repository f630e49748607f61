/*
 * Wraps a delegate as a WPF multi-value converter. Both constructors store a two-argument
 * function, Convert passes it the bound values and the binding parameter, and the target type and
 * culture are never used.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// A one-way multi-value converter that builds a command parameter from the bound values
    /// through the given function; converting back is not supported.
    /// </summary>
    public sealed class GenericOneWayConverter : IMultiValueConverter
    {
        private readonly Func<object[], object, object> convert;

        public GenericOneWayConverter(Func<object[], object> convert)
        {
            if (convert == null)
            {
                throw new ArgumentNullException("convert");
            }

            // The one-argument form is adapted by discarding the binding parameter, so Convert has
            // a single call path.
            this.convert = (values, parameter) => convert(values);
        }

        public GenericOneWayConverter(Func<object[], object, object> convert)
        {
            if (convert == null)
            {
                throw new ArgumentNullException("convert");
            }

            this.convert = convert;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return this.convert(values, parameter);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Bindings that use this converter must be one-way; a two-way binding reaches this
            // line and throws.
            throw new NotSupportedException();
        }
    }
}
