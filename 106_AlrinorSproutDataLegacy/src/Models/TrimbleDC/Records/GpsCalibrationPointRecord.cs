namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
    using Legacy.Base;
    using Conversion = Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Conversion;
    using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;
    using System;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// A generic GPS calibration point or a special GPS calibration point generated during quick referencing.
    /// </summary>
    /// <remarks>
    /// For more detailed information, refer to "Trimble Data Exchange Format Reference Manual (Version 5.30), Revision A, September 2012" section A.5.7 GPS calibration point (KF) record.
    /// </remarks>
    internal sealed class GpsCalibrationPointRecord : IDcRecord
    {
        internal const string Keyword = "KF";
        private string derivationCode;
        private string destinationPointName;
        private Dimensions dimensions;
        private long recordId;
        private double residual3D;
        private double residualHorizontal;
        private double residualVertical;
        private string sourcePointName;

        /// <summary>
        /// Gets or sets the derivation code of the record. The first character is "S", which signifies that the point was derived from a control source point (KG) record and destination point (KC) record.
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
        /// Gets or sets the name of the destination control point.
        /// </summary>
        /// <remarks>
        /// Length: 0..16 (ASCII)
        /// </remarks>
        public string DestinationPointName
        {
            get { return this.destinationPointName; }
            set { this.destinationPointName = value; }
        }

        /// <summary>
        /// Gets or sets one dimension for points that only have one dimension.
        /// </summary>
        /// <remarks>
        /// For more detailed information, refer to "Trimble Data Exchange Format, Version 5.40, Technical Reference Guide, Revision A, November 2012" section A.6.3 Enumerations.
        /// </remarks>
        public Dimensions Dimensions
        {
            get { return this.dimensions;  }
            set { this.dimensions = value; }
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
        /// Gets or sets the 3-D RMS residual between the control source point (KG) record and destination point (KC) record. A value of nil shall be placed in the file if the residual is unknown.
        /// </summary>
        public double Residual3D
        {
            get { return this.residual3D; }
            set { this.residual3D = value; }
        }

        /// <summary>
        /// Gets or sets the horizontal RMS residual between the control source point (KG) record and destination point (KC) record. A value of nil shall be placed in the file if the residual is unknown.
        /// </summary>
        public double ResidualHorizontal
        {
            get { return this.residualHorizontal; }
            set { this.residualHorizontal = value; }
        }

        /// <summary>
        /// Gets or sets the vertical RMS residual between the control source point (KG) record and destination point (KC) record. A value of nil shall be placed in the file if the residual is unknown.
        /// </summary>
        public double ResidualVertical
        {
            get { return this.residualVertical; }
            set { this.residualVertical = value; }
        }

        /// <summary>
        /// Gets or sets the name of the control source point.
        /// </summary>
        /// <remarks>
        /// Length: 0..16 (ASCII)
        /// </remarks>
        public string SourcePointName
        {
            get { return this.sourcePointName; }
            set { this.sourcePointName = value; }
        }

        /// <summary>
        /// Gets or sets the type code of the record. The type code of a KF record is "KF".
        /// </summary>
        /// <remarks>
        /// For more detailed information, refer to "Trimble Data Exchange Format Reference Manual (Version 5.30), Revision A, September 2012" section A.6.6 Type codes.
        /// </remarks>
        public string TypeCode
        {
            get { return "KF"; }
        }

        /// <summary>
        /// Retrieves a new instance of <see cref="GpsCalibrationPointRecord"/> initialized with the passed value.
        /// </summary>
        /// <param name="value">The line, which has to have the right format to initialize the <see cref="GpsCalibrationPointRecord"/>.</param>
        /// <param name="currentLineNumber">The line number of the Trimble exchange file associated with the passed value.</param>
        /// <returns>A <see cref="GpsCalibrationPointRecord"/> initialized with the passed value or <c>null</c> when the passed value is not a valid <see cref="GpsCalibrationPointRecord"/>.</returns>
        public static GpsCalibrationPointRecord Parse(string value, int currentLineNumber)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // The residuals start as NaN, so a residual whose field is missing or unreadable
            // stays unknown, and ToString then leaves it blank.
            var record = new GpsCalibrationPointRecord { ResidualHorizontal = double.NaN, ResidualVertical = double.NaN, Residual3D = double.NaN };
            // RecordId takes the line number of the file, not an ID read from the line; the type
            // code in columns 0..1 is never read because TypeCode is fixed.
            record.RecordId = currentLineNumber;

            // The out variables are reused for every field, and each assignment sits inside its
            // own TryGet check, so a field that fails to read leaves the property at its previous
            // value instead of taking a stale one.
            string fieldValue;
            Dimensions enumValue;
            double doubleValue;

            // Offsets and widths follow the fixed layout: type 0..1, derivation 2..3, source
            // 4..19, destination 20..35, dimensions 36, then three 16-wide residuals at 37, 53 and
            // 69, so a full line is 85 characters.
            if (Conversion.TryGetFieldValue(value, 2, 2, out fieldValue))
            {
                record.DerivationCode = fieldValue;
            }

            if (Conversion.TryGetFieldValue(value, 4, 16, out fieldValue))
            {
                record.SourcePointName = fieldValue;
            }

            if (Conversion.TryGetFieldValue(value, 20, 16, out fieldValue))
            {
                record.DestinationPointName = fieldValue;
            }

            // Dimensions is a one-character field; a line shorter than 37 characters, or a value
            // that does not convert, keeps the default enum value.
            if (Conversion.TryGetFieldEnumValue(value, 36, 1, out enumValue))
            {
                record.Dimensions = enumValue;
            }

            if (Conversion.TryGetFieldDoubleValue(value, 37, 16, out doubleValue))
            {
                record.ResidualHorizontal = doubleValue;
            }

            if (Conversion.TryGetFieldDoubleValue(value, 53, 16, out doubleValue))
            {
                record.ResidualVertical = doubleValue;
            }

            if (Conversion.TryGetFieldDoubleValue(value, 69, 16, out doubleValue))
            {
                record.Residual3D = doubleValue;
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
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(this.TypeCode.PadRight(2));
            // Every text field is padded to its width so the columns after it land where Parse
            // expects them; a value longer than its width is not cut and would shift all later
            // fields.
            stringBuilder.Append((this.DerivationCode ?? string.Empty).PadRight(2));
            stringBuilder.Append((this.SourcePointName ?? string.Empty).PadRight(16));
            stringBuilder.Append((this.DestinationPointName ?? string.Empty).PadRight(16));
            // The enum is written as its integer with the invariant culture, which gives one
            // character only while the value stays in 0..9; anything wider would break the column
            // at 36.
            stringBuilder.Append(((int)this.Dimensions).ToString(CultureInfo.InvariantCulture));
            // A NaN residual is written as blanks padded to its width, so the values after it
            // keep their columns.
            stringBuilder.Append(double.IsNaN(this.ResidualHorizontal) ? string.Empty.PadRight(16) : Conversion.ToString(this.ResidualHorizontal, 16));
            stringBuilder.Append(double.IsNaN(this.ResidualVertical) ? string.Empty.PadRight(16) : Conversion.ToString(this.ResidualVertical, 16));
            stringBuilder.Append(double.IsNaN(this.Residual3D) ? string.Empty : Conversion.ToString(this.Residual3D, 16));
            return stringBuilder.ToString();
        }
    }
}
