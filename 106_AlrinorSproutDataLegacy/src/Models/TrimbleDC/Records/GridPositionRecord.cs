namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
    using Alrinor.Sprout.Data.Legacy.Base;
    using Conversion = Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Conversion;
    using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;
    using System;
    using System.Text;

    /// <summary>
    /// Stores control points or surveyed points which the user has specified directly in grid coordinates.
    /// </summary>
    /// <remarks>
    /// For more detailed information, refer to "Trimble Data Exchange Format Reference Manual (Version 5.30), Revision A, September 2012" section A.5.8 Grid position (KP) record.
    /// </remarks>
    internal sealed class GridPositionRecord : IDcRecord
    {
        internal const string Keyword = "KP";
        private Classification classification;
        private string derivationCode;
        private double easting;
        private double elevation;
        private string featureCode;
        private GpsMethod gpsMethod;
        private double northing;
        private string pointName;
        private long recordId;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridPositionRecord"/> class with unknown coordinates.
        /// </summary>
        public GridPositionRecord()
        {
            // Coordinates start as NaN so that a field missing from the line, or one that cannot
            // be parsed, is kept as unknown and written blank by ToString instead of as 0.
            this.easting = double.NaN;
            this.elevation = double.NaN;
            this.northing = double.NaN;
        }

        /// <summary>
        /// Gets or sets an instrument's classification of its ability to measure a point; for example, whether it can look up and see a point or it must use the compass to point towards the point.
        /// </summary>
        /// <remarks>
        /// For more detailed information, refer to "Trimble Data Exchange Format Reference Manual (Version 5.30), Revision A, September 2012" section A.6.5 Classification.
        /// </remarks>
        public Classification Classification
        {
            get { return this.classification; }
            set { this.classification = value; }
        }

        /// <summary>
        /// Gets or sets the derivation code of the record. Grid position records are either blank or have a value of "M", which signifies that the position is user measured from inputting national grid coordinates.
        /// </summary>
        /// <remarks>
        /// For more detailed information, refer to "Trimble Data Exchange Format Reference Manual (Version 5.30), Revision A, September 2012" section A.6.8 Derivation codes.
        /// </remarks>
        public string DerivationCode
        {
            get { return this.derivationCode; }
            set { this.derivationCode = value; }
        }

        /// <summary>
        /// Gets the easting value for a position that has been measured using a GPS-enabled instrument.
        /// </summary>
        public double Easting
        {
            get { return this.easting; }
            set { this.easting = value; }
        }

        /// <summary>
        /// Gets the elevation value for a position that has been measured using a GPS-enabled instrument.
        /// </summary>
        public double Elevation
        {
            get { return this.elevation; }
            set { this.elevation = value; }
        }

        /// <summary>
        /// Gets or sets the alphanumeric string that names the feature being measured. This is a standard feature of the RECORDER/RECORDER II-book based programs.
        /// </summary>
        public string FeatureCode
        {
            get { return this.featureCode; }
            set { this.featureCode = value; }
        }

        /// <summary>
        /// Gets or sets the type of GPS measurement method that was used to compute the easting/northing pair and elevation.
        /// </summary>
        /// <remarks>
        /// For more detailed information, refer to "Trimble Data Exchange Format Reference Manual (Version 5.30), Revision A, September 2012" section A.6.4 GPS method.
        /// </remarks>
        public GpsMethod GpsMethod
        {
            get { return this.gpsMethod; }
            set { this.gpsMethod = value; }
        }

        /// <summary>
        /// Gets the northing value for a position that has been measured using a GPS-enabled instrument.
        /// </summary>
        public double Northing
        {
            get { return this.northing; }
            set { this.northing = value; }
        }

        /// <summary>
        /// Gets or sets the name of the point. Feature codes are stored in the Code Library, and codes begin with "05."
        /// </summary>
        /// <remarks>
        /// Length: 0..16 (UTF-8)
        /// </remarks>
        public string PointName
        {
            get { return this.pointName; }
            set { this.pointName = value; }
        }

        /// <summary>
        /// Gets or sets the file record ID number. Record ID numbers are supplied by the surveying instrument when the record is initially created. ID numbers are sequential within each file and range from 1 to 486,539,264 (1D580000 hex). For example, the first record in a file has a record ID of 1 and the tenth record has a record ID of 10.
        /// </summary>
        public long RecordId
        {
            get { return this.recordId; }
            set { this.recordId = value; }
        }

        /// <summary>
        /// Gets the type code of the record. The type code of a KP record is "KP".
        /// </summary>
        /// <remarks>
        /// For more detailed information, refer to "Trimble Data Exchange Format Reference Manual (Version 5.30), Revision A, September 2012" section A.6.6 Type codes.
        /// </remarks>
        public string TypeCode
        {
            get { return "KP"; }
        }

        /// <summary>
        /// Retrieves a new instance of <see cref="GridPositionRecord"/> initialized with the passed value.
        /// </summary>
        /// <param name="value">The line, which has to have the right format to initialize the <see cref="GridPositionRecord"/>.</param>
        /// <param name="currentLineNumber">The line number of the Trimble exchange file associated with the passed value.</param>
        /// <returns>A <see cref="GridPositionRecord"/> initialized with the passed value or <c>null</c> when the passed value is not a valid <see cref="GridPositionRecord"/>.</returns>
        public static GridPositionRecord Parse(string value, int currentLineNumber)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // Unlike the calibration record, this constructor marks the coordinates unknown before
            // parsing, so only fields that read successfully replace NaN.
            var record = new GridPositionRecord();

            string fieldValue;
            double doubleValue;

            // RecordId is the line number in the file, not an ID held in the line.
            record.RecordId = currentLineNumber;

            // Layout: type 0..1, derivation 2..3, name 4..19, northing 20..35, easting 36..51,
            // elevation 52..67, feature code 68..83, GPS method 84, classification 85, giving 86
            // characters in all.
            if (Conversion.TryGetFieldValue(value, 2, 2, out fieldValue))
            {
                record.DerivationCode = fieldValue;
            }

            if (Conversion.TryGetFieldValue(value, 4, 16, out fieldValue))
            {
                record.PointName = fieldValue;
            }

            if (Conversion.TryGetFieldDoubleValue(value, 20, 16, out doubleValue))
            {
                record.Northing = doubleValue;
            }

            if (Conversion.TryGetFieldDoubleValue(value, 36, 16, out doubleValue))
            {
                record.Easting = doubleValue;
            }

            if (Conversion.TryGetFieldDoubleValue(value, 52, 16, out doubleValue))
            {
                record.Elevation = doubleValue;
            }

            // The optional fields come after the coordinates, so a short line that ends after the
            // elevation still parses and leaves feature code, method and classification at their
            // defaults.
            if (Conversion.TryGetFieldValue(value, 68, 16, out fieldValue))
            {
                record.FeatureCode = fieldValue;
            }

            // Method and classification are single characters read as text and mapped by
            // Conversion, not parsed as numbers the way the Dimensions field is in the calibration
            // record.
            if (Conversion.TryGetFieldValue(value, 84, 1, out fieldValue))
            {
                record.GpsMethod = Conversion.ToGpsMethod(fieldValue);
            }

            if (Conversion.TryGetFieldValue(value, 85, 1, out fieldValue))
            {
                record.Classification = Conversion.ToClassification(fieldValue);
            }

            return record;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            var builder = new StringBuilder();

            // Mandatory fields
            builder.Append(this.TypeCode.PadRight(2));
            // Padding keeps every column aligned with the offsets read in Parse; text longer than
            // its width is not truncated and pushes every later field to the right.
            builder.Append((this.DerivationCode ?? string.Empty).PadRight(2));
            builder.Append((this.PointName ?? string.Empty).PadRight(16));
            // An unknown coordinate writes a blank field of the same width, so later fields keep
            // their columns and Parse reads the blank field back as unknown.
            builder.Append(double.IsNaN(this.Northing) ? string.Empty.PadRight(16) : Conversion.ToString(this.Northing, 16));
            builder.Append(double.IsNaN(this.Easting) ? string.Empty.PadRight(16) : Conversion.ToString(this.Easting, 16));
            builder.Append(double.IsNaN(this.Elevation) ? string.Empty.PadRight(16) : Conversion.ToString(this.Elevation, 16));

            // Optional fields
            builder.Append((this.FeatureCode ?? string.Empty).PadRight(16));
            // These two calls write the enum values through Conversion; the line only stays 86
            // characters wide if each call returns a single character.
            builder.Append(Conversion.ToString(this.GpsMethod));
            builder.Append(Conversion.ToString(this.Classification));

            return builder.ToString();
        }
    }
}
