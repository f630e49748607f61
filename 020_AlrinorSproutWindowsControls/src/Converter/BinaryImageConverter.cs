/*
 * Value converter that passes both directions straight to ValueConverterUtility, with every
 * argument unchanged. The interface methods are implemented explicitly, so they can only be called
 * through IValueConverter, as a binding does.
 */
using System;
using System.Windows.Data;
using Alrinor.Sprout.Windows.Controls.Resources;
using Alrinor.Sprout.Windows.Controls.Utility;

namespace Alrinor.Sprout.Windows.Controls.Converter
{
    public class BinaryImageConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        object IValueConverter.Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            return ValueConverterUtility.ConvertToStream( value, targetType, parameter, culture );
        }

        object IValueConverter.ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            return ValueConverterUtility.ConvertFromStream( value, targetType, parameter, culture );

        }

        #endregion
    }
}
