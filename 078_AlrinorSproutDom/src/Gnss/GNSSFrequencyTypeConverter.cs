namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.Globalization;
    using System.ComponentModel;

    /// <summary>
    /// Type converter for the <see cref="GNSSFrequency"/> struct.
    /// </summary>
    public sealed class GNSSFrequencyTypeConverter : TypeConverter
    {
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="Type"/> that represents the type you want to convert from.</param>
        /// <returns>True if this converter can perform the conversion; otherwise, false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only strings are accepted; other source types defer to the base converter.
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
            // A non-string or null value becomes null and is handed to the base converter, which
            // rejects it.
            var gnssFrequency = value as string;

            // Null or empty strings throw ArgumentNullException from the constructor. Malformed
            // tokens do not throw; they produce a value whose IsValid is false.
            return gnssFrequency != null ? new GNSSFrequency(gnssFrequency) : base.ConvertFrom(context, culture, value);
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
                // The unboxing cast throws for null or for any type other than GNSSFrequency.
                var gnssFrequency = (GNSSFrequency)value;

                // This produces "System/Band", matching what ConvertFrom parses.
                return gnssFrequency.ToString();
            }

            // Non-string destinations are left to the base converter.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
