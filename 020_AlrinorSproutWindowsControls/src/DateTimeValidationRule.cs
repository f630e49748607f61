/*
 * Checks a bound DateTime value against optional inclusive lower and upper limits, returning a
 * failed ValidationResult with a culture-formatted message from the resource strings when a limit
 * is crossed. Which message is used depends on which limits are set: both, only the minimum, or
 * only the maximum.
 */
namespace Alrinor.Sprout.Windows.Controls
{
    using System;
    using System.Globalization;
    using Properties;
    using System.Windows.Controls;

    /// <summary>
    /// Validation rule for <see cref="DateTime"/> values against minimum and maximum <see cref="DateTime"/> values.
    /// </summary>
    public class DateTimeValidationRule : ValidationRule
    {
        /// <summary>
        /// Null means no lower limit; with MaxDateTime also null, every value passes.
        /// </summary>
        private DateTime? minDateTime;

        private DateTime? maxDateTime;

        /// <summary> Gets or sets the minimum <see cref="DateTime"/> value. </summary>
        public DateTime? MinDateTime { get => minDateTime; set => minDateTime = value; }

        /// <summary> Gets or sets the maximum <see cref="DateTime"/> value. </summary>
        public DateTime? MaxDateTime { get => maxDateTime; set => maxDateTime = value; }

        /// <inheritdoc />
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Any value that is not a DateTime, including null, is checked as DateTime.MinValue,
            // so it fails whenever a minimum is set and passes a maximum-only check.
            DateTime dateTimeValue = DateTime.MinValue;

            if (value is DateTime)
            {
                dateTimeValue = (DateTime)value;
            }

            if (minDateTime.HasValue && maxDateTime.HasValue)
            {
                // Comparisons are strict, so a value equal to either limit is valid.
                if (minDateTime.Value > dateTimeValue || dateTimeValue > maxDateTime.Value)
                {
                    return new ValidationResult(
                        false,
                        string.Format(cultureInfo, Resources.ValidationRange, minDateTime, maxDateTime));
                }
            }
            else if (minDateTime.HasValue)
            {
                if (minDateTime.Value > dateTimeValue)
                {
                    return new ValidationResult(
                        false,
                        string.Format(cultureInfo, Resources.ValidationMin, minDateTime));
                }
            }
            else if (maxDateTime.HasValue)
            {
                if (dateTimeValue > maxDateTime.Value)
                {
                    return new ValidationResult(
                        false,
                        string.Format(cultureInfo, Resources.ValidationMax, maxDateTime));
                }
            }

            return new ValidationResult(true, null);
        }
    }
}
