namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
    using Alrinor.Sprout.Data.Legacy.Base;
    using Conversion = Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Conversion;
    using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;
    using System.Text;

    /// <summary>
    ///  The projection Type Record.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records.IDcRecord" />
    internal class ProjectionRecord : IDcRecord
    {
        internal const string Keyword = "82";
        /// <summary>
        /// The derivation code
        /// </summary>
        private string derivationCode;

        /// <summary>
        /// The latitude
        /// </summary>
        private double latitude = double.NaN;

        /// <summary>
        /// The longitude
        /// </summary>
        private double longitude = double.NaN;

        /// <summary>
        /// The orientation 1
        /// </summary>
        private double orientation1 = double.NaN;

        /// <summary>
        /// The orientation 2
        /// </summary>
        private double orientation2 = double.NaN;

        /// <summary>
        /// The origin east
        /// </summary>
        private double originEast = double.NaN;

        /// <summary>
        /// The origin elevation
        /// </summary>
        private double originElevation = double.NaN;

        /// <summary>
        /// The origin height
        /// </summary>
        private double originHeight = double.NaN;

        /// <summary>
        /// The origin north
        /// </summary>
        private double originNorth = double.NaN;

        /// <summary>
        /// The record identifier
        /// </summary>
        private long recordId;

        /// <summary>
        /// The scale factor
        /// </summary>
        private double scaleFactor = 1d;

        /// <summary>
        /// The type
        /// </summary>
        private ProjectionType type = ProjectionType.None;

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>
        /// The code.
        /// </value>
        public string DerivationCode
        {
            get
            {
                return this.derivationCode;
            }

            set
            {
                this.derivationCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        /// <value>
        /// The latitude.
        /// </value>
        public double Latitude
        {
            get
            {
                return this.latitude;
            }

            set
            {
                this.latitude = value;
            }
        }

        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        /// <value>
        /// The longitude.
        /// </value>
        public double Longitude
        {
            get
            {
                return this.longitude;
            }

            set
            {
                this.longitude = value;
            }
        }

        /// <summary>
        /// Gets or sets the orientation1.
        /// </summary>
        /// <value>
        /// The orientation1.
        /// </value>
        public double Orientation1
        {
            get
            {
                return this.orientation1;
            }

            set
            {
                this.orientation1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the orientation2.
        /// </summary>
        /// <value>
        /// The orientation2.
        /// </value>
        public double Orientation2
        {
            get
            {
                return this.orientation2;
            }

            set
            {
                this.orientation2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the origin east.
        /// </summary>
        /// <value>
        /// The origin east.
        /// </value>
        public double OriginEast
        {
            get
            {
                return this.originEast;
            }

            set
            {
                this.originEast = value;
            }
        }

        /// <summary>
        /// Gets or sets the origin elevation.
        /// </summary>
        /// <value>
        /// The origin elevation.
        /// </value>
        public double OriginElevation
        {
            get
            {
                return this.originElevation;
            }

            set
            {
                this.originElevation = value;
            }
        }

        /// <summary>
        /// Gets or sets the origin height.
        /// </summary>
        /// <value>
        /// The origin height.
        /// </value>
        public double OriginHeight
        {
            get
            {
                return this.originHeight;
            }

            set
            {
                this.originHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the origin north.
        /// </summary>
        /// <value>
        /// The origin north.
        /// </value>
        public double OriginNorth
        {
            get
            {
                return this.originNorth;
            }

            set
            {
                this.originNorth = value;
            }
        }

        /// <summary>
        /// Gets or sets the record identifier.
        /// </summary>
        /// <value>
        /// The record identifier.
        /// </value>
        public long RecordId
        {
            get
            {
                return this.recordId;
            }

            set
            {
                this.recordId = value;
            }
        }

        /// <summary>
        /// Gets or sets the scale factor.
        /// </summary>
        /// <value>
        /// The scale factor.
        /// </value>
        public double ScaleFactor
        {
            get
            {
                return this.scaleFactor;
            }

            set
            {
                this.scaleFactor = value;
            }
        }

        /// <summary>
        /// Gets or sets the Projection Type.
        /// </summary>
        /// <value>
        /// Projection Type.
        /// </value>
        public ProjectionType Type
        {
            get
            {
                return this.type;
            }

            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Gets the type identifier.
        /// </summary>
        /// <value>
        /// The type identifier.
        /// </value>
        public virtual string TypeCode
        {
            get
            {
                // The code is resolved through Translate at each access rather than being stored.
                // A derived record may override it to write a different code in the first two
                // columns.
                return this.Translate("0x1554");
            }
        }

        /// <summary>
        /// Parses the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="currentLineNumber">The line number</param>
        /// <returns>Returns the BaseRecord </returns>
        public static ProjectionRecord Parse(string value, int currentLineNumber)
        {
            // A null or empty line yields no record rather than an empty one, so callers must
            // handle a null result.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // Every field is optional. A field that is missing or fails to convert keeps its
            // default, which is NaN for the numbers, None for the type and null for the derivation
            // code. A truncated line therefore still parses, with its trailing fields left unset.
            var record = new ProjectionRecord();

            // RecordId is set to the line's position in the file, not to a value read from the
            // line.
            record.RecordId = currentLineNumber;
            // The derivation code sits at columns 2–3, straight after the two-character type code
            // that ToString writes first.
            if (Conversion.TryGetFieldValue(value, 2, 2, out string derivationCode))
            {
                record.DerivationCode = derivationCode;
            }

            // The projection type is a single character at column 4. The numeric fields start
            // right after it.
            if (Conversion.TryGetFieldValue(value, 4, 1, out string projectionTypeStr))
            {
                record.Type = Conversion.ToProjectionType(projectionTypeStr);
            }

            // The numeric fields are back to back, each 16 wide, so each start is the previous one
            // plus 16: 5, 21, 37, 53, 69, 85, 101, 117, 133. The last field ends at column 148.
            // Reordering or resizing one field shifts all the fields after it.
            if (Conversion.TryGetFieldDoubleValue(value, 5, 16, out double latitude))
            {
                record.Latitude = latitude;
            }

            if (Conversion.TryGetFieldDoubleValue(value, 21, 16, out double longitude))
            {
                record.Longitude = longitude;
            }

            if (Conversion.TryGetFieldDoubleValue(value, 37, 16, out double originHeight))
            {
                record.OriginHeight = originHeight;
            }

            if (Conversion.TryGetFieldDoubleValue(
                value,
                53,
                16,
                out double originNorth))
            {
                record.OriginNorth = originNorth;
            }

            if (Conversion.TryGetFieldDoubleValue(value, 69, 16, out double originEast))
            {
                record.OriginEast = originEast;
            }

            if (Conversion.TryGetFieldDoubleValue(
                value,
                85,
                16,
                out double originElevation))
            {
                record.OriginElevation = originElevation;
            }

            // The scale factor is the only number not defaulting to NaN. A line without a readable
            // scale factor keeps 1, so it is written back as 1 rather than 0.
            if (Conversion.TryGetFieldDoubleValue(
                value,
                101,
                16,
                out double scaleFactor))
            {
                record.ScaleFactor = scaleFactor;
            }

            if (Conversion.TryGetFieldDoubleValue(
                value,
                117,
                16,
                out double orientation1))
            {
                record.Orientation1 = orientation1;
            }

            if (Conversion.TryGetFieldDoubleValue(
                value,
                133,
                16,
                out double orientation2))
            {
                record.Orientation2 = orientation2;
            }

            return record;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The output follows the same column order that Parse reads: type code, derivation
            // code, projection type, then the nine numbers. Parse and this method must be changed
            // together.
            StringBuilder sb = new StringBuilder();

            // The type code is padded to two characters so the derivation code lands at column 2.
            sb.Append(this.TypeCode.PadRight(2));
            // A null derivation code is written as two spaces, keeping the projection type at
            // column 4.
            sb.Append((this.DerivationCode ?? string.Empty).PadRight(2));
            sb.Append(Conversion.ToString(this.Type));
            // Unset (NaN) numbers are written as "0", padded to the field's 16 columns so the later
            // fields stay where Parse reads them. A value that was missing when read is therefore
            // reloaded as zero, not as unset.
            sb.Append(double.IsNaN(this.Latitude) ? "0".PadLeft(16) : Conversion.ToString(this.Latitude, 16));
            sb.Append(double.IsNaN(this.Longitude) ? "0".PadLeft(16) : Conversion.ToString(this.Longitude, 16));
            sb.Append(double.IsNaN(this.OriginHeight) ? "0".PadLeft(16) : Conversion.ToString(this.OriginHeight, 16));
            sb.Append(double.IsNaN(this.OriginNorth) ? "0".PadLeft(16) : Conversion.ToString(this.OriginNorth, 16));
            sb.Append(double.IsNaN(this.OriginEast) ? "0".PadLeft(16) : Conversion.ToString(this.OriginEast, 16));
            sb.Append(double.IsNaN(this.OriginElevation) ? "0".PadLeft(16) : Conversion.ToString(this.OriginElevation, 16));
            // Because the scale factor defaults to 1, this branch only writes "0" when NaN was
            // assigned explicitly.
            sb.Append(double.IsNaN(this.ScaleFactor) ? "0".PadLeft(16) : Conversion.ToString(this.ScaleFactor, 16));
            sb.Append(double.IsNaN(this.Orientation1) ? "0".PadLeft(16) : Conversion.ToString(this.Orientation1, 16));
            sb.Append(double.IsNaN(this.Orientation2) ? "0".PadLeft(16) : Conversion.ToString(this.Orientation2, 16));

            return sb.ToString();
        }
    }
}
