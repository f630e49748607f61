/*
 * Turns setting values into text and back with the type's component-model converter under the
 * invariant culture, so stored text reads the same on every locale. Null passes through as null in
 * both directions.
 */
namespace Alrinor.Sprout.Configuration.ConverT
{
    using System;
    using System.ComponentModel;
    using System.Globalization;

    /// <summary>
    /// Converts values from and to their culture-independent text through the type's
    /// <see cref="TypeConverter"/>.
    /// </summary>
    public sealed class InvariantStringConverter
    {
        public object FromString(string value, Type type)
        {
            if (value == null)
            {
                return null;
            }

            // A string target returns the text as given, with no converter round trip.
            return type == typeof(string) ? value : TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
        }

        public string ToString(object value, Type type)
        {
            if (value == null)
            {
                return null;
            }

            // Any string value is returned as it is, whatever type is passed.
            return value as string ?? TypeDescriptor.GetConverter(type).ConvertToString(null, CultureInfo.InvariantCulture, value);
        }
    }
}
