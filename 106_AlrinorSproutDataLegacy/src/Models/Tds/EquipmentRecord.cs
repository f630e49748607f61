using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Contains the contents of a Tds Equipment Record.
    /// </summary>
    internal sealed class EquipmentRecord
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EquipmentRecord"/> class.
        /// </summary>
        public EquipmentRecord()
        {
            // NaN marks an offset that was absent or unreadable. Test it with double.IsNaN,
            // because NaN never equals anything, itself included, so an == check against NaN is
            // always false.
            HorizontalOffset = double.NaN;
            TapeAdjustment = double.NaN;
            VerticalOffset = double.NaN;
        }

        /// <summary>
        /// Gets the antenna index.
        /// </summary>
        public string AntennaIndex
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the antenna number.
        /// </summary>
        public string AntennaNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the antenna serial number.
        /// </summary>
        public string AntennaSerialNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the antenna type.
        /// </summary>
        public string AntennaType
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the derivation code.
        /// </summary>
        public DerivationCode DerivationCode
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the horizontal offset.
        /// </summary>
        public double HorizontalOffset
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the receiver serial number.
        /// </summary>
        public string RxSerialNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the receiver type.
        /// </summary>
        public string RxType
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the tape adjustment.
        /// </summary>
        public double TapeAdjustment
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the vertical offset.
        /// </summary>
        public double VerticalOffset
        {
            get;
            private set;
        }

        /// <summary>
        /// Parses the <see cref="EquipmentRecord"/> value.
        /// </summary>
        /// <param name="value">The <see cref="EquipmentRecord"/> string value.</param>
        /// <returns>The <see cref="EquipmentRecord"/> instance.</returns>
        public static EquipmentRecord Parse(string value)
        {
            var fields = default(Dictionary<string, string>);

            var result = default(EquipmentRecord);

            // Null or empty input returns null rather than an empty record, so callers must handle
            // a null result.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // If the field lookup gives null, the result stays null and is returned. Otherwise a
            // record is always created, even when none of the known headers are present.
            if ((fields = Conversion.GetFieldHeaders(value)) != null)
            {
                result = new EquipmentRecord();

                // A text field whose header is missing stays null. A header that is present but
                // empty keeps its value exactly as given.
                if (fields.TryGetValue(FieldHeader.AntennaType, out var svalue) == true)
                {
                    result.AntennaType = svalue;
                }

                if (fields.TryGetValue(FieldHeader.DerivationCode, out svalue) == true)
                {
                    // If the derivation code can't be converted, DerivationCode stays at the
                    // enum's default value. That value is indistinguishable from a code that was
                    // read and equals the default.
                    if (Conversion.ToDerivationCode(svalue, out var derivedcode) == true)
                    {
                        result.DerivationCode = derivedcode;
                    }
                }

                if (fields.TryGetValue(FieldHeader.RxSerialNumber, out svalue) == true)
                {
                    result.RxSerialNumber = svalue;
                }

                if (fields.TryGetValue(FieldHeader.RxType, out svalue) == true)
                {
                    result.RxType = svalue;
                }

                if (fields.TryGetValue(FieldHeader.Antenna, out svalue) == true)
                {
                    result.AntennaNumber = svalue;
                }

                if (fields.TryGetValue(FieldHeader.AntennaIndex, out svalue) == true)
                {
                    result.AntennaIndex = svalue;
                }

                if (fields.TryGetValue(FieldHeader.AntennaSerialNumber, out svalue) == true)
                {
                    result.AntennaSerialNumber = svalue;
                }

                // A value that is missing or fails to parse leaves the NaN set in the constructor,
                // so the offset is never silently zero.
                if (fields.TryGetValue(FieldHeader.TapeAdjustment, out svalue) == true)
                {
                    // NumberStyles.Any with the invariant culture reads "1,234.5" as 1234.5
                    // whatever the thread culture is. It also accepts exponents and parentheses,
                    // so "(0.25)" reads as -0.25.
                    if (double.TryParse(svalue, NumberStyles.Any, CultureInfo.InvariantCulture, out var dvalue) == true)
                    {
                        result.TapeAdjustment = dvalue;
                    }
                }

                if (fields.TryGetValue(FieldHeader.VerticalOffset, out svalue) == true)
                {
                    if (double.TryParse(svalue, NumberStyles.Any, CultureInfo.InvariantCulture, out var dvalue) == true)
                    {
                        result.VerticalOffset = dvalue;
                    }
                }

                if (fields.TryGetValue(FieldHeader.HorizontalOffset, out svalue) == true)
                {
                    if (double.TryParse(svalue, NumberStyles.Any, CultureInfo.InvariantCulture, out var dvalue) == true)
                    {
                        result.HorizontalOffset = dvalue;
                    }
                }
            }

            return result;
        }
    }
}
