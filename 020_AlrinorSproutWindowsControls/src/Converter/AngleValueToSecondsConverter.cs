using System;
using System.Windows.Data;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Controls.Converter
{
    /// <summary>
    /// Converts an <see cref="AngleValue"/> to seconds for a given angular unit.
    /// </summary>
    /// <remarks>
    /// The converter always needs a <see cref="AngleValueViewModel"/> and a <see cref="AngularUnit"/> in the parameter.
    /// </remarks>
    public partial class AngleValueToSecondsConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            AngularUnit unit;
            // A plain double skips the parameter and is always treated as degrees.
            if (value is double) 
                return GetCorrespondingAngleValue((double) value, AngularUnit.DecimalDegrees).Seconds.ToString("F1");
            
            // Anything else must be an AngleValueViewModel with a unit parameter, otherwise
            // conversion fails.
            if (!(value is AngleValueViewModel) || parameter == null)
                throw new InvalidOperationException("Cannot convert an object to AngleValue; the object has to be a AngleValue or the parameter a double.");

            // A number from XAML may arrive as a double; it is truncated to the int behind the
            // AngularUnit, so 2.7 picks unit 2.
            if (parameter is double)
                 unit = (AngularUnit)(int)(double) parameter;
            else
                unit = (AngularUnit)(int)parameter;

            // Only the seconds part is shown, with one decimal in the current culture, for example
            // "12.5".
            return GetCorrespondingAngleValue(((AngleValueViewModel) value).Value, unit).Seconds.ToString("F1");
        }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // An empty target value clears the source.
            if (value == null)
                return null;

            AngularUnit unit;

            // The unit is read before the type check, so a missing parameter throws even for
            // numeric input.
            if (parameter is double)
                unit = (AngularUnit)(int)(double) parameter;
            else
                unit = (AngularUnit)(int)parameter;

            // Integers and floats count as degrees and ignore the unit; a double is not matched
            // here and fails the string cast below.
            if (value is int || value is float)
                return GetCorrespondingAngleValue(System.Convert.ToDouble(value), AngularUnit.DecimalDegrees);

            // Parsing uses the current culture, so the decimal separator must match it.
            var parsed = double.Parse((string)value); 

            // The entered seconds become the chosen unit by dividing by 3600, for example 36
            // seconds gives 0.01.
            return GetCorrespondingAngleValue(parsed/60.0/60.0, unit);
		}
	}
}
