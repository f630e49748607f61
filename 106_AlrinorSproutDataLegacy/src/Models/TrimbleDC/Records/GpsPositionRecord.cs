using System;
using System.Text;

using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;

namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
    /// <summary>
    /// Represents a data collector GPS position (G) string record.
    /// </summary>
    internal sealed class GpsPositionRecord : IDcRecord
    {
        internal const string Keyword = "52";
        #region Private data members
        /// <summary>Classification.</summary>
        private Classification classification;

        /// <summary>Derivation Code.</summary>
        private string derivationCode;

        /// <summary>Ellipsiodal Height.</summary>
        private double elliposidalHeight = double.NaN;

        /// <summary>Feature Code.</summary>
        private string featureCode;

        /// <summary>GPS Method.</summary>
        private GpsMethod gpsMethod;

        /// <summary>Horizontal Precision.</summary>
        private double horizontalPrecision = double.NaN;

        /// <summary>Latitude.</summary>
        private double latitude = double.NaN;

        /// <summary>Longitude.</summary>
        private double longitude = double.NaN;

        /// <summary>Point Name.</summary>
        private string pointName;

        /// <summary>Internal Id used to store this record in database.</summary>
        private long recordId;

        /// <summary>Vertical Precision.</summary>
        private double verticalPrecision = double.NaN;
        #endregion

        #region Public properties
        /// <summary>
        /// Gets or sets Classification.
        /// </summary>
        public Classification Classification
        {
            get => classification;
            set => classification = value;
        }

        /// <summary> Gets or sets Derivation Code </summary>
        public string DerivationCode
        {
            get => derivationCode;
            set => derivationCode = value;
        }

        /// <summary> Gets or sets Ellipsiodal Height </summary>
        public double EllipsoidalHeight
        {
            get => elliposidalHeight;
            set => elliposidalHeight = value;
        }

        /// <summary> Gets or sets Feature Code </summary>
        public string FeatureCode
        {
            get => featureCode;
            set => featureCode = value;
        }

        /// <summary> Gets or sets GPS Method </summary>
        public GpsMethod GpsMethod
        {
            get => gpsMethod;
            set => gpsMethod = value;
        }

        /// <summary> Gets or sets Horizontal Precision </summary>
        public double HorizontalPrecision
        {
            get => horizontalPrecision;
            set => horizontalPrecision = value;
        }

        /// <summary> Gets or sets Latitude </summary>
        public double Latitude
        {
            get => latitude;
            set => latitude = value;
        }

        /// <summary> Gets or sets Longitude </summary>
        public double Longitude
        {
            get => longitude;
            set => longitude = value;
        }

        /// <summary> Gets or sets Point Name </summary>
        public string PointName
        {
            get => pointName;
            set => pointName = value;
        }

        /// <summary>
        /// Gets and sets the internal record id used to store this record in database.
        /// </summary>
        public long RecordId
        {
            get => recordId;
            set => recordId = value;
        }

        /// <summary> Gets Type Code </summary>
        public string TypeCode => Keyword;

        /// <summary> Gets or sets Vertical Precision </summary>
        public double VerticalPrecision
        {
            get => verticalPrecision;
            set => verticalPrecision = value;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Parses the specified string representation of a GPS position record to its equivalent object representation.
        /// </summary>
        /// <param name="value">A string that represents a valid GPS position record.</param>
        /// <param name="currentLineNumber">A one based line number of the input worksheet that corresponds
        /// to the specified string parameter for reference during parsing.</param>
        /// <returns>Returns equivalent object representation of the string passed as 'value'.</returns>
        public static GpsPositionRecord Parse(string value, int currentLineNumber)
        {
            // Check the input string's validity
            if (string.IsNullOrEmpty(value))
            {
                // A null or empty line yields no record rather than an exception, so callers must
                // check for null.
                return null;
            }

            // Parse individual parts of the string and create a new object from it.
            var gpsRecord = new GpsPositionRecord
                                {
                                    RecordId = currentLineNumber
                                };

            // Retrieve basic info
            if (Conversion.TryGetFieldValue(value, 2, 2, out string derivationCode))
            {
                // Each field is read on its own. A field that cannot be read leaves its default:
                // null for strings and NaN for the numeric fields.
                gpsRecord.DerivationCode = derivationCode;
            }

            // Retrieve point id
            if (Conversion.TryGetFieldValue(value, 4, 16, out string pointName))
            {
                // The point name sits at offset 4 and is 16 wide. Each numeric field that follows
                // is also 16 wide, starting at 20, 36 and 52.
                gpsRecord.PointName = pointName;
            }

            // Retrieve other fields
            if (Conversion.TryGetFieldDoubleValue(value, 20, 16, out double latitude))
            {
                gpsRecord.Latitude = latitude;
            }

            if (Conversion.TryGetFieldDoubleValue(value, 36, 16, out double longitude))
            {
                gpsRecord.Longitude = longitude;
            }

            if (Conversion.TryGetFieldDoubleValue(value, 52, 16, out double ellipsHeight))
            {
                gpsRecord.EllipsoidalHeight = ellipsHeight;
            }

            // The feature code spans offsets 68 to 83. The two single-character fields for method
            // and classification follow at 84 and 85.
            if (Conversion.TryGetFieldValue(value, 68, 16, out string featureCode))
            {
                gpsRecord.FeatureCode = featureCode;
            }

            if (Conversion.TryGetFieldValue(value, 84, 1, out string gpsMethodString))
            {
                // The method is kept only when the character can be read. Otherwise GpsMethod
                // keeps its enum default.
                gpsRecord.GpsMethod = Conversion.ToGpsMethod(gpsMethodString);
            }

            if (Conversion.TryGetFieldValue(value, 85, 1, out string classificationString))
            {
                // The classification is kept only when the character can be read. Otherwise
                // Classification keeps its enum default.
                gpsRecord.Classification = Conversion.ToClassification(classificationString);
            }

            // The precisions occupy offsets 86 and 102, so a complete line runs to 118 characters.
            if (Conversion.TryGetFieldDoubleValue(value, 86, 16, out double horizontalPrecision))
            {
                gpsRecord.HorizontalPrecision = horizontalPrecision;
            }

            if (Conversion.TryGetFieldDoubleValue(value, 102, 16, out double verticalPrecision))
            {
                gpsRecord.VerticalPrecision = verticalPrecision;
            }

            // The record is returned even when some fields failed to parse. Callers can find unset
            // numbers with double.IsNaN.
            return gpsRecord;
        }

        /// <summary>
        /// Returns the string representation of this record object.
        /// </summary>
        /// <returns>Returns the string representation of this record object.</returns>
        public override string ToString()
        {
            // Fields are appended in the same order and offsets that Parse reads them.
            var sb = new StringBuilder();

            // Basic information
            sb.Append(TypeCode.PadRight(2));
            // Null strings become blanks padded to their width, so later columns keep their
            // offsets.
            sb.Append((DerivationCode ?? string.Empty).PadRight(2));
            sb.Append((PointName ?? string.Empty).PadRight(16));

            // An unset (NaN) value is written as zero, so after a round trip through Parse it
            // reads back as zero, not NaN.
            sb.Append(Conversion.ToString(double.IsNaN(Latitude) ? 0.0 : Latitude, 16));
            sb.Append(Conversion.ToString(double.IsNaN(Longitude) ? 0.0 : Longitude, 16));
            sb.Append(Conversion.ToString(double.IsNaN(EllipsoidalHeight) ? 0.0 : EllipsoidalHeight, 16));
            sb.Append((FeatureCode ?? string.Empty).PadRight(16));
            // The method and classification each occupy one column, matching the one-character
            // fields that Parse reads at 84 and 85.
            sb.Append(Conversion.ToString(GpsMethod));
            sb.Append(Conversion.ToString(Classification));
            // An unset precision, like the coordinates, is written as zero instead of NaN.
            sb.Append(Conversion.ToString(double.IsNaN(HorizontalPrecision) ? 0.0 : HorizontalPrecision, 16));
            sb.Append(Conversion.ToString(double.IsNaN(VerticalPrecision) ? 0.0 : VerticalPrecision, 16));

            return sb.ToString();
        }
        #endregion
    }
}
