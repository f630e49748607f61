/*
 * Shows a missing data source as the text "(none)" when converted to a string; all other
 * conversions use the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Telerik.Reporting
{
    internal class DataSourceConverter : TypeConverter
    {
        #region Types

        public override object ConvertTo(
            ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only a null value converted to string is handled specially.
            if (typeof(string) == destinationType && value == null)
            {
                return "(none)";
            }
            else
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        #endregion
    }
}
