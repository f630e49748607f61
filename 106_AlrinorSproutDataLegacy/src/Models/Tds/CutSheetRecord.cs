namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// This class represents a Cut record in a Cut Sheet.
    /// </summary>
    [CLSCompliant(false)]
    internal sealed class CutSheetRecord
    {
        #region Fields

        /// <summary>
        /// The elevation.
        /// </summary>
        private double elevation = double.NaN;

        /// <summary>
        /// The grade.
        /// </summary>
        private double grade = double.NaN;

        /// <summary>
        /// The offset direction.
        /// </summary>
        private OffsetDirection offsetDirection;

        /// <summary>
        /// The offset length.
        /// </summary>
        private double offsetLength = double.NaN;

        /// <summary>
        /// The PointID
        /// </summary>
        private string pointNumber;

        /// <summary>
        /// The station.
        /// </summary>
        private double station = double.NaN;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the cut elevation.
        /// </summary>
        public double Elevation
        {
            get
            {
                return elevation;
            }

            private set
            {
                elevation = value;
            }
        }

        /// <summary>
        /// Gets the cut grade.
        /// </summary>
        public double Grade
        {
            get
            {
                return grade;
            }

            private set
            {
                grade = value;
            }
        }

        /// <summary>
        /// Gets the offset direction.
        /// </summary>
        public OffsetDirection OffsetDirection
        {
            get
            {
                return offsetDirection;
            }

            private set
            {
                offsetDirection = value;
            }
        }

        /// <summary>
        /// Gets the offset length.
        /// </summary>
        public double OffsetLength
        {
            get
            {
                return offsetLength;
            }

            private set
            {
                offsetLength = value;
            }
        }

        /// <summary>
        /// Gets the point number.
        /// </summary>
        public string PointNumber
        {
            get
            {
                return pointNumber;
            }

            private set
            {
                pointNumber = value;
            }
        }

        /// <summary>
        /// Gets the cut station.
        /// </summary>
        public double Station
        {
            get
            {
                return station;
            }

            private set
            {
                station = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// This method parses a string into a CutSheetRecord.
        /// </summary>
        /// <param name="value">The value to parse.</param>
        /// <returns>This is the CutSheetRecord read from the string. 
        /// If the line could not be parsed, null is returned.</returns>
        public static CutSheetRecord Parse(string value)
        {
            // Check that the line is OK
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // Numeric fields start as NaN so that "not in the line" differs from a real zero, such
            // as a zero offset or zero grade.
            Dictionary<string, string> headers;
            CutSheetRecord cut;
            string temp;

            // Get the headers in the line
            headers = Conversion.GetFieldHeaders(value);
            if (headers == null)
            {
                return null;
            }

            // Create the Cut Sheet
            cut = new CutSheetRecord();
            
            // Optional field
            if (headers.TryGetValue(TdsFileFormat.Tokens.Elevation, out temp))
            {
                double reading;
                // NumberStyles.Any with the invariant culture reads "1,234.5" as 1234.5 on any
                // machine locale; a value that fails to parse leaves Elevation at NaN.
                if (double.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out reading))
                {
                    cut.Elevation = reading;
                }
            }

            // Optional field
            if (headers.TryGetValue(TdsFileFormat.Tokens.Grade, out temp))
            {
                double reading;
                if (double.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out reading))
                {
                    cut.Grade = reading;
                }
            }

            // Optional field
            if (headers.TryGetValue(TdsFileFormat.Tokens.OffsetLength, out temp))
            {
                double reading;
                if (double.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out reading))
                {
                    // OffsetLength and OffsetDirection are read separately, so a record can carry
                    // a length with the default direction or a direction with a NaN length.
                    cut.OffsetLength = reading;
                }
            }

            // Optional field
            if (headers.TryGetValue(TdsFileFormat.Tokens.Station, out temp))
            {
                double reading;
                if (double.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out reading))
                {
                    cut.Station = reading;
                }
            }

            // Optional field
            if (headers.TryGetValue(TdsFileFormat.Tokens.OffsetDirection, out temp))
            {
                int reading;
                // The direction is stored as an integer code; text that is not an integer, such as
                // a name or a decimal, is ignored.
                if (int.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out reading))
                {
                    // Enum.IsDefined rejects integers with no matching member, so a cast never
                    // yields an undefined OffsetDirection; rejected or missing values leave the
                    // enum default, the member equal to zero.
                    if (Enum.IsDefined(typeof(OffsetDirection), reading))
                    {
                        cut.OffsetDirection = (OffsetDirection)reading;
                    }
                }
            }

            // Optional field
            if (headers.TryGetValue(TdsFileFormat.Tokens.PointNumber, out temp))
            {
                // The point number is kept as text, so leading zeros and non-numeric ids are
                // preserved.
                cut.PointNumber = temp;
            }

            // Null is returned only when the line is null or empty or the headers cannot be read;
            // any line with headers yields a record, even one with every field unset.
            return cut;
        }

        #endregion
    }
}
