namespace Telerik.Reporting.Data
{
    #region Using Directives
    using System;
    using System.ComponentModel;
    using System.Globalization;
    #endregion

    /// <summary>
    /// Base type for object value converters.
    /// The source value should be of type String.
    /// </summary>
    internal class ObjectValueConverter : TypeConverter
    {
        /// <summary>
        /// Returns whether this converter can convert an object to the specified destination type.
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
        /// <param name="destinationType">The type you wish to convert the associated object to.</param>
        /// <returns>True if this converter can be used for converting the object to the specified type, otherwise false</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Refusing string output keeps the designer from writing the value as text through
            // this converter.
            if (typeof(string) == destinationType)
            {
                // The xml reader will be used in this case. Do NOT invoke the type converter.
                return false;
            }

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the specified source type.
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
        /// <param name="sourceType">The type you wish to convert from.</param>
        /// <returns>True if this converter can be used for converting from the specified type, otherwise false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Strings are accepted as input, and ConvertFrom hands them back as they are.
            if (typeof(string) == sourceType)
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts an object 'value', to the specified type.
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">The CultureInfo used for conversion.</param>
        /// <param name="value">The object to convert.</param>
        /// <returns>If conversion was successful the converted object, otherwise an exception.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A string comes back unchanged rather than being parsed, and a null value throws here
            // before any type test.
            if (value.GetType() == typeof(string))
            {
                // The xml reader will be used in this case. Do NOT invoke the type converter.
                return value;
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
