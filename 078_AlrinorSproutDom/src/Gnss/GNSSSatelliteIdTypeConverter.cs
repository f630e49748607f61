namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Handles type conversion for the <see cref="GNSSSatelliteId"/>-type.
    /// </summary>
    public sealed class GNSSSatelliteIdTypeConverter : TypeConverter
    {
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="Type"/> that represents the type you want to convert from.</param>
        /// <returns>True if this converter can perform the conversion; otherwise, false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only strings are accepted here; any other source type is left to the base converter,
            // which by default rejects it.
            return sourceType == typeof(string) ? true : base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="Object"/> to convert.</param>
        /// <returns>An <see cref="Object"/> that represents the converted value.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A non-string value, including null, yields null here and falls through to the base
            // converter, which raises a NotSupportedException for it.
            var gnssSatelliteId = value as string;

            // Parsing rules and errors for the text are those of the GNSSSatelliteId string
            // constructor; this converter adds no checks of its own.
            return gnssSatelliteId != null ? new GNSSSatelliteId(gnssSatelliteId) : base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/>. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The <see cref="Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="Type"/> to convert the value parameter to.</param>
        /// <returns>An <see cref="Object"/> that represents the converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // The direct cast throws for a null value or any other type instead of deferring
                // to the base converter, so callers must pass a GNSSSatelliteId when asking for a
                // string.
                var gnssSatelliteId = (GNSSSatelliteId)value;

                return gnssSatelliteId.ToString();
            }

            // Destination types other than string are left to the base converter.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
