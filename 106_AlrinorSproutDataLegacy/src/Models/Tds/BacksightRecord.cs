namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// This class represents a Backsight record in a Cut Sheet.
    /// </summary>
    [CLSCompliant(false)]
    internal sealed class BacksightRecord
    {
        #region Fields

        /// <summary>
        /// The back circle reading.
        /// </summary>
        private double backCircle = double.NaN;

        /// <summary>
        /// The back point.
        /// </summary>
        private string back;

        /// <summary>
        /// The backsight reading.
        /// </summary>
        private double backsight = double.NaN;

        /// <summary>
        /// The occupy point
        /// </summary>
        private string occupyPoint;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the back circle reading.
        /// </summary>
        public double BackCircle
        {
            get
            {
                return this.backCircle;
            }

            private set
            {
                this.backCircle = value;
            }
        }

        /// <summary>
        /// Gets the back point id.
        /// </summary>
        public string BackPoint 
        {
            get
            {
                return this.back;
            }

            private set 
            {
                this.back = value;    
            }
        }

        /// <summary>
        /// Gets the backsight reading.
        /// </summary>
        public double Backsight
        {
            get
            {
                return this.backsight;
            }

            private set
            {
                this.backsight = value;
            }
        }

        /// <summary>
        /// Gets the occupy point.
        /// </summary>
        public string OccupyPoint
        {
            get { 
                return this.occupyPoint; 
            }

            private set 
            {
                this.occupyPoint = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This method parses a string into a BacksightRecord.
        /// </summary>
        /// <param name="value">The value to parse.</param>
        /// <returns>This is the BacksightRecord read from the string. 
        /// If the line could not be parsed, null is returned.</returns>
        public static BacksightRecord Parse(string value)
        {
            // Each field is optional and read independently; a record is returned even when none
            // of them are present.
            Dictionary<string, string> fieldHeaders;
            BacksightRecord record;
            string back;
            string temp;

            // Check that the line is OK
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // Get the headers in the line
            fieldHeaders = Conversion.GetFieldHeaders(value);
            if (fieldHeaders == null)
            {
                return null;
            }

            // Create the BacksightRecord
            record = new BacksightRecord();

            // Optional
            if (fieldHeaders.TryGetValue(TdsFileFormat.Tokens.OccupyPoint, out back))
            {
                // The same local is reused for the occupy and back point lookups; TryGetValue
                // resets it, so a missing back point does not inherit the occupy point.
                record.OccupyPoint = back;
            }

            // Optional
            if (fieldHeaders.TryGetValue(TdsFileFormat.Tokens.Back, out back))
            {
                record.BackPoint = back;
            }

            // Optional; an unreadable value is skipped
            if (fieldHeaders.TryGetValue(TdsFileFormat.Tokens.Backsight, out temp))
            {
                double reading;
                // NumberStyles.Any with the invariant culture means a dot is always the decimal
                // separator whatever the machine locale, and thousands separators, signs and
                // exponents are accepted.
                if (double.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out reading))
                {
                    // If the text does not parse, Backsight keeps its NaN default, so callers must
                    // test with double.IsNaN rather than compare to zero.
                    record.Backsight = reading;
                }
            }
            
            // Optional; an unreadable value is skipped
            if (fieldHeaders.TryGetValue(TdsFileFormat.Tokens.BackCircle1, out temp))
            {
                double reading;
                if (double.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out reading))
                {
                    // An unreadable circle reading leaves BackCircle as NaN, the same marker as a
                    // missing one, so the two cases cannot be told apart.
                    record.BackCircle = reading;
                }
            }

            // Null here means only a null or empty line or unreadable headers.
            return record;
        }

        #endregion
    }
}
